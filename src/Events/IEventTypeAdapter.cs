using Ixdalin.Sybefen.Queries.Models;
using Ixdalin.Sybefen.Services.Models.Events;

namespace Ixdalin.Sybefen.Services.Events
{
    /// <summary>
    /// Provides method for adapting event types.
    /// </summary>
    public interface IEventTypeAdapter
    {
        /// <summary>
        /// Transforms event.
        /// </summary>
        /// <param name="sybefenEvent">SybefenEventType which needs to be transformed.</param>
        /// <returns>Transformed SybefenEventType.</returns>
        EventType Transform(SybefenEventType sybefenEvent);
    }
}
