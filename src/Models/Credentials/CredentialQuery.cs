namespace Ixdalin.Sybefen.Services.Models.Credentials
{
    /// <summary>
    /// queryOptions for Credential.
    /// </summary>
    public class CredentialQuery : PagedQuery
    {
        /// <summary>
        /// credential holder Id.
        /// credential holder ids to search for credentials which are under the particular
        /// credential holder Id.
        /// </summary>
        public string CredentialHolderId { get; set; }

        /// <summary>
        /// credential number.
        /// find credential having the given credential number.
        /// </summary>
        public string CredentialNo { get; set; }
    }
}
