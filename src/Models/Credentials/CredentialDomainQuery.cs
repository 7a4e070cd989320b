namespace Ixdalin.Sybefen.Services.Models.Credentials
{
    /// <summary>
    /// domain service for credential
    /// </summary>
    public class CredentialDomainQuery : DomainPagedQuery
    {
        /// <summary>
        /// credential id
        /// Credential ids to search for credentials which has these credential Ids.
        /// This can be an empty list meaning all the credential ids or multiple
        /// credentialIds.
        /// </summary>
        public string CredentialId { get; set; }

        /// <summary>
        /// credential holder Id
        /// credential holder ids to search for credentials which are under the particular
        /// credential holder Id.
        /// </summary>
        public string CredentialHolderId { get; set; }

        /// <summary>
        /// credential number
        /// find credential having the give credential number.
        /// </summary>
        public string CredentialNo { get; set; }
    }
}
