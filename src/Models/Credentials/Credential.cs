using System;
using System.Collections.Generic;

namespace Ixdalin.Sybefen.Services.Models.Credentials
{
    /// <summary>
    /// A credential owned by a holder. Only Id is validated; CredentialHolderId may be null.
    /// </summary>
    public class Credential
    {
        public Credential()
        {
        }

        public Credential(string id, string credentialHolderId, IDictionary<string, string> properties)
        {
            // An empty id is rejected the same way as null.
            if (String.IsNullOrEmpty(id))
            {
                throw new ArgumentNullException(nameof(id));
            }

            Id = id;
            CredentialHolderId = credentialHolderId;
            // A null properties argument becomes an empty dictionary, so the key-value lookups
            // described below need no null check.
            Properties = properties ?? new Dictionary<string, string>();
        }

        /// <summary>
        /// Credential Id
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// Id of the Credential holder to whom this credential belongs to
        /// </summary>
        public string CredentialHolderId { get; set; }

        /// <summary>
        /// Credential properties.
        /// NoeScAccHolderId, CompaniesCardNumber, CompaniesCardPrefix 
        /// these properties are part of specific to Credential type SimonsVoss
        /// </summary>
        public IDictionary<string, string> Properties { get; set; }
    }
}
