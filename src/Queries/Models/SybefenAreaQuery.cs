namespace Ixdalin.Sybefen.Queries.Models
{
    /// <summary>
    /// Filters and paging of an area query. A filter that is not set does not apply.
    /// </summary>
    public class SybefenAreaQuery
    {
        public string[] DivisionIds { get; set; }

        public string AreaId { get; set; }

        /// <summary>
        /// The number of the area type; the store tells parking areas from all others.
        /// </summary>
        public int? AreaTypeId { get; set; }

        public int Limit { get; set; }

        public string Cursor { get; set; }
    }
}
