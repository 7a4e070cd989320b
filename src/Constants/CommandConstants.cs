/*
 * Builds a fixed catalog of command types, grouped into read-only lists by the kind of target they
 * act on, and merges those lists into one on request. Every entry is made by CreateCommandType. It
 * pairs an id with a name and description read from Properties.Resources, stores the required
 * permission as text in a property dictionary, and turns missing tags or categories into empty
 * arrays. The group lists are static properties built once, when the class is first used.
 * GetAllCommandTypes then reads those built lists rather than calling CreateCommandType again. No
 * state changes after initialization, and no call order is required.
 */
namespace Ixdalin.Sybefen.Services.Constants
{
    using System.Collections.Generic;
    using Ixdalin.Sybefen.Services.Models.Commands;

    /// <summary>
    /// The property initializers below run once, in textual order, during type initialization. Each
    /// one calls only CreateCommandType, which reads no other field, so their order does not
    /// matter. The name and description texts are captured as strings at that moment, so a later
    /// change of resource culture does not reach entries already built. If any resource lookup
    /// throws here, type initialization fails and every later access to this class throws
    /// TypeInitializationException.
    /// </summary>
    public static class CommandConstants
    {
        /// <summary>
        /// Twenty-four entries, all needing System except the two access-sequence-monitoring ones,
        /// which need Controller and carry the Integration tag. Those two reuse the Reader resource
        /// texts, so they show the same name and description as EnableAccessSequenceMonitoring and
        /// DisableAccessSequenceMonitoring in ReaderCommandTypes and differ from them only by id.
        /// The fifteen numbered threat-level entries each have their own name resource but share
        /// the description of the unnumbered MacActivateThreatLevel. Adding a sixteenth needs both
        /// a new id and a matching name resource.
        /// </summary>
        public static IReadOnlyList<CommandType> MacCommandTypes { get; } = new List<CommandType>()
        {
            CreateCommandType(
                "MacColdStart",
                Properties.Resources.CT_MAC_ColdStart,
                Properties.Resources.CTDsc_MAC_ColdStart,
                CommandPermission.System),
            CreateCommandType(
                "MacWarmStart",
                Properties.Resources.CT_MAC_WarmStart,
                Properties.Resources.CTDsc_MAC_WarmStart,
                CommandPermission.System),
            CreateCommandType(
                "MacSynchronize",
                Properties.Resources.CT_MAC_Synchronize,
                Properties.Resources.CTDsc_MAC_Synchronize,
                CommandPermission.System),
            CreateCommandType(
                "MacSwitch",
                Properties.Resources.CT_MAC_Switch,
                Properties.Resources.CTDsc_MAC_Switch,
                CommandPermission.System),
            CreateCommandType(
                "GetMacState",
                Properties.Resources.CT_MAC_GetMacState,
                Properties.Resources.CTDsc_MAC_GetMacState,
                CommandPermission.System),
            CreateCommandType(
                "MacEnableAccessSequenceMonitoring",
                Properties.Resources.CT_Reader_EnableAccessSequenceMonitoring,
                Properties.Resources.CTDsc_Reader_EnableAccessSequenceMonitoring,
                CommandPermission.Controller,
                tags: new[] { "Integration" }),
            CreateCommandType(
                "MacDisableAccessSequenceMonitoring",
                Properties.Resources.CT_Reader_DisableAccessSequenceMonitoring,
                Properties.Resources.CTDsc_Reader_DisableAccessSequenceMonitoring,
                CommandPermission.Controller,
                tags: new[] { "Integration" }),
            CreateCommandType(
                "MacActivateThreatLevel",
                Properties.Resources.CT_MAC_ActivateThreatLevel,
                Properties.Resources.CTDsc_MAC_ActivateThreatLevel,
                CommandPermission.System),
            CreateCommandType(
                "MacActivateThreatLevel-01",
                Properties.Resources.CT_MAC_ActivateThreatLevel01,
                Properties.Resources.CTDsc_MAC_ActivateThreatLevel,
                CommandPermission.System),
            CreateCommandType(
                "MacActivateThreatLevel-02",
                Properties.Resources.CT_MAC_ActivateThreatLevel02,
                Properties.Resources.CTDsc_MAC_ActivateThreatLevel,
                CommandPermission.System),
            CreateCommandType(
                "MacActivateThreatLevel-03",
                Properties.Resources.CT_MAC_ActivateThreatLevel03,
                Properties.Resources.CTDsc_MAC_ActivateThreatLevel,
                CommandPermission.System),
            CreateCommandType(
                "MacActivateThreatLevel-04",
                Properties.Resources.CT_MAC_ActivateThreatLevel04,
                Properties.Resources.CTDsc_MAC_ActivateThreatLevel,
                CommandPermission.System),
            CreateCommandType(
                "MacActivateThreatLevel-05",
                Properties.Resources.CT_MAC_ActivateThreatLevel05,
                Properties.Resources.CTDsc_MAC_ActivateThreatLevel,
                CommandPermission.System),
            CreateCommandType(
                "MacActivateThreatLevel-06",
                Properties.Resources.CT_MAC_ActivateThreatLevel06,
                Properties.Resources.CTDsc_MAC_ActivateThreatLevel,
                CommandPermission.System),
            CreateCommandType(
                "MacActivateThreatLevel-07",
                Properties.Resources.CT_MAC_ActivateThreatLevel07,
                Properties.Resources.CTDsc_MAC_ActivateThreatLevel,
                CommandPermission.System),
            CreateCommandType(
                "MacActivateThreatLevel-08",
                Properties.Resources.CT_MAC_ActivateThreatLevel08,
                Properties.Resources.CTDsc_MAC_ActivateThreatLevel,
                CommandPermission.System),
            CreateCommandType(
                "MacActivateThreatLevel-09",
                Properties.Resources.CT_MAC_ActivateThreatLevel09,
                Properties.Resources.CTDsc_MAC_ActivateThreatLevel,
                CommandPermission.System),
            CreateCommandType(
                "MacActivateThreatLevel-10",
                Properties.Resources.CT_MAC_ActivateThreatLevel10,
                Properties.Resources.CTDsc_MAC_ActivateThreatLevel,
                CommandPermission.System),
            CreateCommandType(
                "MacActivateThreatLevel-11",
                Properties.Resources.CT_MAC_ActivateThreatLevel11,
                Properties.Resources.CTDsc_MAC_ActivateThreatLevel,
                CommandPermission.System),
            CreateCommandType(
                "MacActivateThreatLevel-12",
                Properties.Resources.CT_MAC_ActivateThreatLevel12,
                Properties.Resources.CTDsc_MAC_ActivateThreatLevel,
                CommandPermission.System),
            CreateCommandType(
                "MacActivateThreatLevel-13",
                Properties.Resources.CT_MAC_ActivateThreatLevel13,
                Properties.Resources.CTDsc_MAC_ActivateThreatLevel,
                CommandPermission.System),
            CreateCommandType(
                "MacActivateThreatLevel-14",
                Properties.Resources.CT_MAC_ActivateThreatLevel14,
                Properties.Resources.CTDsc_MAC_ActivateThreatLevel,
                CommandPermission.System),
            CreateCommandType(
                "MacActivateThreatLevel-15",
                Properties.Resources.CT_MAC_ActivateThreatLevel15,
                Properties.Resources.CTDsc_MAC_ActivateThreatLevel,
                CommandPermission.System),
            CreateCommandType(
                "MacDeactivateThreatLevel",
                Properties.Resources.CT_MAC_DeactivateThreatLevel,
                Properties.Resources.CTDsc_MAC_DeactivateThreatLevel,
                CommandPermission.System),
        };

