/*
 * Tests the OssSo card service, which finds a card by code data and card type and reports a
 * CardState with its validity window. CardAsync with a card sets card type 1, assigns holder P1
 * unless one is set, stores the card, and queries it back by code data. The tests cover an unknown
 * card, the order in which stored flags decide the state, and a window taken as the overlap of the
 * card's and the holder's validity periods.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Ixdalin.MessageBroker.Contracts.Enums;
using Ixdalin.Sybefen.Queries.Models;
using Ixdalin.Sybefen.Services.Configurations;
using Ixdalin.Sybefen.Services.Models.Configurations;
using Xunit;

namespace Ixdalin.Sybefen.Services.Tests
{
    public sealed class OssSoCardTests : IDisposable
    {
        /// <summary>
        /// The dates are relative to now and computed once when the class is first used, so Valid
        /// and Outdated depend on the clock.
        /// </summary>
        private static readonly DateTime Yesterday = DateTime.Now.AddDays(-1);
        private static readonly DateTime Tomorrow = DateTime.Now.AddDays(1);
        private static readonly DateTime NextWeek = DateTime.Now.AddDays(7);
        private static readonly DateTime NextMonth = DateTime.Now.AddDays(30);

        private readonly SybefenHost _host = new SybefenHost();

        public void Dispose() => _host.Dispose();

        private async Task<OssSoCard> CardAsync(SybefenOssSoCard card)
        {
            card.CardType = 1;
            // Only the holder gets a default; card N, which needs no holder, is stored directly
            // instead.
            card.CredentialHolderId ??= "P1";
            _host.Add(card);
            return await CardAsync(card.CodeData);
        }

        private async Task<OssSoCard> CardAsync(string codeData)
        {
            // The lookup asks for card type 1, matching what CardAsync stores.
            var response = await _host.Get<IOssSoCardService>().QueryAsync(new OssSoCardDomainQuery { CodeData = codeData, CardType = (CardType)1 });
            return response.Results.Single();
        }

        [Fact]
        public async Task A_registered_card_is_valid_within_its_window()
        {
            var card = await CardAsync(new SybefenOssSoCard { CodeData = "C1", CardValidFrom = Yesterday, CardValidUntil = NextMonth, HasExtendedUnlockTime = true });

            Assert.Equal(("C1", (CardType)1, CardState.Valid, "P1"), (card.CodeData, card.CardType, card.CardState, card.CredentialHolderId));
            Assert.Equal((Yesterday, NextMonth, true), (card.ValidFrom.Value, card.ValidUntil.Value, card.HasExtendedUnlockTime));
        }

        [Fact]
        public async Task An_unknown_card_is_not_registered()
        {
            var card = await CardAsync("UNKNOWN");

            // An unknown code gives a result with state NotRegistered and no code data or holder,
            // rather than an empty list.
            Assert.Equal((CardState.NotRegistered, null, null), (card.CardState, card.CodeData, card.CredentialHolderId));
        }

        [Fact]
        public async Task Card_states_are_checked_in_priority_order()
        {
            // Each card sets its own flag plus the next lower one, so the expected state shows
            // which wins. The order runs blacklisted, deleted, invalid, no holder, unknown format,
            // usage, holder class, locked holder, and finally outdated.
            Assert.Equal(CardState.Blacklist, (await CardAsync(new SybefenOssSoCard { CodeData = "B", BlackListedCard = true, DeletedCard = true, InvalidCard = true })).CardState);
            Assert.Equal(CardState.Deleted, (await CardAsync(new SybefenOssSoCard { CodeData = "D", DeletedCard = true, InvalidCard = true })).CardState);
            Assert.Equal(CardState.Invalid, (await CardAsync(new SybefenOssSoCard { CodeData = "I", InvalidCard = true, InvalidCardType = true })).CardState);
            // Stored without CardAsync so CredentialHolderId stays null; the missing holder then
            // outranks the invalid card type flag.
            _host.Add(new SybefenOssSoCard { CodeData = "N", CardType = 1, InvalidCardType = true });
            Assert.Equal(CardState.NoCardholderAssigned, (await CardAsync("N")).CardState);
            Assert.Equal(CardState.UnknownCardFormat, (await CardAsync(new SybefenOssSoCard { CodeData = "T", InvalidCardType = true, InvalidCardUsageType = true })).CardState);
            Assert.Equal(CardState.InvalidLicenseCategory, (await CardAsync(new SybefenOssSoCard { CodeData = "U", InvalidCardUsageType = true, InvalidCredentialHolderClass = true })).CardState);
            Assert.Equal(CardState.ProhibitedUserAccess, (await CardAsync(new SybefenOssSoCard { CodeData = "C", InvalidCredentialHolderClass = true, LockedCredentialHolder = true })).CardState);
            Assert.Equal(CardState.InvalidCardholderState, (await CardAsync(new SybefenOssSoCard { CodeData = "L", LockedCredentialHolder = true, CardValidUntil = Yesterday })).CardState);
            Assert.Equal(CardState.Outdated, (await CardAsync(new SybefenOssSoCard { CodeData = "O", CardValidUntil = Yesterday })).CardState);
        }

        [Fact]
        public async Task The_window_is_the_overlap_of_the_card_and_holder_periods()
        {
            var late = await CardAsync(new SybefenOssSoCard { CodeData = "LATE", CardValidFrom = Yesterday, CredentialHolderAuthorizationValidFrom = Tomorrow });
            // The holder's authorization starts Tomorrow, later than the card, so ValidFrom
            // becomes Tomorrow and the card is Outdated.
            Assert.Equal((CardState.Outdated, Tomorrow), (late.CardState, late.ValidFrom.Value));

            var overlap = await CardAsync(new SybefenOssSoCard
            {
                CodeData = "OVERLAP",
                CardValidFrom = Yesterday.AddDays(-1),
                CardValidUntil = NextMonth,
                CredentialHolderAuthorizationValidFrom = Yesterday,
                CredentialHolderAuthorizationValidUntil = NextWeek
            });
            // The card runs from two days ago to NextMonth and the holder from Yesterday to
            // NextWeek. The later start and earlier end give Yesterday to NextWeek, and the card
            // is Valid.
            Assert.Equal((CardState.Valid, Yesterday, NextWeek), (overlap.CardState, overlap.ValidFrom.Value, overlap.ValidUntil.Value));
        }
    }
}
