using System.Collections.Generic;
using System.Threading.Tasks;
using Ixdalin.Sybefen.Infrastructure.Models;

namespace Ixdalin.Sybefen.Infrastructure.Repositories
{
    /// <summary>
    /// Provides the photos of the store.
    /// </summary>
    public interface IPhotoRepository
    {
        /// <summary>
        /// Returns the photo of a person who belongs to one of the allowed divisions, or null.
        /// </summary>
        Task<Photos> GetAsync(string credentialHolderId, List<string> allowedDivisionIds);
    }
}
