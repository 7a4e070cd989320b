using System.Threading.Tasks;
using Ixdalin.Sybefen.Queries.Models;

namespace Ixdalin.Sybefen.Queries
{
    /// <summary>
    /// Reads OSS-SO cards from the store.
    /// </summary>
    public interface IOssSoCardQueries
    {
        /// <summary>
        /// Returns the card with the code data and card type; its Card is null when there is none.
        /// </summary>
        Task<OssSoCardQueryResult> QueryAsync(SybefenOssSoCardQuery query);
    }
}