        /// <summary>
        /// A single entry needing System permission. It passes no tags or categories, so
        /// CreateCommandType gives it empty arrays for both.
        /// </summary>
        public static IReadOnlyList<CommandType> DeviceCommandTypes { get; } = new List<CommandType>()
        {
            CreateCommandType(
                "GetDeviceStatus",
                Properties.Resources.CT_Device_GetDeviceStatus,
                Properties.Resources.CTDsc_Device_GetDeviceStatus,
                CommandPermission.System),
        };

        /// <summary>
        /// The two restart entries need System, while SecureSendKey needs Controller, like
        /// OSDPSendKey in the reader list. None of the three passes tags or categories.
        /// </summary>
        public static IReadOnlyList<CommandType> AmcCommandTypes { get; } = new List<CommandType>()
        {
            CreateCommandType(
                "AmcColdStart",
                Properties.Resources.CT_AMC_ColdStart,
                Properties.Resources.CTDsc_AMC_ColdStart,
                CommandPermission.System),
            CreateCommandType(
                "AmcWarmStart",
                Properties.Resources.CT_AMC_WarmStart,
                Properties.Resources.CTDsc_AMC_WarmStart,
                CommandPermission.System),
            CreateCommandType(
                "SecureSendKey",
                Properties.Resources.CT_AMC_SecureSendKey,
                Properties.Resources.CTDsc_AMC_SecureSendKey,
                CommandPermission.Controller),
        };

