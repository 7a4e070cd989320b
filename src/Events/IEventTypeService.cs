using Ixdalin.Sybefen.Services.Models.Events;

namespace Ixdalin.Sybefen.Services.Events
{
    /// <summary>
    /// Provides method for querying event types.
    /// </summary>
    public interface IEventTypeService : IDomainPagedEntityService<EventType, EventTypeDomainQuery, EventTypeDomainQueryResponse>
    {
    }
}
