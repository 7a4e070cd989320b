/*
 * Reads one page of areas, filtered by division, id and parking or non-parking type, descending by
 * id. The cursor holds the id at which the next page starts.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Ixdalin.Sybefen.Infrastructure;
using Ixdalin.Sybefen.Queries.Models;
using Microsoft.EntityFrameworkCore;

namespace Ixdalin.Sybefen.Queries
{
    public class AreaQueries : IAreaQueries
    {
        /// <summary>
        /// The number of the parking area type; the store knows no other type.
        /// </summary>
        private const int ParkingAreaType = 2;

        private readonly SybefenContext _context;

        public AreaQueries(SybefenContext context)
        {
            _context = context ?? throw new ArgumentNullException(nameof(context));
        }

        public async Task<PagedQueryResult<SybefenArea>> QueryAsync(SybefenAreaQuery query)
        {
            var records = _context.Areas.AsNoTracking();
            if (query.DivisionIds?.Length > 0)
            {
                records = records.Where(e => query.DivisionIds.Contains(e.DivisionId));
            }
            if (!string.IsNullOrEmpty(query.AreaId))
            {
                records = records.Where(e => e.Id == query.AreaId);
            }
            if (query.AreaTypeId != null)
            {
                // Any type number other than 2 selects the non-parking areas; for example,
                // AreaTypeId 1 and AreaTypeId 5 both give IsParking false.
                var isParking = query.AreaTypeId == ParkingAreaType;
                records = records.Where(e => e.IsParking == isParking);
            }
            if (!string.IsNullOrEmpty(query.Cursor))
            {
                records = records.Where(e => string.Compare(e.Id, query.Cursor) <= 0);
            }

            // One extra row is read to learn whether another page follows. With Limit 2 and ids C,
            // B, A, the page is C, B and NextCursor is A, which the next call keeps through the
            // inclusive comparison.
            var page = await records.OrderByDescending(e => e.Id).Take(query.Limit + 1).ToListAsync();
            return new PagedQueryResult<SybefenArea>
            {
                Records = page.Take(query.Limit).ToList(),
                NextCursor = page.Count > query.Limit ? page[query.Limit].Id : null
            };
        }
    }
}