        /// <summary>
        /// Empty list. GetAllCommandTypes still adds it, which adds nothing; entries put here later
        /// would land after the area entries in the combined list.
        /// </summary>
        public static IReadOnlyList<CommandType> DipCommandTypes { get; } = new List<CommandType>()
        {
        };

        /// <summary>
        /// Both entries need DipDop permission, and each carries its own category plus the
        /// Integration tag. The category values are plain string literals, dot included, not the
        /// values of constants. Any comparison against them must use exactly
        /// CommandCategories.SetDigitalOutput or CommandCategories.ClearDigitalOutput.
        /// </summary>
        public static IReadOnlyList<CommandType> DopCommandTypes { get; } = new List<CommandType>()
        {
            CreateCommandType(
                "SetDigitalOutput",
                Properties.Resources.CT_DipDop_SetDigitalOutput,
                Properties.Resources.CTDsc_DipDop_SetDigitalOutput,
                CommandPermission.DipDop,
                categories: new[] { "CommandCategories.SetDigitalOutput" },
                tags: new[] { "Integration" }),
            CreateCommandType(
                "ClearDigitalOutput",
                Properties.Resources.CT_DipDop_ClearDigitalOutput,
                Properties.Resources.CTDsc_DipDop_ClearDigitalOutput,
                CommandPermission.DipDop,
                categories: new[] { "CommandCategories.ClearDigitalOutput" },
                tags: new[] { "Integration" })
        };

