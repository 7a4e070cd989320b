/*
 * Tests the device type service, which builds each device type's event, state and command type
 * lists from its family. Seven device types and three event types are seeded; visible event types
 * are listed for the MAC family and the hidden one is not. The Integration tag keeps only some of
 * the types and trims their event, state and command lists. Results come back in descending id
 * order and page with a cursor.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Ixdalin.Sybefen.Queries.Models;
using Ixdalin.Sybefen.Services.Configurations;
using Ixdalin.Sybefen.Services.Constants;
using Ixdalin.Sybefen.Services.Models.Configurations;
using Xunit;

namespace Ixdalin.Sybefen.Services.Tests
{
    public sealed class DeviceTypeTests : IDisposable
    {
        private readonly SybefenHost _host = new SybefenHost();

        public DeviceTypeTests()
        {
            _host.Add(
                new SybefenDeviceType { Type = "MAC", DisplayText = "Controller", Family = "MAC", Properties = { ["vendor"] = "Ixdalin" } },
                new SybefenDeviceType { Type = "REDUNDANT_MAC", DisplayText = "Standby controller", Family = "MAC" },
                new SybefenDeviceType { Type = "RDR", DisplayText = "Reader", Family = "READER" },
                new SybefenDeviceType { Type = "SVSIRDR", DisplayText = "Wireless reader", Family = "READER" },
                new SybefenDeviceType { Type = "SVSIDOOR", DisplayText = "Wireless door", Family = "DOOR" },
                new SybefenDeviceType { Type = "ENT", DisplayText = "Entrance", Family = "ENTRANCE" },
                new SybefenDeviceType { Type = "XYZ", DisplayText = "Camera", Family = "CAMERA" },
                new SybefenEventType { Number = "16778506", Name = "Access request", IsVisible = true },
                new SybefenEventType { Number = "999", Name = "Unknown", IsVisible = true },
                new SybefenEventType { Number = "16777985", Name = "Hidden grant" });
        }

        public void Dispose() => _host.Dispose();

        private async Task<DeviceType[]> TypesAsync(DeviceTypeDomainQuery query)
        {
            var response = await _host.Get<IDeviceTypeService>().QueryAsync(query);
            return response.Results.ToArray();
        }

        [Fact]
        public async Task A_device_type_lists_the_event_state_and_command_types_of_its_family()
        {
            var types = (await TypesAsync(new DeviceTypeDomainQuery())).ToDictionary(e => e.Id);

            var mac = types["MAC"];
            // The family is returned as a DeviceFamilies key rather than the stored MAC string.
            Assert.Equal(("Controller", "DeviceFamilies.Mac"), (mac.Name, mac.DeviceFamily));
            Assert.Equal(new[] { "16778506", "999" }, mac.EventTypeIds);
            // MAC gets four state types; under the Integration tag only CONNECTION and ASM remain.
            Assert.Equal(new[] { "CONNECTION", "MAC_MODE", "ASM", "MAC_THREAT_LEVEL" }, mac.StateTypeIds);
            Assert.Equal(CommandConstants.MacCommandTypes.Select(e => e.Id), mac.CommandTypeIds);
            Assert.Equal(new[] { "DeviceType", "Integration" }, mac.Tags);
            Assert.Equal(("Ixdalin", "DeviceFamilies.Mac"), (mac.Properties["vendor"], mac.Properties["DeviceFamily"]));

            var wireless = CommandConstants.SimonsVossReaderCommandTypes.Select(e => e.Id).ToArray();
            // The wireless reader has all the RDR commands followed by its own list. The wireless
            // door has the door, device and wireless door lists, in that order.
            Assert.Equal(types["RDR"].CommandTypeIds.Concat(wireless), types["SVSIRDR"].CommandTypeIds);
            Assert.Equal(CommandConstants.DoorCommandTypes.Concat(CommandConstants.DeviceCommandTypes).Concat(CommandConstants.SimonsVossDoorCommandTypes).Select(e => e.Id),
                types["SVSIDOOR"].CommandTypeIds);
            // REDUNDANT_MAC and ENT carry only the DeviceType tag, while MAC also has Integration.
            Assert.Equal(new[] { "DeviceType" }, types["REDUNDANT_MAC"].Tags);
            Assert.Equal(new[] { "DeviceType" }, types["ENT"].Tags);
            // A family without a known mapping keeps its stored name CAMERA and gets no event
            // types.
            Assert.Equal(("CAMERA", 0), (types["XYZ"].DeviceFamily, types["XYZ"].EventTypeIds.Count()));
        }

        [Fact]
        public async Task The_integration_tag_keeps_integration_types_and_trims_their_lists()
        {
            // The tag lets only SVSIRDR, SVSIDOOR, RDR and MAC through.
            var types = (await TypesAsync(new DeviceTypeDomainQuery { Tag = "Integration" })).ToDictionary(e => e.Id);

            Assert.Equal(new[] { "SVSIRDR", "SVSIDOOR", "RDR", "MAC" }, types.Keys);
            // Under the tag, MAC keeps the access request event 16778506 but drops 999. Its
            // commands shrink to the two access sequence monitoring ones.
            Assert.Equal(new[] { "16778506" }, types["MAC"].EventTypeIds);
            Assert.Equal(new[] { "CONNECTION", "ASM" }, types["MAC"].StateTypeIds);
            Assert.Equal(new[] { "MacEnableAccessSequenceMonitoring", "MacDisableAccessSequenceMonitoring" }, types["MAC"].CommandTypeIds);
        }

        [Fact]
        public async Task Device_types_are_filtered_by_id_and_family_and_paged()
        {
            Assert.Equal("RDR", (await TypesAsync(new DeviceTypeDomainQuery { DeviceTypeId = "RDR" })).Single().Id);
            // The family filter ignores case and matches the DeviceFamilies key, not the stored
            // READER.
            Assert.Equal(new[] { "SVSIRDR", "RDR" }, (await TypesAsync(new DeviceTypeDomainQuery { DeviceFamily = "devicefamilies.reader" })).Select(e => e.Id));

            var service = _host.Get<IDeviceTypeService>();
            // Seven types are paged two at a time in descending id order: XYZ and SVSIRDR, then
            // SVSIDOOR and REDUNDANT_MAC, with RDR as the next cursor.
            var first = await service.QueryAsync(new DeviceTypeDomainQuery { Limit = 2 });
            Assert.Equal(new[] { "XYZ", "SVSIRDR" }, first.Results.Select(e => e.Id));
            var second = await service.QueryAsync(new DeviceTypeDomainQuery { Limit = 2, Cursor = first.NextCursor });
            Assert.Equal(new[] { "SVSIDOOR", "REDUNDANT_MAC" }, second.Results.Select(e => e.Id));
            Assert.Equal("RDR", second.NextCursor);
        }
    }
}
