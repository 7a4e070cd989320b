using Ixdalin.Sybefen.Services.Models.Credentials;

namespace Ixdalin.Sybefen.Services.Credentials
{
    /// <summary>
    /// Provides method for querying credentials.
    /// </summary>
    public interface ICredentialService : IDomainPagedEntityService<Credential, CredentialDomainQuery, CredentialDomainQueryResponse>
    {
    }
}
