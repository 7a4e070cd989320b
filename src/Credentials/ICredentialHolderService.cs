using System.Collections.Generic;
using System.Threading.Tasks;
using Ixdalin.Sybefen.Services.Models.Credentials;

namespace Ixdalin.Sybefen.Services.Credentials
{
    /// <summary>
    /// Provides method for querying credential holders.
    /// </summary>
    public interface ICredentialHolderService : IDomainPagedEntityService<CredentialHolder, CredentialHolderDomainQuery, CredentialHolderDomainQueryResponse>
    {
        /// <summary>
        /// Returns photo for credential holder.
        /// </summary>
        /// <remarks>
        /// Use this method to get photo of credential holder which corresponds to credentialHolderId.
        /// </remarks>
        /// <param name="credentialHolderId">Id of credential holder whose Photo will be fetched.</param>
        /// <param name="allowedDivisionIds">All possible division ids user has permission to view.</param>
        /// <returns>Requested photo of credential holder.</returns>
        Task<CredentialHolderPhoto> GetPhotoAsync(string credentialHolderId, IReadOnlyList<string> allowedDivisionIds);
    }
}