        /// <summary>
        /// Twelve entries with mixed permissions: Reader for grant, block, unblock and restore;
        /// None for the two reply entries; Controller for the monitoring and OSDP key entries;
        /// SpecialDoor for manual mode. All but OSDPSendKey and ReaderRestoreConfiguration carry
        /// the Integration tag. Only the four grant and reply entries get a category. The grant
        /// categories are the same SingleAccess and SingleAccessExtended literals the door list
        /// uses, so filtering by category finds reader and door entries together.
        /// </summary>
        public static IReadOnlyList<CommandType> ReaderCommandTypes { get; } = new List<CommandType>()
        {
            CreateCommandType(
                "ReaderGrantAccessNormal",
                Properties.Resources.CT_Reader_GrantAccessNormal,
                Properties.Resources.CTDsc_Reader_GrantAccessNormal,
                CommandPermission.Reader,
                categories: new[] { "CommandCategories.SingleAccess" },
                tags: new[] { "Integration" }),
            CreateCommandType(
                "ReaderGrantAccessExtended",
                Properties.Resources.CT_Reader_GrantAccessExtended,
                Properties.Resources.CTDsc_Reader_GrantAccessExtended,
                CommandPermission.Reader,
                categories: new[] { "CommandCategories.SingleAccessExtended" },
                tags: new[] { "Integration" }),
            CreateCommandType(
                "ReaderReplyAccessGranted",
                Properties.Resources.CT_Reader_ReplyAccessGranted,
                Properties.Resources.CTDsc_Reader_ReplyAccessGranted,
                CommandPermission.None,
                categories: new[] { "CommandCategories.GrantAccess" },
                tags: new[] { "Integration" }),
            CreateCommandType(
                "ReaderReplyAccessDenied",
                Properties.Resources.CT_Reader_ReplyAccessDenied,
                Properties.Resources.CTDsc_Reader_ReplyAccessDenied,
                CommandPermission.None,
                categories: new[] { "CommandCategories.DenyAccess" },
                tags: new[] { "Integration" }),
            CreateCommandType(
                "EnableAccessSequenceMonitoring",
                Properties.Resources.CT_Reader_EnableAccessSequenceMonitoring,
                Properties.Resources.CTDsc_Reader_EnableAccessSequenceMonitoring,
                CommandPermission.Controller,
                tags: new[] { "Integration" }),
            CreateCommandType(
                "DisableAccessSequenceMonitoring",
                Properties.Resources.CT_Reader_DisableAccessSequenceMonitoring,
                Properties.Resources.CTDsc_Reader_DisableAccessSequenceMonitoring,
                CommandPermission.Controller,
                tags: new[] { "Integration" }),
            CreateCommandType(
                "EnableManualMode",
                Properties.Resources.CT_Reader_EnableManualMode,
                Properties.Resources.CTDsc_Reader_EnableManualMode,
                CommandPermission.SpecialDoor,
                tags: new[] { "Integration" }),
            CreateCommandType(
                "DisableManualMode",
                Properties.Resources.CT_Reader_DisableManualMode,
                Properties.Resources.CTDsc_Reader_DisableManualMode,
                CommandPermission.SpecialDoor,
                tags: new[] { "Integration" }),
            CreateCommandType(
                "ReaderBlock",
                Properties.Resources.CT_Reader_Block,
                Properties.Resources.CTDsc_Reader_Block,
                CommandPermission.Reader,
                tags: new[] { "Integration" }),
            CreateCommandType(
                "ReaderUnblock",
                Properties.Resources.CT_Reader_Unblock,
                Properties.Resources.CTDsc_Reader_Unblock,
                CommandPermission.Reader,
                tags: new[] { "Integration" }),
            CreateCommandType(
                "OSDPSendKey",
                Properties.Resources.CT_Reader_OSDPSendKey,
                Properties.Resources.CTDsc_Reader_OSDPSendKey,
                CommandPermission.Controller),
            CreateCommandType(
                "ReaderRestoreConfiguration",
                Properties.Resources.CT_Reader_RestoreConfiguration,
                Properties.Resources.CTDsc_Reader_RestoreConfiguration,
                CommandPermission.Reader),
        };

        /// <summary>
        /// Five whitelist and configuration entries, all needing System, with no tags or
        /// categories. Their name and description resources carry the CT_MAC_ and CTDsc_MAC_
        /// prefixes.
        /// </summary>
        public static IReadOnlyList<CommandType> SimonsVossReaderCommandTypes { get; } = new List<CommandType>()
        {
            CreateCommandType(
                "ActivateWhitelist",
                Properties.Resources.CT_MAC_ActivateWhitelist,
                Properties.Resources.CTDsc_MAC_ActivateWhitelist,
                CommandPermission.System),
            CreateCommandType(
                "DeactivateWhitelist",
                Properties.Resources.CT_MAC_DeactivateWhitelist,
                Properties.Resources.CTDsc_MAC_DeactivateWhitelist,
                CommandPermission.System),
            CreateCommandType(
                "DeleteWhitelist",
                Properties.Resources.CT_MAC_DeleteWhitelist,
                Properties.Resources.CTDsc_MAC_DeleteWhitelist,
                CommandPermission.System),
            CreateCommandType(
                "SynchronizeWhitelist",
                Properties.Resources.CT_MAC_SynchronizeWhitelist,
                Properties.Resources.CTDsc_MAC_SynchronizeWhitelist,
                CommandPermission.System),
            CreateCommandType(
                "ConfigureSimonsVossReader",
                Properties.Resources.CT_MAC_ConfigureSimonsVossReader,
                Properties.Resources.CTDsc_MAC_ConfigureSimonsVossReader,
                CommandPermission.System),
         };

