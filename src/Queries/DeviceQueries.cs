/*
 * Reads devices through one shared filter. QueryAsync returns a page descending by id with an
 * inclusive id cursor, and GetAllAsync returns every match in the same order. ExistsAsync tells
 * whether a device of a type exists in the given divisions. Empty filter values add no condition
 * rather than matching empty fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Ixdalin.Sybefen.Infrastructure;
using Ixdalin.Sybefen.Queries.Models;
using Microsoft.EntityFrameworkCore;

namespace Ixdalin.Sybefen.Queries
{
    public class DeviceQueries : IDeviceQueries
    {
        private readonly SybefenContext _context;

        public DeviceQueries(SybefenContext context)
        {
            _context = context ?? throw new ArgumentNullException(nameof(context));
        }

        public async Task<PagedQueryResult<SybefenDevice>> QueryAsync(SybefenDeviceQuery query)
        {
            var records = Filter(query);
            if (!string.IsNullOrEmpty(query.Cursor))
            {
                records = records.Where(e => string.Compare(e.Id, query.Cursor) <= 0);
            }

            // Reads Limit + 1 rows. The extra row's id becomes NextCursor and is the first row of
            // the next page, because the cursor filter keeps ids at or below it. With Limit 0 the
            // page is empty and the cursor is the first matching id.
            var page = await records.OrderByDescending(e => e.Id).Take(query.Limit + 1).ToListAsync();
            return new PagedQueryResult<SybefenDevice>
            {
                Records = page.Take(query.Limit).ToList(),
                NextCursor = page.Count > query.Limit ? page[query.Limit].Id : null
            };
        }

        public async Task<IEnumerable<SybefenDevice>> GetAllAsync(SybefenDeviceQuery query)
        {
            return await Filter(query).OrderByDescending(e => e.Id).ToListAsync();
        }

        public Task<bool> ExistsAsync(SybefenDeviceExistsQuery query)
        {
            // With no division ids given, a device of the type counts in any division. AnyAsync
            // loads no entities, so tracking plays no part here.
            var records = _context.Devices.Where(e => e.Type == query.Type);
            if (query.DivisionIds?.Length > 0)
            {
                records = records.Where(e => query.DivisionIds.Contains(e.DivisionId));
            }
            return records.AnyAsync();
        }

        private IQueryable<SybefenDevice> Filter(SybefenDeviceQuery query)
        {
            var records = _context.Devices.AsNoTracking();
            if (query.DivisionIds?.Length > 0)
            {
                // A null or empty division list adds no filter, so every division is searched.
                records = records.Where(e => query.DivisionIds.Contains(e.DivisionId));
            }
            if (!string.IsNullOrEmpty(query.DeviceId))
            {
                records = records.Where(e => e.Id == query.DeviceId);
            }
            if (!string.IsNullOrEmpty(query.DisplayText))
            {
                // DisplayText is a substring match, and its case sensitivity follows the database.
                records = records.Where(e => e.DisplayText.Contains(query.DisplayText));
            }
            if (!string.IsNullOrEmpty(query.Type))
            {
                records = records.Where(e => e.Type == query.Type);
            }
            if (!string.IsNullOrEmpty(query.Family))
            {
                records = records.Where(e => e.Family == query.Family);
            }
            if (!string.IsNullOrEmpty(query.DeviceGroupId))
            {
                records = records.Where(e => e.DeviceGroupId == query.DeviceGroupId);
            }
            return records;
        }
    }
}
