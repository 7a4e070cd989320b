/*
 * Finds one OSS-SO card by code data and card type through the database context, without change
 * tracking, and wraps it in a result whose Card is null when no row matches.
 */
using System;
using System.Threading.Tasks;
using Ixdalin.Sybefen.Infrastructure;
using Ixdalin.Sybefen.Queries.Models;
using Microsoft.EntityFrameworkCore;

namespace Ixdalin.Sybefen.Queries
{
    public class OssSoCardQueries : IOssSoCardQueries
    {
        private readonly SybefenContext _context;

        public OssSoCardQueries(SybefenContext context)
        {
            _context = context ?? throw new ArgumentNullException(nameof(context));
        }

        public async Task<OssSoCardQueryResult> QueryAsync(SybefenOssSoCardQuery query)
        {
            // If several rows share both values, the query has no ordering, so which of them comes
            // back is not fixed.
            return new OssSoCardQueryResult
            {
                Card = await _context.OssSoCards.AsNoTracking()
                    .FirstOrDefaultAsync(e => e.CodeData == query.CodeData && e.CardType == query.CardType)
            };
        }
    }
}
