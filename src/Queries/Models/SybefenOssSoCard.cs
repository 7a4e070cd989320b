/*
 * Holds one OSS-SO card row as the store keeps it: its code data and card type, the holder, the
 * validity periods of the card and of the holder's authorisation, and the flags for blacklisted,
 * deleted, locked and invalid states.
 */
using System;

namespace Ixdalin.Sybefen.Queries.Models
{
    /// <summary>
    /// An OSS-SO card of the store with its holder's authorisation period and the flags stored
    /// with it.
    /// </summary>
    public class SybefenOssSoCard
    {
        /// <summary>
        /// OssSoCardQueries finds a card only by this value together with CardType.
        /// </summary>
        public string CodeData { get; set; }

        public int CardType { get; set; }

        public string? CredentialHolderId { get; set; }

        public DateTime? CardValidFrom { get; set; }

        public DateTime? CardValidUntil { get; set; }

        public DateTime? CredentialHolderAuthorizationValidFrom { get; set; }

        public DateTime? CredentialHolderAuthorizationValidUntil { get; set; }

        public bool HasExtendedUnlockTime { get; set; }

        public bool BlackListedCard { get; set; }

        public bool DeletedCard { get; set; }

        public bool InvalidCard { get; set; }

        public bool InvalidCardType { get; set; }

        public bool InvalidCardUsageType { get; set; }

        public bool InvalidCredentialHolderClass { get; set; }

        public bool LockedCredentialHolder { get; set; }
    }
}
