namespace Ixdalin.Sybefen.Queries.Models
{
    /// <summary>
    /// A page of event types, descending by their number.
    /// </summary>
    public class EventTypeQueryResult : PagedQueryResult<SybefenEventType>
    {
    }
}
