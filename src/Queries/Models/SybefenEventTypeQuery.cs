namespace Ixdalin.Sybefen.Queries.Models
{
    /// <summary>
    /// Filters and paging of an event type query. A filter that is not set does not apply.
    /// </summary>
    public class SybefenEventTypeQuery
    {
        /// <summary>
        /// Text contained in the event type name.
        /// </summary>
        public string EventTypeName { get; set; }

        public bool? IsVisible { get; set; }

        /// <summary>
        /// Returns every match, ignoring Limit and Cursor.
        /// </summary>
        public bool DisablePaging { get; set; }

        public int Limit { get; set; }

        public string Cursor { get; set; }
    }
}
