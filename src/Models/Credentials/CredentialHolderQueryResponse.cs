namespace Ixdalin.Sybefen.Services.Models.Credentials
{
    /// <summary>
    /// queryOptions for Credential Holders
    /// </summary>
    public class CredentialHolderQueryResponse : PagedResponse<CredentialHolder>
    {
    }
}
