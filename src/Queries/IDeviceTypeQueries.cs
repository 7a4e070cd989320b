using System.Collections.Generic;
using System.Threading.Tasks;
using Ixdalin.Sybefen.Queries.Models;

namespace Ixdalin.Sybefen.Queries
{
    /// <summary>
    /// Reads device types from the store.
    /// </summary>
    public interface IDeviceTypeQueries
    {
        /// <summary>
        /// Returns all device types.
        /// </summary>
        Task<IEnumerable<SybefenDeviceType>> QueryAsync(SybefenDeviceTypeQuery query);
    }
}
