/*
 * Tests the command type and threat level services against two seeded threat levels, T1 active and
 * T2 inactive. Command type names are expected to come from resource text, and numbered threat
 * level commands draw on the threat level with that number. The id, category and tag filters are
 * checked to ignore case. Paging is checked with a cursor taken from one response's NextCursor and
 * passed into the next query.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Ixdalin.Sybefen.Queries.Models;
using Ixdalin.Sybefen.Services.Commands;
using Ixdalin.Sybefen.Services.Configurations;
using Ixdalin.Sybefen.Services.Models.Commands;
using Ixdalin.Sybefen.Services.Models.Configurations;
using Xunit;

namespace Ixdalin.Sybefen.Services.Tests
{
    public sealed class CommandTypeTests : IDisposable
    {
        private readonly SybefenHost _host = new SybefenHost();

        public CommandTypeTests()
        {
            // Active is stored as an integer; the threat level test expects 1 and 0 to become
            // IsActive true and false.
            _host.Add(
                new SybefenThreatLevel { Id = "T1", Number = 1, Name = "Lockdown", Description = "All doors locked", Active = 1 },
                new SybefenThreatLevel { Id = "T2", Number = 2, Name = "Drill", Active = 0 });
        }

        public void Dispose() => _host.Dispose();

        private Task<CommandTypeDomainQueryResponse> QueryAsync(CommandTypeDomainQuery query) => _host.Get<ICommandTypeService>().QueryAsync(query);

        /// <summary>
        /// Single throws unless the id matches exactly one command type.
        /// </summary>
        private async Task<string> NameAsync(string id) => (await QueryAsync(new CommandTypeDomainQuery { Id = id })).Results.Single().Name;

        [Fact]
        public async Task Command_types_are_named_from_the_resources()
        {
            // The lower-case id still finds MacColdStart, so the id filter ignores case.
            var coldStart = (await QueryAsync(new CommandTypeDomainQuery { Id = "maccoldstart" })).Results.Single();

            Assert.Equal("MacColdStart", coldStart.Id);
            Assert.Equal("The cold start data object contains AccessMode, InputState, or RelayState property values that are outside of the supported range.", coldStart.Name);
            // Property keys are plain strings; cold start requires the System permission.
            Assert.Equal("System", coldStart.Properties["CommandTypePropertiesKeys.RequiredPermissionName"]);
        }

        [Fact]
        public async Task Numbered_threat_level_commands_are_named_after_the_active_threat_levels()
        {
            // Number 01 refers to T1, so Lockdown is appended in quotes. Number 02 refers to the
            // inactive T2, and its expected name contains no threat level name.
            Assert.Equal("Given configuration NodeType doesn't support ActivateLevel command. 'Lockdown'", await NameAsync("MacActivateThreatLevel-01"));
            Assert.Equal("Configured access method not supported", await NameAsync("MacActivateThreatLevel-02"));
        }

        [Fact]
        public async Task Command_types_are_filtered_and_paged()
        {
            Assert.Equal(new[] { "SetDigitalOutput" }, (await QueryAsync(new CommandTypeDomainQuery { Category = "commandcategories.setdigitaloutput" })).Results.Select(e => e.Id));
            var named = (await QueryAsync(new CommandTypeDomainQuery { Name = "Bit number" })).Results;
            Assert.NotEmpty(named);
            Assert.All(named, e => Assert.Contains("Bit number", e.Name));

            // With Limit 2 the first page holds two integration command types. The second query
            // passes that page's cursor, with the tag in different case, and gets the next two.
            // Its NextCursor is ReaderGrantAccessNormal.
            var first = await QueryAsync(new CommandTypeDomainQuery { Tag = "integration", Limit = 2 });
            Assert.Equal(new[] { "SetDigitalOutput", "ReaderUnblock" }, first.Results.Select(e => e.Id));
            var second = await QueryAsync(new CommandTypeDomainQuery { Tag = "Integration", Limit = 2, Cursor = first.NextCursor });
            Assert.Equal(new[] { "ReaderReplyAccessGranted", "ReaderReplyAccessDenied" }, second.Results.Select(e => e.Id));
            Assert.Equal("ReaderGrantAccessNormal", second.NextCursor);
        }

        [Fact]
        public async Task Threat_levels_are_found_by_id_and_by_active_state()
        {
            var service = _host.Get<IThreatLevelService>();

            var lockdown = (await service.QueryAsync(new ThreatLevelDomainQuery { Id = "T1" })).Single();
            // Number, name and description come through unchanged, and Active 1 becomes IsActive
            // true.
            Assert.Equal(("T1", 1, "Lockdown", "All doors locked", true), (lockdown.Id, lockdown.Number, lockdown.Name, lockdown.Description, lockdown.IsActive));
            Assert.Equal(new[] { "T2" }, (await service.QueryAsync(new ThreatLevelDomainQuery { IsActive = false })).Select(e => e.Id));
            Assert.Equal(new[] { "T1" }, (await service.QueryAsync(new ThreatLevelDomainQuery { IsActive = true })).Select(e => e.Id));
            // With no filter both levels are returned, T1 before T2.
            Assert.Equal(new[] { "T1", "T2" }, (await service.QueryAsync(new ThreatLevelDomainQuery())).Select(e => e.Id));
        }
    }
}
