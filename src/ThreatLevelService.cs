/*
 * Fetches threat levels from the query store, filtered by id and active state, and maps each
 * record to the domain ThreatLevel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Ixdalin.Sybefen.Queries;
using Ixdalin.Sybefen.Queries.Models;
using Ixdalin.Sybefen.Services.Configurations;
using Ixdalin.Sybefen.Services.Models.Configurations;

namespace Ixdalin.Sybefen.Services
{
    public class ThreatLevelService : IThreatLevelService
    {
        private readonly IThreatLevelQueries _threatLevelQueries;

        public ThreatLevelService(IThreatLevelQueries threatLevelQueries)
        {
            _threatLevelQueries = threatLevelQueries ?? throw new ArgumentNullException(nameof(threatLevelQueries));
        }

        public async Task<IEnumerable<ThreatLevel>> QueryAsync(ThreatLevelDomainQuery query)
        {
            // Only Id and IsActive from the domain query are forwarded to the store.
            var sybefenQuery = new SybefenThreatLevelQuery
            {
                Id = query.Id,
                IsActive = query.IsActive,
            };

            IEnumerable<SybefenThreatLevel> sybefenThreatLevels = await _threatLevelQueries.QueryAsync(sybefenQuery);

            // The mapping is deferred, so Convert runs again each time the returned sequence is
            // enumerated.
            return sybefenThreatLevels.Select(Convert);
        }

        private static ThreatLevel Convert(SybefenThreatLevel sybefenThreatLevel)
        {
            // Active is stored as a number, and only the value 1 maps to IsActive true; any other
            // value, such as 0 or 2, gives false.
            return new ThreatLevel
            {
                Id = sybefenThreatLevel.Id,
                Number = sybefenThreatLevel.Number,
                Name = sybefenThreatLevel.Name,
                Description = sybefenThreatLevel.Description,
                IsActive = sybefenThreatLevel.Active == 1
            };
        }
    }
}
