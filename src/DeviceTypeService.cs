/*
 * Builds the device type catalogue: each backend device type gets event, state and command id
 * lists chosen by its family, plus an optional "Integration" tag. QueryAsync then filters that
 * list in memory and pages it. Every call loads all device types and all visible event types
 * again, with no caching between calls. When the query tag is "Integration", the event, state and
 * command lists of each type are also reduced to items tagged "Integration". Paging uses the type
 * id as a descending, inclusive keyset cursor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Ixdalin.Sybefen.Core.Constants;
using Ixdalin.Sybefen.Queries;
using Ixdalin.Sybefen.Queries.Models;
using Ixdalin.Sybefen.Queries.Utils;
using Ixdalin.Sybefen.Services.Constants;
using Ixdalin.Sybefen.Services.Events;
using Ixdalin.Sybefen.Services.Models.Commands;
using Ixdalin.Sybefen.Services.Models.Configurations;
using Ixdalin.Sybefen.Services.Models.Events;
using Ixdalin.Sybefen.Services.Models.States;

namespace Ixdalin.Sybefen.Services;

public class DeviceTypeService : Configurations.IDeviceTypeService
{

	public DeviceTypeService(
		IEventTypeQueries eventTypeQueries,
		IDeviceTypeQueries deviceTypeQueries,
		IEventTypeAdapter eventTypeAdapter)
	{
		_eventTypeQueries = eventTypeQueries ?? throw new ArgumentNullException(nameof(eventTypeQueries));
		_deviceTypeQueries = deviceTypeQueries ?? throw new ArgumentNullException(nameof(deviceTypeQueries));
		_eventTypeAdapter = eventTypeAdapter ?? throw new ArgumentNullException(nameof(eventTypeAdapter));
	}

	public async Task<DeviceTypeDomainQueryResponse> QueryAsync(DeviceTypeDomainQuery query)
	{
		// Only an exact, case-sensitive tag of "Integration" switches on the per-type filtering of
		// events, states and commands. Any other tag only filters on the type's own tags below.
		var deviceTypes = (await GetAllDeviceTypesAsync(query.Tag?.Equals("Integration") ?? false)).AsQueryable();
		if (!string.IsNullOrEmpty(query.DeviceTypeId))
		{
			deviceTypes = deviceTypes.Where(e => e.Id.Equals(query.DeviceTypeId));
		}
		if (!string.IsNullOrEmpty(query.DeviceFamily))
		{
			deviceTypes = deviceTypes.Where(e => e.DeviceFamily.Equals(query.DeviceFamily, StringComparison.InvariantCultureIgnoreCase));
		}
		if (!string.IsNullOrEmpty(query.Tag))
		{
			deviceTypes = deviceTypes.Where(e => e.Tags.Contains(query.Tag));
		}
		if (!string.IsNullOrEmpty(query.Cursor))
		{
			// The cursor is inclusive because it holds the id of the first item not yet returned.
			// For example, ids E, D, C, B, A with limit 2 give E and D with next cursor C. A call
			// with cursor C then gives C and B with next cursor A.
			deviceTypes = deviceTypes.Where(e => string.CompareOrdinal(e.Id, query.Cursor) <= 0);
		}
		deviceTypes = deviceTypes.OrderByDescending(e => e.Id);
		// One extra item is taken only to learn whether another page exists; it is left out of the
		// results and its id becomes the next cursor.
		var taken = deviceTypes.Take(query.Limit + 1).ToList();
		var results = taken.Take(query.Limit).ToList();
		var nextCursor = taken.Count > query.Limit ? taken[query.Limit].Id : null;
		return new DeviceTypeDomainQueryResponse { Results = results, NextCursor = nextCursor };
	}

	async Task<IEnumerable<DeviceType>> GetAllDeviceTypesAsync(bool isIntegrationQuery)
	{
		// Device types are fetched with an empty query. Event types are fetched without paging, so
		// the full visible set is returned.
		var sybefenDeviceTypes = await _deviceTypeQueries.QueryAsync(new SybefenDeviceTypeQuery());
		var eventTypes = await _eventTypeQueries.QueryAsync(new SybefenEventTypeQuery { IsVisible = true, DisablePaging = true });
		// Event types are transformed once and the same list is shared by every device type in the
		// known families.
		var events = eventTypes.Records.Select(e => _eventTypeAdapter.Transform(e)).ToList();
		return GetDeviceTypes(sybefenDeviceTypes, events, isIntegrationQuery);
	}

	static IEnumerable<DeviceType> GetDeviceTypes(
		IEnumerable<SybefenDeviceType> sybefenDeviceTypes,
		IList<EventType> events,
		bool isIntegrationQuery)
	{
		var deviceTypes = new List<DeviceType>();
		foreach (var sybefenDeviceType in sybefenDeviceTypes)
		{
			// Each known family gets every visible event type. Any family not listed falls to the
			// default case and gets no events, states or commands.
			IEnumerable<EventType> eventTypes = events;
			IEnumerable<StateType> stateTypes = Enumerable.Empty<StateType>();
			IEnumerable<CommandType> commandTypes = Enumerable.Empty<CommandType>();
			switch (sybefenDeviceType.Family)
			{
				case "DMS":
					stateTypes = StateConstants.DmsStateTypes;
					commandTypes = Enumerable.Empty<CommandType>();
					break;
				case "MAC":
					stateTypes = StateConstants.MacStateTypes;
					commandTypes = CommandConstants.MacCommandTypes;
					break;
				case "LAC":
					stateTypes = StateConstants.AmcStateTypes;
					// The shared device command set is appended for LAC, READER and DOOR types but
					// not for MAC, DIP or DOP types.
					commandTypes = CommandConstants.AmcCommandTypes.Concat(CommandConstants.DeviceCommandTypes);
					break;
				case "ENTRANCE":
					stateTypes = Enumerable.Empty<StateType>();
					commandTypes = Enumerable.Empty<CommandType>();
					break;
				case "READER":
					stateTypes = StateConstants.ReaderStateTypes;
					commandTypes = CommandConstants.ReaderCommandTypes.Concat(CommandConstants.DeviceCommandTypes);
                    // Only the exact type SVSIRDR gets the extra reader command set, in addition
                    // to the reader and device commands.
                    if (sybefenDeviceType.Type.Equals("SVSIRDR"))
                    {
                        commandTypes = commandTypes.Concat(CommandConstants.SimonsVossReaderCommandTypes);
                    }
					break;
				case "DOOR":
					stateTypes = StateConstants.DoorStateTypes;
					commandTypes = CommandConstants.DoorCommandTypes.Concat(CommandConstants.DeviceCommandTypes);
                    // Only the exact type SVSIDOOR gets the extra door command set.
                    if (sybefenDeviceType.Type.Equals("SVSIDOOR"))
                    {
                        commandTypes = commandTypes.Concat(CommandConstants.SimonsVossDoorCommandTypes);
                    }
					break;
				case "DIP":
					stateTypes = StateConstants.DipStateTypes;
					commandTypes = CommandConstants.DipCommandTypes;
					break;
				case "DOP":
					stateTypes = StateConstants.DopStateTypes;
					commandTypes = CommandConstants.DopCommandTypes;
					break;
				default:
					eventTypes = Enumerable.Empty<EventType>();
					break;
			}

			var tags = IsIntegrationDeviceType(sybefenDeviceType) ? new[] { "Integration" } : Enumerable.Empty<string>();
			if (isIntegrationQuery)
			{
				// This filter runs after the family choice, so a type keeps only the tagged items
				// from its own family's sets.
				eventTypes = eventTypes.Where(x => x.Tags.Contains("Integration"));
				stateTypes = stateTypes.Where(x => x.Tags.Contains("Integration"));
				commandTypes = commandTypes.Where(x => x.Tags.Contains("Integration"));
			}

			var deviceType = CreateDeviceType(sybefenDeviceType, eventTypes, stateTypes, commandTypes, tags);
			deviceTypes.Add(deviceType);
		}
		return deviceTypes;
	}

	/// <summary>
	/// Uses the same allowed-family and blacklisted-type rule that DeviceService applies to
	/// individual devices.
	/// </summary>
	static bool IsIntegrationDeviceType(SybefenDeviceType deviceType)
	{
		if (!IntegrationConstants.AllowedDeviceFamilies.Contains(deviceType.Family))
		{
			return false;
		}

		if (IntegrationConstants.BlacklistedDeviceTypes.Contains(deviceType.Type))
		{
			return false;
		}

		return true;
	}

	static DeviceType CreateDeviceType(
		SybefenDeviceType sybefenDeviceType,
		IEnumerable<EventType> eventTypes,
		IEnumerable<StateType> stateTypes,
		IEnumerable<CommandType> commandTypes,
		IEnumerable<string> tags)
	{
		// The lists are materialised here, so the deferred Where and Concat chains built above run
		// only once for each type.
		var eventTypeIds = eventTypes.Select(e => e.Id).ToList();
		var stateTypeIds = stateTypes.Select(e => e.Id).ToList();
		var commandTypeIds = commandTypes.Select(e => e.Id).ToList();
		var properties = sybefenDeviceType.GetProperties();
		// The mapped family name is both stored in the properties under "DeviceFamily" and passed
		// as the type's family, which QueryAsync matches case-insensitively.
		var deviceFamily = sybefenDeviceType.Family.ToAccessDeviceFamily();
		properties.Add("DeviceFamily", deviceFamily);
		// Every type's tags start with "DeviceType", followed by "Integration" when
		// IsIntegrationDeviceType holds.
		return new DeviceType(
			sybefenDeviceType.Type, sybefenDeviceType.DisplayText, sybefenDeviceType.Description,
			new[] { "DeviceType" }.Concat(tags), properties,
			Enumerable.Empty<string>(), deviceFamily,
			eventTypeIds, stateTypeIds, commandTypeIds);
	}

	readonly IEventTypeQueries _eventTypeQueries;
	readonly IDeviceTypeQueries _deviceTypeQueries;
	readonly IEventTypeAdapter _eventTypeAdapter;
}
