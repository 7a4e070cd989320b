namespace Ixdalin.Sybefen.Services.Models.Events
{
    /// <summary>
    /// Filters for the domain event-type search. Every filter is a single optional string.
    /// </summary>
    public class EventTypeDomainQuery : DomainPagedQuery
    {
        /// <summary>
        /// eventTypeIds to search the configuration which contains these eventTypeIds.
        /// Multiple eventTypeIds can be present.
        /// </summary>
        public string? EventTypeId { get; set; }

        /// <summary>
        /// name of the event type to search for event types which has <b><paramref name="Name"/></b>
        /// </summary>
        public string? Name { get; set; }

        /// <summary>
        /// event type category to search for event type which has <b><paramref name="Category"/></b>
        /// </summary>
        public string? Category { get; set; }

        /// <summary>
        /// Find event type that has tags
        /// </summary>
        public string? Tag { get; set; }
    }
}
