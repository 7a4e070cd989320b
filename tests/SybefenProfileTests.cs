/*
 * Checks the AutoMapper profiles and helpers that AddSybefen registers, by resolving the mapper,
 * the cursor transform and the WithCancellation extension from a SybefenHost container rather than
 * from hand-built configuration. Broker requests and internal queries map to domain queries with
 * trimmed filters, a base64-decoded cursor and the caller's granted division ids. Domain responses
 * and models map back to broker payloads, with the next cursor encoded again and the domain id
 * filled in. xUnit constructs the class for each test and calls Dispose after it, so every test
 * gets its own container and in-memory database.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using AutoMapper;
using Ixdalin.MessageBroker.Contracts.Enums;
using Ixdalin.MessageBroker.Contracts.RequestResponse;
using Ixdalin.MessageBroker.Contracts.RequestResponse.Areas;
using Ixdalin.MessageBroker.Contracts.RequestResponse.Cards;
using Ixdalin.MessageBroker.Contracts.RequestResponse.CommandTypes;
using Ixdalin.MessageBroker.Contracts.RequestResponse.CredentialHolders;
using Ixdalin.MessageBroker.Contracts.RequestResponse.Credentials;
using Ixdalin.MessageBroker.Contracts.RequestResponse.Devices;
using Ixdalin.MessageBroker.Contracts.RequestResponse.DeviceTypes;
using Ixdalin.MessageBroker.Contracts.RequestResponse.EventTypes;
using Ixdalin.MessageBroker.Contracts.RequestResponse.ThreatLevels;
using Ixdalin.Sybefen.Services.Extensions;
using Ixdalin.Sybefen.Services.Models;
using Ixdalin.Sybefen.Services.Models.Commands;
using Ixdalin.Sybefen.Services.Models.Configurations;
using Ixdalin.Sybefen.Services.Models.Credentials;
using Ixdalin.Sybefen.Services.Models.Events;
using Xunit;
using Payloads = Ixdalin.MessageBroker.Contracts.Payloads;

namespace Ixdalin.Sybefen.Services.Tests
{
    public sealed class SybefenProfileTests : IDisposable
    {
        /// <summary>
        /// Created per test instance; Dispose below releases the scope, the provider and the SQLite
        /// connection in that order.
        /// </summary>
        private readonly SybefenHost _host = new SybefenHost();
        private readonly IMapper _mapper;

        public SybefenProfileTests()
        {
            // Resolved from the scope, so each mapping under test is the one the service
            // registration actually configures.
            _mapper = _host.Get<IMapper>();
        }

        public void Dispose() => _host.Dispose();

        /// <summary>
        /// One broker request of every kind, with padded filters, a base64 cursor ("abc") and a
        /// caller granted divisions D1 and D2.
        /// </summary>
        private sealed class Request : IAreasRequest, ICommandTypesRequest, IOssSoCardsRequest, ICredentialRequest, ICredentialHolderRequest,
            IDeviceTypesRequest, IEventTypesRequest, IDevicesRequest, IDevicesRedundantMacRequest, IThreatLevelsRequest
        {
            /// <summary>
            /// Limit 5 and this cursor are the defaults AssertPaged expects; it compares the
            /// decoded cursor "abc", not this text.
            /// </summary>
            public PagingRequest PagingRequest { get; set; } = new PagingRequest { Limit = 5, Cursor = "YWJj" };
            /// <summary>
            /// Only the keys of GrantedDivisions become DivisionIds: the expected divisions are D1
            /// and D2, never North or South.
            /// </summary>
            public Payloads.UserContext UserContext { get; set; } = new Payloads.UserContext("app-1", "127.0.0.1", null, null)
            {
                GrantedDivisions = new Dictionary<string, string> { ["D1"] = "North", ["D2"] = "South" }
            };
            /// <summary>
            /// Filters are padded with spaces so each assertion on the bare value proves the
            /// mapping trims them.
            /// </summary>
            public string AreaId => " A1 ";
            public string AreaTypeId => " Parking ";
            public string Id => " X1 ";
            public string Name => " Name ";
            public string Category => " Category ";
            public string Tag => " Tag ";
            /// <summary>
            /// CodeData is not padded, so the card assertion checks only that it passes through.
            /// </summary>
            public string CodeData => "C1";
            public CardType CardType => (CardType)3;
            public string CredentialId => " K1 ";
            public string CredentialHolderId => " P1 ";
            public string CredentialNo => " 1001 ";
            public string FirstName => " Anna ";
            public string LastName => " Miller ";
            public string CompanyName => " Acme ";
            public string DeviceTypeId => " RDR ";
            public string DeviceFamily => " READER ";
            public string EventTypeId => " 42 ";
            public string DeviceId => " R1 ";
            public string DeviceName => " Reader ";
            /// <summary>
            /// Nullable flags are set to definite values so their pass-through shows in the device
            /// and threat level assertions.
            /// </summary>
            public bool? OnlyIntegration => true;
            public bool? IsActive => false;
        }

        /// <summary>
        /// Defaults match Request, so a plain call checks limit 5, cursor "abc" and divisions D1,
        /// D2 in that order; comparing a tuple reports limit and cursor together on failure.
        /// </summary>
        private static void AssertPaged(DomainPagedQuery query, int limit = 5, string cursor = "abc", string[] divisionIds = null)
        {
            Assert.Equal((limit, cursor), (query.Limit, query.Cursor));
            Assert.Equal(divisionIds ?? new[] { "D1", "D2" }, query.DivisionIds);
        }

        [Fact]
        public void Broker_requests_map_to_trimmed_domain_queries()
        {
            // One instance implements every request interface, so each mapping below sees the same
            // inputs.
            var request = new Request();

            var holders = _mapper.Map<ICredentialHolderRequest, CredentialHolderDomainQuery>(request);
            AssertPaged(holders);
            Assert.Equal(("P1", "Anna", "Miller", "Acme"), (holders.CredentialHolderId, holders.FirstName, holders.LastName, holders.CompanyName));

            var credentials = _mapper.Map<ICredentialRequest, CredentialDomainQuery>(request);
            AssertPaged(credentials);
            Assert.Equal(("K1", "P1", "1001"), (credentials.CredentialId, credentials.CredentialHolderId, credentials.CredentialNo));

            var areas = _mapper.Map<IAreasRequest, AreaDomainQuery>(request);
            AssertPaged(areas);
            Assert.Equal(("A1", "Parking"), (areas.AreaId, areas.AreaTypeId));

            // Command types keep paging and trimmed filters but get no divisions, even though the
            // caller grants two.
            var commandTypes = _mapper.Map<ICommandTypesRequest, CommandTypeDomainQuery>(request);
            Assert.Equal((5, "abc", "X1", "Name", "Category", "Tag"), (commandTypes.Limit, commandTypes.Cursor, commandTypes.Id, commandTypes.Name, commandTypes.Category, commandTypes.Tag));
            Assert.Empty(commandTypes.DivisionIds);

            var devices = _mapper.Map<IDevicesRequest, DeviceDomainQuery>(request);
            AssertPaged(devices);
            Assert.Equal(("R1", "Reader", "RDR", true), (devices.DeviceId, devices.Name, devices.DeviceTypeId, devices.OnlyIntegration));

            var deviceTypes = _mapper.Map<IDeviceTypesRequest, DeviceTypeDomainQuery>(request);
            AssertPaged(deviceTypes);
            Assert.Equal(("RDR", "READER", "Tag"), (deviceTypes.DeviceTypeId, deviceTypes.DeviceFamily, deviceTypes.Tag));

            var eventTypes = _mapper.Map<IEventTypesRequest, EventTypeDomainQuery>(request);
            AssertPaged(eventTypes);
            Assert.Equal(("42", "Name", "Category", "Tag"), (eventTypes.EventTypeId, eventTypes.Name, eventTypes.Category, eventTypes.Tag));

            // Only divisions are checked for the redundant-MAC query; the mapping must still carry
            // them from the caller.
            Assert.Equal(new[] { "D1", "D2" }, _mapper.Map<IDevicesRedundantMacRequest, DeviceConfigurationDomainQuery>(request).DivisionIds);

            // Threat levels get the trimmed Id, the IsActive flag and the caller's divisions;
            // paging is not asserted here.
            var threatLevels = _mapper.Map<IThreatLevelsRequest, ThreatLevelDomainQuery>(request);
            Assert.Equal(("X1", false), (threatLevels.Id, threatLevels.IsActive));
            Assert.Equal(new[] { "D1", "D2" }, threatLevels.DivisionIds);

            // The card type is compared as the same cast value, so the mapping must copy it
            // unchanged.
            var cards = _mapper.Map<IOssSoCardsRequest, OssSoCardDomainQuery>(request);
            Assert.Equal(("C1", (CardType)3), (cards.CodeData, cards.CardType));
        }

        [Fact]
        public void A_request_without_paging_or_caller_gets_the_default_limit_and_no_divisions()
        {
            // With no paging and no caller, the limit falls back to 1000, the cursor stays null
            // and DivisionIds is an empty array rather than null.
            var request = new Request { PagingRequest = null, UserContext = null };

            AssertPaged(_mapper.Map<IDevicesRequest, DeviceDomainQuery>(request), 1000, null, new string[0]);
            // A PagingRequest with nothing set gets the same 1000 default as a missing one.
            AssertPaged(_mapper.Map<IAreasRequest, AreaDomainQuery>(new Request { PagingRequest = new PagingRequest(), UserContext = null }), 1000, null, new string[0]);
            Assert.Empty(_mapper.Map<IThreatLevelsRequest, ThreatLevelDomainQuery>(request).DivisionIds);
        }

        [Fact]
        public void A_cursor_that_is_not_base64_fails_the_mapping()
        {
            // The space and the exclamation mark are not base64 characters, so decoding this
            // cursor cannot succeed.
            var request = new Request { PagingRequest = new PagingRequest { Cursor = "not base64!" } };

            // AutoMapper wraps the failure in its own exception; GetBaseException walks down to
            // the innermost FormatException.
            var error = Assert.Throws<AutoMapperMappingException>(() => _mapper.Map<IEventTypesRequest, EventTypeDomainQuery>(request));
            Assert.IsType<FormatException>(error.GetBaseException());
        }

        [Fact]
        public void Internal_queries_keep_their_limit_and_decode_the_cursor()
        {
            // Internal queries keep the limit they carry (7 here), decode the cursor to "abc" and
            // trim their filters like broker requests.
            Assert.Equal((7, "abc", "Miller"), Map<CredentialHolderQuery, CredentialHolderDomainQuery>(new CredentialHolderQuery { LastName = " Miller " }, e => e.LastName));
            Assert.Equal((7, "abc", "1001"), Map<CredentialQuery, CredentialDomainQuery>(new CredentialQuery { CredentialNo = " 1001 " }, e => e.CredentialNo));
            // An AreaQuery with no filter set maps AreaId to null, not to an empty string.
            Assert.Equal((7, "abc", null), Map<AreaQuery, AreaDomainQuery>(new AreaQuery(), e => e.AreaId));
            Assert.Equal((7, "abc", "Tag"), Map<CommandTypeQuery, CommandTypeDomainQuery>(new CommandTypeQuery { Tag = " Tag " }, e => e.Tag));
            Assert.Equal((7, "abc", "Reader"), Map<DeviceQuery, DeviceDomainQuery>(new DeviceQuery { Name = " Reader " }, e => e.Name));
            Assert.Equal((7, "abc", "READER"), Map<DeviceTypeQuery, DeviceTypeDomainQuery>(new DeviceTypeQuery { DeviceFamily = " READER " }, e => e.DeviceFamily));
            Assert.Equal((7, "abc", "Category"), Map<EventTypeQuery, EventTypeDomainQuery>(new EventTypeQuery { Category = " Category " }, e => e.Category));

            (int, string, string) Map<TQuery, TDomainQuery>(TQuery query, Func<TDomainQuery, string> filter)
                where TQuery : PagedQuery where TDomainQuery : DomainPagedQuery
            {
                // Limit and cursor are written onto the query before mapping, so the generic
                // constraints let this one helper cover all seven query types.
                query.Limit = 7;
                query.Cursor = "YWJj";
                var domainQuery = _mapper.Map<TQuery, TDomainQuery>(query);
                return (domainQuery.Limit, domainQuery.Cursor, filter(domainQuery));
            }
        }

        [Fact]
        public void Responses_encode_the_next_cursor_to_base64()
        {
            // Each domain response's NextCursor "abc" is encoded back to "YWJj", the inverse of
            // the request-side decoding.
            Assert.Equal("YWJj", _mapper.Map<CredentialHolderQueryResponse>(new CredentialHolderDomainQueryResponse { NextCursor = "abc" }).NextCursor);
            Assert.Equal("YWJj", _mapper.Map<CredentialQueryResponse>(new CredentialDomainQueryResponse { NextCursor = "abc" }).NextCursor);
            Assert.Equal("YWJj", _mapper.Map<AreaQueryResponse>(new AreaDomainQueryResponse { NextCursor = "abc" }).NextCursor);
            Assert.Equal("YWJj", _mapper.Map<CommandTypeQueryResponse>(new CommandTypeDomainQueryResponse { NextCursor = "abc" }).NextCursor);
            Assert.Equal("YWJj", _mapper.Map<DeviceQueryResponse>(new DeviceDomainQueryResponse { NextCursor = "abc" }).NextCursor);
            Assert.Equal("YWJj", _mapper.Map<DeviceTypeQueryResponse>(new DeviceTypeDomainQueryResponse { NextCursor = "abc" }).NextCursor);
            Assert.Equal("YWJj", _mapper.Map<EventTypeQueryResponse>(new EventTypeDomainQueryResponse { NextCursor = "abc" }).NextCursor);

            // A response with no NextCursor maps it to null, while its results still map, here one
            // device with id R1.
            var last = _mapper.Map<DeviceQueryResponse>(new DeviceDomainQueryResponse { Results = new[] { new Device("R1", "RDR", "Reader", null, null, null, null, null) } });
            Assert.Null(last.NextCursor);
            Assert.Equal("R1", last.Results.Single().Id);
        }

        [Fact]
        public void Domain_models_map_to_broker_payloads()
        {
            // The payload's DomainId "SYBEFEN" and ParentId come from the mapping, since neither
            // appears in the source; 50 turns up as the text property MaxNo.
            var area = _mapper.Map<Payloads.Area>(new Area("A1", "Lobby", "Main hall", null, AreaType.Default, "No Position", 50, 7, new[] { "R1" }, new[] { "Integration" }, null));
            Assert.Equal(("A1", "SYBEFEN", "Lobby", "Main hall", "No Position", "FF00000900000001"), (area.Id, area.DomainId, area.Name, area.Description, area.TypeName, area.ParentId));
            Assert.Equal(new Dictionary<string, string> { ["MaxNo"] = "50" }, area.Properties);
            Assert.Equal(new[] { "R1" }, area.DeviceIds);
            Assert.Equal(new[] { "Integration" }, area.Tags);

            // The last array of the command type becomes the payload's Categories.
            var commandType = _mapper.Map<Payloads.CommandType>(new CommandType("MacColdStart", "Cold start", "Restarts", new[] { "Integration" }, null, new[] { "Restart" }));
            Assert.Equal(("MacColdStart", "SYBEFEN", "Cold start", "Restarts", "Restart"), (commandType.Id, commandType.DomainId, commandType.Name, commandType.Description, commandType.Categories.Single()));

            // The properties dictionary and capability list pass through, so
            // device.Properties["grpid"] reads "1".
            var device = _mapper.Map<Payloads.Device>(new Device("R1", "RDR", "Reader", "Door reader", "DG1", new[] { "DeviceCapabilitiesKeys.ManualAuthorization" }, null, new Dictionary<string, string> { ["grpid"] = "1" }));
            Assert.Equal(("R1", "SYBEFEN", "Reader", "RDR", "DG1", "1"), (device.Id, device.DomainId, device.Name, device.DeviceTypeId, device.ParentDeviceId, device.Properties["grpid"]));
            Assert.Equal("DeviceCapabilitiesKeys.ManualAuthorization", device.Capabilities.Single());

            // The last three arrays become event, state and command type ids, in that order.
            var deviceType = _mapper.Map<Payloads.DeviceType>(new DeviceType("RDR", "Reader", null, null, null, null, "DeviceFamilies.Reader", new[] { "1" }, new[] { "CONNECTION" }, new[] { "ReaderBlock" }));
            Assert.Equal(("RDR", "SYBEFEN", "DeviceFamilies.Reader", "1", "CONNECTION", "ReaderBlock"),
                (deviceType.Id, deviceType.DomainId, deviceType.DeviceFamily, deviceType.EventTypeIds.Single(), deviceType.StateTypeIds.Single(), deviceType.CommandTypeIds.Single()));

            var eventType = _mapper.Map<Payloads.EventType>(new EventType("42", "Granted", "Granted", new[] { "Integration" }, null, new[] { "EventCategories.AccessGranted" }));
            Assert.Equal(("42", "SYBEFEN", "Granted", "EventCategories.AccessGranted"), (eventType.Id, eventType.DomainId, eventType.Name, eventType.Categories.Single()));

            // The card type stays the number 3 and ValidFrom becomes a nullable value holding the
            // same date.
            var card = _mapper.Map<Payloads.OssSoCard>(new OssSoCard(CardState.Outdated, "C1", 3, "P1", new DateTime(2026, 1, 1), null, true));
            Assert.Equal(("C1", 3, CardState.Outdated, "P1", new DateTime(2026, 1, 1), true), (card.CodeData, card.CardType, card.CardState, card.CredentialHolderId, card.ValidFrom.Value, card.HasExtendedUnlockTime));

            // ThreatLevel is built by object initializer; every field is copied one to one.
            var threatLevel = _mapper.Map<Payloads.ThreatLevel>(new ThreatLevel { Id = "T1", Number = 1, Name = "Lockdown", Description = "All doors", IsActive = true });
            Assert.Equal(("T1", 1, "Lockdown", "All doors", true), (threatLevel.Id, threatLevel.Number, threatLevel.Name, threatLevel.Description, threatLevel.IsActive));
        }

        [Fact]
        public void A_credential_holder_maps_with_its_credentials_and_photos()
        {
            // Nested credentials and photos must map to nested payload types, each keeping its
            // holder id P1.
            var holder = new CredentialHolder("P1", "Miller", "Anna",
                new[] { new Credential("K1", "P1", new Dictionary<string, string> { ["CredentialPropertiesKeys.CredentialNo"] = "1001" }) },
                new[] { new CredentialHolderPhoto("F1", "P1", "image/png", new byte[] { 1 }) },
                new Dictionary<string, string> { ["CredentialHolderPropertiesKeys.Sex"] = "2" });

            var payload = _mapper.Map<Payloads.CredentialHolder>(holder);

            Assert.Equal(("P1", "Miller", "Anna", "2"), (payload.Id, payload.LastName, payload.FirstName, payload.Properties["CredentialHolderPropertiesKeys.Sex"]));
            var credential = payload.Credentials.Single();
            Assert.Equal(("K1", "P1", "1001"), (credential.Id, credential.CredentialHolderId, credential.Properties["CredentialPropertiesKeys.CredentialNo"]));
            var photo = payload.CredentialHolderPhotos.Single();
            Assert.Equal(("F1", "P1", "image/png", 1), (photo.Id, photo.CredentialHolderId, photo.ImageType, photo.Image.Single()));
        }

        [Fact]
        public void The_registered_cursor_transform_decodes_what_it_encodes()
        {
            // Taken from the container, so the test covers the registered implementation used by
            // the profiles.
            var transform = _host.Get<ICursorTransform>();

            // Encoding "abc" gives the same "YWJj" the profile tests rely on.
            Assert.Equal("YWJj", transform.EncodeString("abc"));
            // A slash and a non-ASCII letter check that decoding inverts encoding for text that is
            // not plain ASCII.
            Assert.Equal("P001/Ä", transform.DecodeString(transform.EncodeString("P001/Ä")));
        }

        [Fact]
        public async Task WithCancellation_stops_waiting_when_the_token_is_cancelled()
        {
            // This task never completes, so only cancellation can end the wait.
            var never = new TaskCompletionSource<bool>();
            using var cancellation = new CancellationTokenSource();
            var waiting = never.Task.WithCancellation(cancellation.Token);
            // Cancelling after WithCancellation was called shows it watches the token, not just
            // its state at call time.
            cancellation.Cancel();
            await Assert.ThrowsAsync<OperationCanceledException>(() => waiting);

            // With an uncancellable token, a task that completes normally passes through without
            // error.
            await Task.Delay(1).WithCancellation(CancellationToken.None);
            // ThrowsAsync needs the exact type, so the original exception must surface unwrapped,
            // with its message intact.
            var fault = await Assert.ThrowsAsync<InvalidOperationException>(() => Task.FromException(new InvalidOperationException("device")).WithCancellation(CancellationToken.None));
            Assert.Equal("device", fault.Message);
        }
    }
}
