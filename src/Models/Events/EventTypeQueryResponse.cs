/*
 * Paged result of EventType items, with a cursor for the next page.
 */
namespace Ixdalin.Sybefen.Services.Models.Events
{
    public class EventTypeQueryResponse : PagedResponse<EventType>
    {
    }
}
