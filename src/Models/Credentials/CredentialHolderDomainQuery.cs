namespace Ixdalin.Sybefen.Services.Models.Credentials
{
    /// <summary>
    /// domain query for Credential Holder
    /// </summary>
    public class CredentialHolderDomainQuery : DomainPagedQuery
    {
        /// <summary>
        /// credential holder Id
        /// credential holder ids to search for credential holders which has
        /// these credential holder Ids. This can be an empty list meaning all
        /// the credential holder Ids or multiple credentialholder Ids.
        /// </summary>
        public string CredentialHolderId { get; set; }

        /// <summary>
        /// Last name of the credential holder.
        /// provide the last name to search for credential holders which has <b><paramref name="LastName"/></b>
        /// </summary>
        public string LastName { get; set; }

        /// <summary>
        /// First name of the credential holder
        /// provide the first name to search for credential holders which has <b><paramref name="FirstName"/></b>
        /// </summary>
        public string FirstName { get; set; }

        /// <summary>
        /// Name of the company to whom the credential holder belongs to
        /// provide the company name to search for credential holder whose
        /// company name is <b><paramref name="CompanyName"/></b>
        /// </summary>
        public string CompanyName { get; set; }
    }
}
