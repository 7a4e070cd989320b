using System;
using System.Collections.Generic;

namespace Ixdalin.Sybefen.Services.Models.Credentials
{
    /// <summary>
    /// A person holding credentials. The full constructor guarantees that all three collections are
    /// non-null.
    /// </summary>
    public class CredentialHolder
    {
        public CredentialHolder()
        {
        }

        public CredentialHolder(string id, string lastName, string firstName, IEnumerable<Credential> credentials,
            IEnumerable<CredentialHolderPhoto> credentialHolderPhotos, IDictionary<string, string> properties)
        {
            // Only Id is required; both names may be null or empty.
            if (string.IsNullOrEmpty(id))
            {
                throw new ArgumentNullException(nameof(id));
            }

            Id = id;
            LastName = lastName;
            FirstName = firstName;
            // Null collections are replaced with empty ones. The parameterless constructor leaves
            // all three collections null.
            Credentials = credentials ?? new List<Credential>();
            CredentialHolderPhotos = credentialHolderPhotos ?? new List<CredentialHolderPhoto>();
            Properties = properties ?? new Dictionary<string, string>();
        }

        /// <summary>
        /// Credential holder Id
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// Last name of the credential holder
        /// </summary>
        public string LastName { get; set; }

        /// <summary>
        /// First name of the credential holder
        /// </summary>
        public string FirstName { get; set; }

        /// <summary>
        /// Credentials of the credential holder
        /// </summary>
        public IEnumerable<Credential> Credentials { get; set; }

        /// <summary>
        /// Photos of the credential holder
        /// </summary>
        public IEnumerable<CredentialHolderPhoto> CredentialHolderPhotos { get; set; }

        /// <summary>
        /// Properties
        /// noeScCompanyInformationTable, noeScCountryCode, noesccompanycode
        /// these properties are part of specific to Credential holder and Credentials type SimonsVoss
        /// </summary>
        public IDictionary<string, string> Properties { get; set; }
    }
}