        /// <summary>
        /// Eleven entries, all needing Door except the two manual-mode ones, which need
        /// SpecialDoor. The ids ending in DoorExtended use resources whose names end in just
        /// Extended, so renaming should follow the resource names rather than the ids.
        /// EnableManualModeDoor and DisableManualModeDoor reuse the reader manual-mode texts, so
        /// they display like the reader entries, but unlike them they fall into the ChangeDoorMode
        /// category. DoorRestoreConfiguration is the only entry here with neither tags nor
        /// categories.
        /// </summary>
        public static IReadOnlyList<CommandType> DoorCommandTypes { get; } = new List<CommandType>()
        {
            CreateCommandType(
                "DoorGrantAccessInboundNormal",
                Properties.Resources.CT_Door_GrantAccessInboundNormal,
                Properties.Resources.CTDsc_Door_GrantAccessInboundNormal,
                CommandPermission.Door,
                categories: new[] { "CommandCategories.SingleAccess" },
                tags: new[] { "Integration" }),
            CreateCommandType(
                "DoorGrantAccessInboundDoorExtended",
                Properties.Resources.CT_Door_GrantAccessInboundExtended,
                Properties.Resources.CTDsc_Door_GrantAccessInboundExtended,
                CommandPermission.Door,
                categories: new[] { "CommandCategories.SingleAccessExtended" },
                tags: new[] { "Integration" }),
            CreateCommandType(
                "DoorGrantAccessOutboundNormal",
                Properties.Resources.CT_Door_GrantAccessOutboundNormal,
                Properties.Resources.CTDsc_Door_GrantAccessOutboundNormal,
                CommandPermission.Door,
                categories: new[] { "CommandCategories.SingleAccess" },
                tags: new[] { "Integration" }),
            CreateCommandType(
                "DoorGrantAccessOutboundDoorExtended",
                Properties.Resources.CT_Door_GrantAccessOutboundExtended,
                Properties.Resources.CTDsc_Door_GrantAccessOutboundExtended,
                CommandPermission.Door,
                categories: new[] { "CommandCategories.SingleAccessExtended" },
                tags: new[] { "Integration" }),
            CreateCommandType(
                "EnablePermanentOpen",
                Properties.Resources.CT_Door_EnablePermanentOpen,
                Properties.Resources.CTDsc_Door_EnablePermanentOpen,
                CommandPermission.Door,
                categories: new[] { "CommandCategories.ChangeDoorMode" },
                tags: new[] { "Integration" }),
            CreateCommandType(
                "DisablePermanentOpen",
                Properties.Resources.CT_Door_DisablePermanentOpen,
                Properties.Resources.CTDsc_Door_DisablePermanentOpen,
                CommandPermission.Door,
                categories: new[] { "CommandCategories.ChangeDoorMode" },
                tags: new[] { "Integration" }),
            CreateCommandType(
                "DoorBlock",
                Properties.Resources.CT_Door_Block,
                Properties.Resources.CTDsc_Door_Block,
                CommandPermission.Door,
                categories: new[] { "CommandCategories.ChangeDoorMode" },
                tags: new[] { "Integration" }),
            CreateCommandType(
                "DoorUnblock",
                Properties.Resources.CT_Door_Unblock,
                Properties.Resources.CTDsc_Door_Unblock,
                CommandPermission.Door,
                categories: new[] { "CommandCategories.ChangeDoorMode" },
                tags: new[] { "Integration" }),
            CreateCommandType(
                "DoorRestoreConfiguration",
                Properties.Resources.CT_Door_RestoreConfiguration,
                Properties.Resources.CTDsc_Door_RestoreConfiguration,
                CommandPermission.Door),
            CreateCommandType(
                "EnableManualModeDoor",
                Properties.Resources.CT_Reader_EnableManualMode,
                Properties.Resources.CTDsc_Reader_EnableManualMode,
                CommandPermission.SpecialDoor,
                categories: new[] { "CommandCategories.ChangeDoorMode" },
                tags: new[] { "Integration" }),
            CreateCommandType(
                "DisableManualModeDoor",
                Properties.Resources.CT_Reader_DisableManualMode,
                Properties.Resources.CTDsc_Reader_DisableManualMode,
                CommandPermission.SpecialDoor,
                categories: new[] { "CommandCategories.ChangeDoorMode" },
                tags: new[] { "Integration" }),
        };

        /// <summary>
        /// Empty list, added in GetAllCommandTypes just before SimonsVossReaderCommandTypes, so it
        /// currently adds nothing there.
        /// </summary>
        public static IReadOnlyList<CommandType> SimonsVossDoorCommandTypes { get; } = new List<CommandType>()
        {
        };

