using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Ixdalin.Sybefen.Infrastructure;
using Ixdalin.Sybefen.Queries.Models;
using Microsoft.EntityFrameworkCore;

namespace Ixdalin.Sybefen.Queries
{
    public class ThreatLevelQueries : IThreatLevelQueries
    {
        private readonly SybefenContext _context;

        public ThreatLevelQueries(SybefenContext context)
        {
            _context = context ?? throw new ArgumentNullException(nameof(context));
        }

        public async Task<IEnumerable<SybefenThreatLevel>> QueryAsync(SybefenThreatLevelQuery query)
        {
            // AsNoTracking means the context does not track the returned levels, so edits to them
            // are not saved through it. The filters below only compose the query, and nothing runs
            // until ToListAsync.
            var records = _context.ThreatLevels.AsNoTracking();
            if (!string.IsNullOrEmpty(query.Id))
            {
                records = records.Where(e => e.Id == query.Id);
            }
            if (query.IsActive != null)
            {
                // Active is 1 for an active level; any other value is inactive.
                records = query.IsActive.Value ? records.Where(e => e.Active == 1) : records.Where(e => e.Active != 1);
            }
            // Levels come back ascending by Number, so stored levels 3, 1 and 2 return as 1, 2, 3.
            // An empty Id and a null IsActive leave every level in the list.
            return await records.OrderBy(e => e.Number).ToListAsync();
        }
    }
}
