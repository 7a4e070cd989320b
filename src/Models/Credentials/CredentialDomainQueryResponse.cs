namespace Ixdalin.Sybefen.Services.Models.Credentials
{
    /// <summary>
    /// domain service for credential
    /// </summary>
    public class CredentialDomainQueryResponse : DomainPagedResponse<Credential>
    {
    }
}
