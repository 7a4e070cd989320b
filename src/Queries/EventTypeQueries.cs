/*
 * Reads event types filtered by part of the name and by visibility, ordered descending by numeric
 * value although numbers are stored as text. Results come all at once or one page at a time with
 * an inclusive number cursor. GetAsync finds one event type by exact number.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Ixdalin.Sybefen.Infrastructure;
using Ixdalin.Sybefen.Queries.Models;
using Microsoft.EntityFrameworkCore;

namespace Ixdalin.Sybefen.Queries
{
    public class EventTypeQueries : IEventTypeQueries
    {
        private readonly SybefenContext _context;

        public EventTypeQueries(SybefenContext context)
        {
            _context = context ?? throw new ArgumentNullException(nameof(context));
        }

        public async Task<EventTypeQueryResult> QueryAsync(SybefenEventTypeQuery query)
        {
            var records = _context.EventTypes.AsNoTracking();
            if (!string.IsNullOrEmpty(query.EventTypeName))
            {
                records = records.Where(e => e.Name.Contains(query.EventTypeName));
            }
            if (query.IsVisible != null)
            {
                records = records.Where(e => e.IsVisible == query.IsVisible);
            }

            // Numbers are stored as text without leading zeros, so a shorter text is a smaller
            // number, and texts of one length compare as their numbers do.
            if (query.DisablePaging)
            {
                return new EventTypeQueryResult { Records = await OrderByNumber(records).ToListAsync() };
            }
            if (!string.IsNullOrEmpty(query.Cursor))
            {
                // Keeps numbers at or below the cursor numerically. With cursor "250", "99" passes
                // by being shorter, while "251" fails on the text comparison.
                records = records.Where(e => e.Number.Length < query.Cursor.Length ||
                    (e.Number.Length == query.Cursor.Length && string.Compare(e.Number, query.Cursor) <= 0));
            }

            // The extra row beyond Limit supplies NextCursor and is repeated as the first row of
            // the next page.
            var page = await OrderByNumber(records).Take(query.Limit + 1).ToListAsync();
            return new EventTypeQueryResult
            {
                Records = page.Take(query.Limit).ToList(),
                NextCursor = page.Count > query.Limit ? page[query.Limit].Number : null
            };
        }

        public Task<SybefenEventType> GetAsync(string number)
        {
            return _context.EventTypes.AsNoTracking().FirstOrDefaultAsync(e => e.Number == number);
        }

        private static IQueryable<SybefenEventType> OrderByNumber(IQueryable<SybefenEventType> records)
        {
            // Ordering by length first puts "1000" above "999", although "1000" is smaller as
            // text.
            return records.OrderByDescending(e => e.Number.Length).ThenByDescending(e => e.Number);
        }
    }
}
