namespace Ixdalin.Sybefen.Services.Models.Credentials
{
    /// <summary>
    /// domain response for Credential Holder
    /// </summary>
    public class CredentialHolderDomainQueryResponse : DomainPagedResponse<CredentialHolder>
    {
    }
}
