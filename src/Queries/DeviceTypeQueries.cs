/*
 * Returns every device type in the store as untracked records, in the order the database returns
 * them. The query argument is accepted but applies no filter, so an empty table gives an empty
 * list.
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
    public class DeviceTypeQueries : IDeviceTypeQueries
    {
        private readonly SybefenContext _context;

        public DeviceTypeQueries(SybefenContext context)
        {
            _context = context ?? throw new ArgumentNullException(nameof(context));
        }

        public async Task<IEnumerable<SybefenDeviceType>> QueryAsync(SybefenDeviceTypeQuery query)
        {
            return await _context.DeviceTypes.AsNoTracking().ToListAsync();
        }
    }
}
