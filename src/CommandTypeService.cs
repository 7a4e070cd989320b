/*
 * Filters and pages the fixed catalogue of command types in memory. GetAllAsync takes the list
 * from CommandConstants and renames the threat-level activation entries after the currently active
 * threat levels. QueryAsync then applies the optional filters, sorts by Id descending and cuts a
 * page, using the Id of the first item past the page as the next cursor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Ixdalin.Sybefen.Queries;
using Ixdalin.Sybefen.Queries.Models;
using Ixdalin.Sybefen.Services.Commands;
using Ixdalin.Sybefen.Services.Constants;
using Ixdalin.Sybefen.Services.Models.Commands;
using Resources = Ixdalin.Sybefen.Services.Properties.Resources;

namespace Ixdalin.Sybefen.Services
{
    public class CommandTypeService : ICommandTypeService
    {
        private readonly IThreatLevelQueries _threatLevelQueries;

        public CommandTypeService(IThreatLevelQueries threatLevelQueries)
        {
            _threatLevelQueries = threatLevelQueries ?? throw new ArgumentNullException(nameof(threatLevelQueries));
        }

        public async Task<CommandTypeDomainQueryResponse> QueryAsync(CommandTypeDomainQuery query)
        {
            if (query == null)
            {
                throw new ArgumentNullException(nameof(query));
            }
            var commandTypes = (await GetAllAsync()).AsQueryable();
            
            if (!string.IsNullOrEmpty(query.Id))
            {
                // Id must match in full but ignoring case.
                commandTypes = commandTypes.Where(e => string.Equals(e.Id, query.Id, StringComparison.InvariantCultureIgnoreCase));
            }

            if (!string.IsNullOrEmpty(query.Name))
            {
                // Name is a case-sensitive substring match, unlike the other filters.
                commandTypes = commandTypes.Where(e => e.Name.Contains(query.Name));
            }
            if (!string.IsNullOrEmpty(query.Category))
            {
                // Category and Tag must equal one entry of the list, ignoring case.
                commandTypes = commandTypes.Where(e => e.Categories.Contains(query.Category, StringComparer.InvariantCultureIgnoreCase));
            }
            if (!string.IsNullOrEmpty(query.Tag))
            {
                commandTypes = commandTypes.Where(e => e.Tags.Contains(query.Tag, StringComparer.InvariantCultureIgnoreCase));
            }
            if (!string.IsNullOrEmpty(query.Cursor))
            {
                // The cursor is inclusive: it holds the Id of the first item of the next page, so
                // items with Id at or below it remain.
                commandTypes = commandTypes.Where(e => string.Compare(e.Id, query.Cursor) <= 0);
            }

            commandTypes = commandTypes.OrderByDescending(e => e.Id);
            // Taking Limit + 1 items shows whether another page exists. For example, with Limit 2
            // and Ids C, B, A the page is C, B and the next cursor is A; the next call keeps Ids
            // at or below A. With Limit 0 the results are empty, but a cursor is still returned if
            // anything matches.
            var page = commandTypes.Take(query.Limit + 1).ToList();

            return new CommandTypeDomainQueryResponse()
            {
                Results = page.Take(query.Limit).ToList(),
                NextCursor = page.Count > query.Limit ? page[query.Limit].Id : null
            };
        }

        private async Task<IEnumerable<CommandType>> GetAllAsync()
        {
            var commandTypes = CommandConstants.GetAllCommandTypes();

            var threatLevels = await _threatLevelQueries.QueryAsync(new SybefenThreatLevelQuery
            {
                IsActive = true
            });
            foreach(var threatLevel in threatLevels)
            {
                // The number is padded to two digits, so level 3 looks up
                // "MacActivateThreatLevel-03"; a level with no matching catalogue entry is
                // skipped.
                var commandTypeId = $"MacActivateThreatLevel-{threatLevel.Number:D2}";
                var commandType = commandTypes.FirstOrDefault(e => e.Id == commandTypeId);
                if (commandType != null)
                {
                    // The catalogue entry's name becomes the resource text followed by the level
                    // name in single quotes; entries without an active level keep their catalogue
                    // name.
                    commandType.Name = Resources.CT_MAC_ActivateThreatLevel + " '" + threatLevel.Name + "'";
                }
            }

            return commandTypes;
        }
    }
}
