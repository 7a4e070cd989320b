namespace Ixdalin.Sybefen.Queries.Models
{
    /// <summary>
    /// Filters of a threat level query. A filter that is not set does not apply.
    /// </summary>
    public class SybefenThreatLevelQuery
    {
        public string Id { get; set; }

        public bool? IsActive { get; set; }
    }
}
