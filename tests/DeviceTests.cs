/*
 * Tests the device service over seven seeded devices in divisions D1 and D2. It checks how a
 * device's parent, capabilities and tags are derived. It also covers the id, name, type and
 * division filters, paging in descending id order, the OnlyIntegration filter and the redundant
 * controller check. A query without division ids returns devices from both divisions.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Ixdalin.Sybefen.Queries.Models;
using Ixdalin.Sybefen.Services.Configurations;
using Ixdalin.Sybefen.Services.Models.Configurations;
using Xunit;

namespace Ixdalin.Sybefen.Services.Tests
{
    public sealed class DeviceTests : IDisposable
    {
        private readonly SybefenHost _host = new SybefenHost();

        public DeviceTests()
        {
            _host.Add(
                new SybefenDevice { Id = "D1X", Type = "10a", DisplayText = "Zone door", Family = "DOOR", DivisionId = "D1", Properties = { ["grpid"] = "12" } },
                new SybefenDevice { Id = "E1", Type = "01r", DisplayText = "Entrance", Family = "ENTRANCE", DivisionId = "D2" },
                new SybefenDevice { Id = "G1", Type = "SVSICTRL", DisplayText = "Gateway", Family = "LAC", DivisionId = "D1" },
                new SybefenDevice { Id = "G1-L1", Type = "SVSILOCK", DisplayText = "Lock", Family = "LAC", ParentId = "G1", DeviceGroupId = "DG9", DivisionId = "D1" },
                new SybefenDevice { Id = "M1", Type = "MAC", DisplayText = "Controller 1", Family = "MAC", DivisionId = "D1", Properties = { ["addchk1"] = "0", ["addtype1"] = "VIDEOACE" } },
                new SybefenDevice { Id = "M2", Type = "REDUNDANT_MAC", DisplayText = "Standby controller", Family = "MAC", DivisionId = "D1" },
                new SybefenDevice { Id = "R1", Type = "RDR", DisplayText = "Reader", Family = "READER", ParentId = "M1", DeviceGroupId = "DG1", DivisionId = "D1", Properties = { ["addchk1"] = "1", ["addtype1"] = "VIDEOACE" } });
        }

        public void Dispose() => _host.Dispose();

        private async Task<string[]> IdsAsync(DeviceDomainQuery query)
        {
            var response = await _host.Get<IDeviceService>().QueryAsync(query);
            return response.Results.Select(e => e.Id).ToArray();
        }

        [Fact]
        public async Task A_device_comes_with_its_group_as_parent_and_its_capabilities()
        {
            // An empty query returns every device in both divisions, keyed here by id.
            var devices = (await _host.Get<IDeviceService>().QueryAsync(new DeviceDomainQuery())).Results.ToDictionary(e => e.Id);

            var reader = devices["R1"];
            // R1's expected parent is its group DG1 rather than its ParentId M1, while for G1-L1
            // the expected parent is G1, not its group DG9.
            Assert.Equal(("RDR", "Reader", "DG1"), (reader.DeviceTypeId, reader.Name, reader.ParentDeviceId));
            Assert.Equal(new[] { "DeviceCapabilitiesKeys.ManualAuthorization" }, reader.Capabilities);
            // R1 is tagged Integration, while the entrance E1 gets no tags.
            Assert.Equal(new[] { "Integration" }, reader.Tags);
            Assert.Equal("VIDEOACE", reader.Properties["addtype1"]);
            Assert.Empty(devices["M1"].Capabilities);
            Assert.Equal("G1", devices["G1-L1"].ParentDeviceId);
            Assert.Empty(devices["E1"].Tags);
        }

        [Fact]
        public async Task Devices_are_filtered_and_paged()
        {
            Assert.Equal(new[] { "M1" }, await IdsAsync(new DeviceDomainQuery { DeviceId = "M1" }));
            // Name matches part of the display text, and matches come back in descending id order.
            Assert.Equal(new[] { "M2", "M1" }, await IdsAsync(new DeviceDomainQuery { Name = "ontroller" }));
            Assert.Equal(new[] { "G1" }, await IdsAsync(new DeviceDomainQuery { DeviceTypeId = "SVSICTRL" }));
            Assert.Equal(new[] { "E1" }, await IdsAsync(new DeviceDomainQuery { DivisionIds = new[] { "D2" } }));

            var service = _host.Get<IDeviceService>();
            // Pages follow descending id order: R1 and M2, then M1 and G1-L1, with G1 as the next
            // cursor after the second page.
            var first = await service.QueryAsync(new DeviceDomainQuery { Limit = 2 });
            Assert.Equal(new[] { "R1", "M2" }, first.Results.Select(e => e.Id));
            var second = await service.QueryAsync(new DeviceDomainQuery { Limit = 2, Cursor = first.NextCursor });
            Assert.Equal(new[] { "M1", "G1-L1" }, second.Results.Select(e => e.Id));
            Assert.Equal("G1", second.NextCursor);
        }

        [Fact]
        public async Task Only_integration_drops_other_families_blacklisted_types_gateway_children_and_virtual_devices()
        {
            // With no limit all seven devices are on one page, so G1-L1 is dropped along with the
            // three other devices that fail the filter.
            Assert.Equal(new[] { "R1", "M1", "G1" }, await IdsAsync(new DeviceDomainQuery { OnlyIntegration = true }));
            // A gateway's child is dropped only when the gateway is on the same page.
            Assert.Equal(new[] { "R1", "M1", "G1-L1" }, await IdsAsync(new DeviceDomainQuery { OnlyIntegration = true, Limit = 4 }));
        }

        [Fact]
        public async Task A_redundant_mac_is_found_only_in_its_divisions()
        {
            var service = _host.Get<IDeviceService>();
            // HasRedundantMacAsync looks only within the given divisions: M2, of type
            // REDUNDANT_MAC, lies in D1, and D2 has none.
            Assert.True(await service.HasRedundantMacAsync(new DeviceConfigurationDomainQuery { DivisionIds = new[] { "D1" } }));
            Assert.False(await service.HasRedundantMacAsync(new DeviceConfigurationDomainQuery { DivisionIds = new[] { "D2" } }));
        }
    }
}
