using System.Collections.Generic;
using System.Threading.Tasks;
using Ixdalin.Sybefen.Queries.Models;

namespace Ixdalin.Sybefen.Queries
{
    /// <summary>
    /// Reads devices from the store.
    /// </summary>
    public interface IDeviceQueries
    {
        /// <summary>
        /// Returns one page of the matching devices, descending by id.
        /// </summary>
        Task<PagedQueryResult<SybefenDevice>> QueryAsync(SybefenDeviceQuery query);

        /// <summary>
        /// Returns every matching device; Limit and Cursor are ignored.
        /// </summary>
        Task<IEnumerable<SybefenDevice>> GetAllAsync(SybefenDeviceQuery query);

        /// <summary>
        /// Tells whether a device of the type exists in the divisions.
        /// </summary>
        Task<bool> ExistsAsync(SybefenDeviceExistsQuery query);
    }
}
