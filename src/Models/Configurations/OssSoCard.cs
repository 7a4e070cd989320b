/*
 * Card record whose properties are set once by the constructor and have only private setters, so
 * they stay fixed after construction.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Ixdalin.MessageBroker.Contracts.Enums;

namespace Ixdalin.Sybefen.Services.Models.Configurations
{
    public class OssSoCard
    {
        /// <summary>
        /// cardType is cast straight to CardType with no range check, so any int, including the
        /// default 0, becomes an enum value.
        /// </summary>
        public OssSoCard(CardState state, string codeData = null, int cardType = 0,
            string credentialHolderId = null, DateTime? validFrom = null, DateTime? validUntil = null,
            bool hasExtendedUnlockTime = false)
        {
            CodeData = codeData;
            CardType = (CardType) cardType;
            CardState = state;
            CredentialHolderId = credentialHolderId;
            ValidFrom = validFrom;
            ValidUntil = validUntil;
            HasExtendedUnlockTime = hasExtendedUnlockTime;
        }

        /// <summary>
        /// These attributes take effect only when data-annotation validation runs. The constructor
        /// itself checks nothing.
        /// </summary>
        [StringLength(16)]
        [Required]
        public string CodeData { get; private set; }

        public CardType CardType { get; private set; }

        public CardState CardState { get; private set; }

        [StringLength(16)]
        public string CredentialHolderId { get; private set; }

        /// <summary>
        /// Both bounds are nullable, and null leaves that bound unset.
        /// </summary>
        public DateTime? ValidFrom { get; private set; }

        public DateTime? ValidUntil { get; private set; }

        public bool HasExtendedUnlockTime { get; private set; }
    }
}
