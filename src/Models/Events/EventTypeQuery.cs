namespace Ixdalin.Sybefen.Services.Models.Events
{
    /// <summary>
    /// Filters for the event-type search, paged through PagedQuery with a default Limit of 100.
    /// </summary>
    public class EventTypeQuery:PagedQuery
    {
        /// <summary>
        /// name of the event type to search for event types which has <b><paramref name="Name"/></b>
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// event type category to search for event type which has <b><paramref name="Category"/></b>
        /// </summary>
        public string Category { get; set; }

        /// <summary>
        /// Find event type that has tags
        /// </summary>
        public string Tag { get; set; }
    }
}