        /// <summary>
        /// Four person-area and counter entries, all needing System, with no tags or categories.
        /// </summary>
        public static IReadOnlyList<CommandType> AreaCommandTypes { get; } = new List<CommandType>()
        {
            CreateCommandType(
                "SetPersonArea",
                Properties.Resources.CT_Area_SetPersonArea,
                Properties.Resources.CTDsc_Area_SetPersonArea,
                CommandPermission.System),
            CreateCommandType(
                "SetAllPersonsArea",
                Properties.Resources.CT_Area_SetAllPersonsArea,
                Properties.Resources.CTDsc_Area_SetAllPersonsArea,
                CommandPermission.System),
            CreateCommandType(
                "GetAreaCounter",
                Properties.Resources.CT_Area_GetAreaCounter,
                Properties.Resources.CTDsc_Area_GetAreaCounter,
                CommandPermission.System),
            CreateCommandType(
                "GetPersonArea",
                Properties.Resources.CT_Area_GetPersonArea,
                Properties.Resources.CTDsc_Area_GetPersonArea,
                CommandPermission.System),
        };

        /// <summary>
        /// Concatenates the group lists into a new list on every call, so each caller gets a
        /// separate list object while the static groups are left as they are. Order follows the
        /// AddRange calls, not the order in which the properties are declared. With the current
        /// group sizes of 24, 1, 3, 12, 11, 4, 0, 2, 0 and 5, the result holds 62 entries.
        /// </summary>
        public static IReadOnlyList<CommandType> GetAllCommandTypes()
        {
            // Created fresh on each call; nothing is cached between calls.
            var allCommandTypes = new List<CommandType>();

            // Mac entries come first, at indices 0 to 23 with the current list.
            allCommandTypes.AddRange(MacCommandTypes);
            // The single device entry sits at index 24, and the three AMC entries that follow take
            // 25 to 27.
            allCommandTypes.AddRange(DeviceCommandTypes);
            allCommandTypes.AddRange(AmcCommandTypes);
            // Reader entries start at index 28 (24 + 1 + 3) and run to 39.
            allCommandTypes.AddRange(ReaderCommandTypes);
            // Door entries follow at 40 to 50, then area entries at 51 to 54.
            allCommandTypes.AddRange(DoorCommandTypes);
            allCommandTypes.AddRange(AreaCommandTypes);
            // The digital input group comes after the area group, although it is declared earlier;
            // being empty, it leaves the digital output entries at indices 55 and 56.
            allCommandTypes.AddRange(DipCommandTypes);
            allCommandTypes.AddRange(DopCommandTypes);
            allCommandTypes.AddRange(SimonsVossDoorCommandTypes);
            // Added last, so the five whitelist and configuration entries occupy indices 57 to 61.
            allCommandTypes.AddRange(SimonsVossReaderCommandTypes);

            // Each of the ten group properties is added exactly once, so no entry repeats. A new
            // group property appears in the result only if it gets its own AddRange line above.
            return allCommandTypes;
        }

        /// <summary>
        /// Builds one entry. The optional categories and tags default to null and are replaced by
        /// new empty arrays, so the CommandType constructor never receives null for them from here.
        /// The constructor takes tags before the property dictionary and categories last, an order
        /// that differs from this method's parameters, so check positions when adding arguments.
        /// </summary>
        private static CommandType CreateCommandType(
            string id,
            string name,
            string description,
            CommandPermission requiredPermission,
            IEnumerable<string> categories = null,
            IEnumerable<string> tags = null)
        {
            // Each entry gets its own dictionary holding one pair. The key is the literal text
            // CommandTypePropertiesKeys.RequiredPermissionName, dot included. The value is the
            // ToString form of the permission, which for an enum member is its name, such as
            // System. Code reading this property must compare against these exact strings.
            var commandTypeProperties = new Dictionary<string, string>
            {
                { "CommandTypePropertiesKeys.RequiredPermissionName", requiredPermission.ToString() },
            };

            // No argument is checked before construction, so a duplicate or empty id passes
            // straight into the catalog. New ids must be kept distinct from the ones in every
            // group, since GetAllCommandTypes would otherwise hold two entries with the same id.
            return new CommandType(
                id,
                name,
                description,
                tags ?? new string[0],
                commandTypeProperties,
                categories ?? new string[0]);
        }
    }
}
