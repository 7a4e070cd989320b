/*
 * Looks up a single card by its code data and card type and reports its state and effective
 * validity window. QueryAsync forwards the query to the card store and hands the returned card to
 * CreateOssSoCard, which builds the domain card. DetermineCardState picks the state by checking
 * the stored flags in a fixed order. As its last step it tests the current time against the
 * overlap of the card's and the credential holder's validity periods. A card the store does not
 * return becomes a NotRegistered card with empty fields.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Ixdalin.Sybefen.Queries;
using Ixdalin.Sybefen.Queries.Models;
using Ixdalin.Sybefen.Services.Configurations;
using Ixdalin.Sybefen.Services.Models.Configurations;
using Ixdalin.MessageBroker.Contracts.Enums;
using Microsoft.Extensions.Logging;

namespace Ixdalin.Sybefen.Services
{
    public class OssSoCardService : IOssSoCardService
    {
        private readonly ILogger<OssSoCardService> _logger;
        private readonly IOssSoCardQueries _ossSoCardQueries;

        public OssSoCardService(ILogger<OssSoCardService> logger, IOssSoCardQueries ossSoCardQueries)
        {
            _logger = logger ?? throw new ArgumentNullException(nameof(logger));
            _ossSoCardQueries = ossSoCardQueries ?? throw new ArgumentNullException(nameof(ossSoCardQueries));
        }

        public async Task<OssSoCardDomainQueryResponse> QueryAsync(OssSoCardDomainQuery query)
        {
            // A null query is rejected here before any of its fields are read.
            if (query == null)
            {
                throw new ArgumentNullException(nameof(query));
            }

            // CardType is passed to the store as its integer value.
            var sybefenQuery = new SybefenOssSoCardQuery{ CodeData = query.CodeData, CardType = (int)query.CardType };
            
            var result = await _ossSoCardQueries.QueryAsync(sybefenQuery);
            
            var ossSoCard = CreateOssSoCard(result.Card);
            
            if (ossSoCard == null)
            {
                _logger.LogDebug("There is no card information found");
            }
            else
            {
                _logger.LogDebug($"Information found for card of type {ossSoCard.CardType} with code data {ossSoCard.CodeData}, card state is {ossSoCard.CardState}");
            }
            // The response carries a one-element list for a found card and for an unknown one
            // alike.
            return new OssSoCardDomainQueryResponse { Results = new List<OssSoCard>{ ossSoCard} };
        }

        private OssSoCard CreateOssSoCard(SybefenOssSoCard? card)
        {
            if (card != null)
            {
                // Validity is the overlap of the two windows. A card valid 1 Jan to 31 Dec with a
                // holder authorized 1 Mar to 30 Jun gives 1 Mar to 30 Jun, the same window that
                // DetermineCardState tests.
                return new OssSoCard(
                    state: DetermineCardState(card),
                    codeData: card.CodeData,
                    cardType: card.CardType,
                    credentialHolderId: card.CredentialHolderId,
                    validFrom: GetMaximumDateTime(card.CardValidFrom, card.CredentialHolderAuthorizationValidFrom),
                    validUntil: GetMinimumDateTime(card.CardValidUntil, card.CredentialHolderAuthorizationValidUntil),
                    hasExtendedUnlockTime: card.HasExtendedUnlockTime);                
            }
            else
            {
                // Without a stored card the result still reports a state, NotRegistered, with card
                // type 0 and no holder, dates or extended unlock time.
                return new OssSoCard(
                    state: CardState.NotRegistered,
                    codeData: null,
                    cardType: 0,
                    credentialHolderId: null,
                    validFrom: null,
                    validUntil: null,
                    hasExtendedUnlockTime: false);
            }
        }

        /// <summary>
        /// Checks run in order and the first match wins, so a card that is both blacklisted and
        /// deleted reports Blacklist. A card without a credential holder reports
        /// NoCardholderAssigned even if its card type is also invalid. The dates are examined only
        /// after every flag check has passed.
        /// </summary>
        private CardState DetermineCardState(SybefenOssSoCard card)
        {
            if (card.BlackListedCard)
            {
                return CardState.Blacklist;
            }

            if (card.DeletedCard)
            {
                return CardState.Deleted;
            }

            if (card.InvalidCard)
            {
                return CardState.Invalid;
            }

            if (card.CredentialHolderId == null)
            {
                return CardState.NoCardholderAssigned;
            }

            if (card.InvalidCardType)
            {
                return CardState.UnknownCardFormat;
            }

            if (card.InvalidCardUsageType)
            {
                return CardState.InvalidLicenseCategory;
            }

            if (card.InvalidCredentialHolderClass)
            {
                return CardState.ProhibitedUserAccess;
            }

            if (card.LockedCredentialHolder)
            {
                return CardState.InvalidCardholderState;
            }

            // Uses the later of the two start dates and the earlier of the two end dates. A card
            // is therefore Outdated if either the card or the holder's authorization has not yet
            // started or has already ended.
            if (!CheckDateTimeInterval(
                GetMaximumDateTime(card.CardValidFrom, card.CredentialHolderAuthorizationValidFrom),
                GetMinimumDateTime(card.CardValidUntil, card.CredentialHolderAuthorizationValidUntil)))
            {
                return CardState.Outdated;
            }

            return CardState.Valid;
        }

        /// <summary>
        /// A null bound counts as open-ended, so the other value is returned, and the result is
        /// null only when both are null. Given 31 Dec and 30 Jun, the earlier date, 30 Jun, is
        /// returned.
        /// </summary>
        private DateTime? GetMinimumDateTime(DateTime? lhsDateTime, DateTime? rhsDateTime)
        {
            if (lhsDateTime != null && rhsDateTime != null)
            {
                return lhsDateTime < rhsDateTime ? lhsDateTime : rhsDateTime;
            }

            return lhsDateTime == null ? rhsDateTime : lhsDateTime;
        }

        /// <summary>
        /// When both bounds are set, the later date wins: max(1 Mar, 5 May) is 5 May. When one
        /// bound is null, the other is returned.
        /// </summary>
        private DateTime? GetMaximumDateTime(DateTime? lhsDateTime, DateTime? rhsDateTime)
        {
            if (lhsDateTime != null && rhsDateTime != null)
            {
                return lhsDateTime > rhsDateTime ? lhsDateTime : rhsDateTime;
            }

            return lhsDateTime == null ? rhsDateTime : lhsDateTime;
        }

        private bool CheckDateTimeInterval(DateTime? validFrom, DateTime? validUntil)
        {
            // A missing bound never fails the check. Both bounds are inclusive and are compared
            // with local time from DateTime.Now, so a start later than now fails and an end equal
            // to or after now passes.
            if (validFrom != null && !(validFrom <= DateTime.Now))
            {
                return false;
            }
            if (validUntil != null)
            {
                return validUntil >= DateTime.Now;
            }
            return true;
        }
    }
}
