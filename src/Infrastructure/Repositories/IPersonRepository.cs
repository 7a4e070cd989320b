using System.Linq;
using Ixdalin.Sybefen.Infrastructure.Models;

namespace Ixdalin.Sybefen.Infrastructure.Repositories
{
    /// <summary>
    /// Provides the persons of the store.
    /// </summary>
    public interface IPersonRepository
    {
        /// <summary>
        /// All persons, with their cards, company and person class.
        /// </summary>
        IQueryable<Persons> All { get; }
    }
}
