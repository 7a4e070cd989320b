/*
 * Fetches one page of devices from the device query backend, maps each record to a Device, and can
 * narrow that page to integration devices; it also checks whether a division set holds any
 * REDUNDANT_MAC device. QueryAsync passes its paging cursor and limit straight to the backend,
 * then runs every record through Convert. Convert sets the parent id, the capability list and the
 * "Integration" tag that the later filters read. The injected logger and query service are the
 * only state, set once in the constructor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Ixdalin.Sybefen.Core.Constants;
using Ixdalin.Sybefen.Queries;
using Ixdalin.Sybefen.Queries.Models;
using Ixdalin.Sybefen.Queries.Utils;
using Ixdalin.Sybefen.Services.Models.Configurations;
using Microsoft.Extensions.Logging;

namespace Ixdalin.Sybefen.Services;

public class DeviceService : Configurations.IDeviceService
{
    public DeviceService(
        ILogger<DeviceService> logger,
        IDeviceQueries deviceQueries)
    {
        _logger = logger ?? throw new ArgumentNullException(nameof(logger));
        _deviceQueries = deviceQueries ?? throw new ArgumentNullException(nameof(deviceQueries));
    }

    public async Task<DeviceDomainQueryResponse> QueryAsync(DeviceDomainQuery query)
    {
        if (query == null)
        {
            throw new ArgumentNullException(nameof(query));
        }

        //Fetch the devices
        var sybefenQuery = new SybefenDeviceQuery
        {
            DivisionIds = query.DivisionIds.ToArray(),
            DeviceId = query.DeviceId,
            DisplayText = query.Name,
            Type = query.DeviceTypeId,
            Limit = query.Limit,
            Cursor = query.Cursor,
        };
        // Limit and Cursor go to the backend unchanged, so the filtering below can return fewer
        // than Limit results while NextCursor still moves forward.
        var sybefenDevicesResult = await _deviceQueries.QueryAsync(sybefenQuery);
        var devices = sybefenDevicesResult.Records.Select(Convert).ToList();

        if (query.OnlyIntegration.GetValueOrDefault())
        {
            // Gateways are only found among devices in this page, so a child whose SVSICTRL parent
            // falls on another page is not removed. The query is deferred and runs again for each
            // Contains call.
            var gatewayIds = devices.Where(x => x.DeviceTypeId == "SVSICTRL").Select(x => x.Id);
            devices = devices.Where(x => !gatewayIds.Contains(x.ParentDeviceId)).ToList();
            devices = devices.Where(x => !IsVirtualDevice(x)).ToList();
            // Convert gives the "Integration" tag only when IsIntegrationDevice is true, so this
            // keeps exactly those devices.
            devices = devices.Where(x => x.Tags.Any(tag => string.Equals(tag, "Integration"))).ToList();
        }
        return new DeviceDomainQueryResponse { Results = devices, NextCursor = sybefenDevicesResult.NextCursor };
    }

    public Task<bool> HasRedundantMacAsync(DeviceConfigurationDomainQuery query)
    {
        if (query == null)
        {
            throw new ArgumentNullException(nameof(query));
        }

        // No filter by device id, so this reports whether any REDUNDANT_MAC device exists in the
        // given divisions.
        var deviceExistsQuery = new SybefenDeviceExistsQuery
        {
            Type = "REDUNDANT_MAC",
            DivisionIds = query.DivisionIds.ToArray()
        };

        // The backend task is returned without awaiting, so backend exceptions surface when the
        // caller awaits.
        return _deviceQueries.ExistsAsync(deviceExistsQuery);
    }

    Device Convert(SybefenDevice sybefenDevice)
    {
        // Door, reader, DIP and DOP devices that have a group id report that group as their
        // parent, compared case-insensitively; every other family keeps the backend's ParentId.
        var parentId = sybefenDevice.ParentId;

        // A device can be a member of device group. In such a scenario to render
        // meaningful hierarchy the GroupId is returned as the ParentId
        if (!string.IsNullOrEmpty(sybefenDevice.DeviceGroupId) &&
            (string.Equals(sybefenDevice.Family, "DOOR", StringComparison.OrdinalIgnoreCase) ||
                string.Equals(sybefenDevice.Family, "READER", StringComparison.OrdinalIgnoreCase) ||
                string.Equals(sybefenDevice.Family, "DIP", StringComparison.OrdinalIgnoreCase) ||
                string.Equals(sybefenDevice.Family, "DOP", StringComparison.OrdinalIgnoreCase)))
        {
            parentId = sybefenDevice.DeviceGroupId;
        }
        var properties = sybefenDevice.GetProperties();
        var capabilities = GetDeviceCapabilities(sybefenDevice);
        var tags = IsIntegrationDevice(sybefenDevice) ? new[] { "Integration" } : Enumerable.Empty<string>();
        return new Device(sybefenDevice.Id, sybefenDevice.Type, sybefenDevice.DisplayText, sybefenDevice.Description, parentId, capabilities, tags, properties);
    }

    /// <summary>
    /// A device qualifies only if its family is on the allowed list and its type is not
    /// blacklisted.
    /// </summary>
    static bool IsIntegrationDevice(SybefenDevice device)
    {
        if (!IntegrationConstants.AllowedDeviceFamilies.Contains(device.Family))
        {
            return false;
        }

        if (IntegrationConstants.BlacklistedDeviceTypes.Contains(device.Type))
        {
            return false;
        }
      
        return true;
    }

    static bool IsVirtualDevice(Device device)
    {
        // Only the first two characters of the type id are looked up, for example "SVSIDOOR" gives
        // "SV".
        if (!IntegrationConstants.DeviceGroupsWithZones.Contains(device.DeviceTypeId.Substring(0, 2)))
        {
            return false;
        }

        // A grpid value must be longer than one character, so a one-character value does not mark
        // the device as virtual.
        return device.Properties.Any(e => e.Key == "grpid" && e.Value.Length > 1);
    }

	IEnumerable<string> GetDeviceCapabilities(SybefenDevice sybefenDevice)
	{
		var deviceId = sybefenDevice.Id;
		var capabilities = new List<string>();

		// Properties are read a second time here, separately from the call in Convert.
		var deviceParams = sybefenDevice.GetProperties();

		if (deviceParams == null || deviceParams.Count == 0)
		{
			_logger.LogInformation("Device {deviceId} has no parameters", deviceId);
			return capabilities;
		}

		// Both conditions must hold: addchk1 must equal "1" and addtype1 must equal "VIDEOACE",
		// compared exactly; one alone adds nothing.
		if (deviceParams.TryGetValue("addchk1", out var addChk1) && addChk1 == "1" &&
			deviceParams.TryGetValue("addtype1", out var addType1) && addType1 == "VIDEOACE")
		{
			_logger.LogInformation("Device {deviceId} is configured for manual authorization", deviceId);
			capabilities.Add("DeviceCapabilitiesKeys.ManualAuthorization");
		}

		return capabilities;
	}

    readonly ILogger<DeviceService> _logger;
    readonly IDeviceQueries _deviceQueries;
}
