using System.Threading.Tasks;
using Ixdalin.Sybefen.Queries.Models;

namespace Ixdalin.Sybefen.Queries
{
    /// <summary>
    /// Reads areas from the store.
    /// </summary>
    public interface IAreaQueries
    {
        /// <summary>
        /// Returns one page of the matching areas, descending by id.
        /// </summary>
        Task<PagedQueryResult<SybefenArea>> QueryAsync(SybefenAreaQuery query);
    }
}
