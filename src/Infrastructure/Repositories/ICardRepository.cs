using System.Linq;
using Ixdalin.Sybefen.Infrastructure.Models;

namespace Ixdalin.Sybefen.Infrastructure.Repositories
{
    /// <summary>
    /// Provides the cards of the store.
    /// </summary>
    public interface ICardRepository
    {
        /// <summary>
        /// All cards.
        /// </summary>
        IQueryable<Cards> All { get; }
    }
}
