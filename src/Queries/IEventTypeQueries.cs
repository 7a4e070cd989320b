using System.Threading.Tasks;
using Ixdalin.Sybefen.Queries.Models;

namespace Ixdalin.Sybefen.Queries
{
    /// <summary>
    /// Reads event types from the store.
    /// </summary>
    public interface IEventTypeQueries
    {
        /// <summary>
        /// Returns the matching event types, descending by their number: one page, or all of them
        /// when paging is disabled.
        /// </summary>
        Task<EventTypeQueryResult> QueryAsync(SybefenEventTypeQuery query);

        /// <summary>
        /// Returns the event type with the number, or null.
        /// </summary>
        Task<SybefenEventType> GetAsync(string number);
    }
}
