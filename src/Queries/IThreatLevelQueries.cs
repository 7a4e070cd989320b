using System.Collections.Generic;
using System.Threading.Tasks;
using Ixdalin.Sybefen.Queries.Models;

namespace Ixdalin.Sybefen.Queries
{
    /// <summary>
    /// Reads threat levels from the store.
    /// </summary>
    public interface IThreatLevelQueries
    {
        /// <summary>
        /// Returns the matching threat levels by number.
        /// </summary>
        Task<IEnumerable<SybefenThreatLevel>> QueryAsync(SybefenThreatLevelQuery query);
    }
}
