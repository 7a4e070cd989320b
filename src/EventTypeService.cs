/*
 * Answers event type lookups in one of two ways. A numeric EventTypeId is fetched directly and
 * returned as a single-result response. Otherwise only visible event types are requested from the
 * query store and converted through the adapter. When a category or tag filter is given, those
 * types are filtered and paged in memory by PageResults rather than by the store. The cursor
 * handed back is either the store's own cursor or the one computed by PageResults.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using Ixdalin.Sybefen.Queries;
using Ixdalin.Sybefen.Queries.Models;
using Ixdalin.Sybefen.Services.Events;
using Ixdalin.Sybefen.Services.Models.Events;
using Microsoft.Extensions.Logging;

namespace Ixdalin.Sybefen.Services
{
    public class EventTypeService : IEventTypeService
    {
        private readonly ILogger<EventTypeService> _logger;
        private readonly IEventTypeQueries _eventTypeQueries;
        private readonly IEventTypeAdapter _eventTypeAdapter;

        public EventTypeService(ILogger<EventTypeService> logger, IEventTypeQueries eventTypeQueries, IEventTypeAdapter eventTypeAdapter)
        {
            _logger = logger ?? throw new ArgumentNullException(nameof(logger));
            _eventTypeQueries = eventTypeQueries ?? throw new ArgumentNullException(nameof(eventTypeQueries));
            _eventTypeAdapter = eventTypeAdapter ?? throw new ArgumentNullException(nameof(eventTypeAdapter));
        }

        public async Task<EventTypeDomainQueryResponse> QueryAsync(EventTypeDomainQuery query)
        {
            // A given id short-circuits every other filter, so Name, Category, Tag, Cursor and
            // Limit are ignored. When the id is rejected or not found, the response holds one null
            // entry rather than an empty list.
            if (!string.IsNullOrEmpty(query.EventTypeId))
            {
                EventType eventType = await GetEventTypeAsync(query.EventTypeId);
                return new EventTypeDomainQueryResponse { NextCursor = null, Results = new[] { eventType } };
            }

            // Filtering on tag/category does not work well with paging 
            // (ID's of different tags all mixed up)
            // so, need to do paging on this side.
            // We still want our own paging to make sure
            // the response messages are not too big.
            bool manualPaging = !string.IsNullOrEmpty(query.Category) || !string.IsNullOrEmpty(query.Tag);

            // With manual paging the store gets DisablePaging and no cursor or limit, so every
            // visible type matching the name is loaded and trimmed later by PageResults.
            var sybefenQuery = !manualPaging
                ? new SybefenEventTypeQuery
                {
                    EventTypeName = query.Name,
                    Cursor = query.Cursor,
                    Limit = query.Limit
                }
                : new SybefenEventTypeQuery
                {
                    EventTypeName = query.Name,
                    DisablePaging = true
                };

            // Only get visible event types
            sybefenQuery.IsVisible = true;

            EventTypeQueryResult result = await _eventTypeQueries.QueryAsync(sybefenQuery);

            // The store's cursor is kept when the store did the paging; PageResults replaces it
            // through its out parameter when manualPaging is set.
            string nextCursor = result.NextCursor;

            // Select is lazy, so Transform runs only when the sequence is enumerated, either
            // inside PageResults or by ToList below.
            IEnumerable<EventType> eventTypes = result.Records.Select(e => _eventTypeAdapter.Transform(e));
            if (manualPaging)
            {
                eventTypes = PageResults(query, eventTypes, out nextCursor);
            }

            return new EventTypeDomainQueryResponse
            {
                Results = eventTypes.ToList(),
                NextCursor = nextCursor
            };
        }

        private async Task<EventType> GetEventTypeAsync(string id)
        {
            // NumberStyles.None accepts digits only, so "42" passes but "-42", "+42" and " 42" are
            // rejected before the store is queried; the value itself is discarded and the original
            // string is used for the lookup.
            if (!int.TryParse(id, NumberStyles.None, CultureInfo.InvariantCulture, out var _))
            {
                // there cannot be an event type with a non int id
                _logger.LogWarning("Invalid event type with id {eventTypeId}", id);
                return null;
            }

            SybefenEventType sybefenEventType = await _eventTypeQueries.GetAsync(id);
            if (sybefenEventType != null)
            {
                // if exists
                return _eventTypeAdapter.Transform(sybefenEventType);
            }

            _logger.LogWarning("Failed to find event type with id {eventTypeId}", id);
            return null;
        }

        /// <summary>
        /// Reads one item past the limit to learn whether another page exists. With Limit 10 and 11
        /// matches, list[10].Id becomes nextCursor and the first 10 are returned. With 10 or fewer
        /// matches, nextCursor is null.
        /// </summary>
        private IEnumerable<EventType> PageResults(EventTypeDomainQuery query,
            IEnumerable<EventType> eventTypes,
            out string nextCursor)
        {
            IQueryable<EventType> resultsQuery = eventTypes.AsQueryable();

            // filter
            if (!string.IsNullOrEmpty(query.Category))
            {
                // Matches whole entries of Categories while ignoring case, so "Alarm" matches
                // "alarm" but not "Alarms".
                resultsQuery = resultsQuery.Where(
                    e => e.Categories.Contains(query.Category, StringComparer.InvariantCultureIgnoreCase));
            }
            // The tag filter is applied after the category filter, so when both are given an item
            // must satisfy both.
            if (!string.IsNullOrEmpty(query.Tag))
            {
                resultsQuery = resultsQuery.Where(
                    e => e.Tags.Contains(query.Tag, StringComparer.InvariantCultureIgnoreCase));
            }

            // skip á la "Request Data Range Not Satisfiable"
            // ok, because given ids are "logical ids" from 1 to x, so no need to get fancy
            string cursor = query.Cursor;
            // The cursor is the Id of the first item left off the previous page, and only items
            // whose Id is at most that number are kept. Page boundaries therefore line up only
            // when records arrive in descending Id order. A cursor that does not parse as an int
            // is ignored, and paging starts from the first match.
            if (cursor != null && int.TryParse(cursor, out int lastNumber))
            {
                // Every remaining Id must parse as an int here, or int.Parse throws when the list
                // is built.
                resultsQuery = resultsQuery.Where(e => int.Parse(e.Id) <= lastNumber);
            }

            // page
            var list = resultsQuery
                .Take(query.Limit + 1)
                .ToList();

            // next cursor
            nextCursor = list.Count > query.Limit
                ? list[query.Limit].Id
                : null;

            // do the actual paging here
            return list
                .Take(query.Limit)
                .ToList();
        }
    }
}
