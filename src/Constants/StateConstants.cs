/*
 * Defines the fixed catalogue of state types that devices and areas can report, each a StateType
 * with an Id and a list of StateValueType entries naming its possible values. Each single type is
 * built once by a static auto-property initializer. Arrays at the end of the class then group
 * those types per device kind: DMS, MAC, AMC, reader, door, digital input and digital output.
 * Static initializers run in textual order on first use of the class, so each array must be
 * declared after the properties it lists. The arrays share the same StateType instances rather
 * than copies.
 */
using Ixdalin.Sybefen.Services.Models.States;

#pragma warning disable CA1810 // Initialize reference type static fields inline

namespace Ixdalin.Sybefen.Services.Constants;

/// <summary>
/// All members are get-only static properties whose values are built once, the first time the class
/// is used; every read returns that same object.
/// </summary>
internal static class StateConstants
{
    /// <summary>
    /// Holds a single value entry, COUNT, unlike the enumeration-style types below that list one
    /// entry per possible state.
    /// </summary>
    public static StateType AreaCounterStateType { get; } = new()
    {
        Id = "AREA_RANGE",
        Name = "Area Range",
        Description = "Evaluates the number of persons or cars in an area.",
        StateValueTypes =
        [
            new StateValueType
            {
                // Each StateTypeId repeats its parent's Id by hand, here AREA_RANGE. Nothing in
                // the code ties the two together, so renaming a parent Id means editing every
                // child entry to match.
                Id = "COUNT",
                StateTypeId = "AREA_RANGE",
                Name = "Area Counter",
                Description = "Counts and validates the number of persons or cars in an area",
            },
        ],
    };

    /// <summary>
    /// Has three values. The middle value Id is written NOTEMPTY with no underscore, so code
    /// matching on Id must use exactly that string.
    /// </summary>
    public static StateType AreaOccupancyStateType { get; } = new()
    {
        Id = "AREA",
        Name = "Area State",
        Description = "State describing the state of an area EMPTY, NOT_EMPTY, FULL",
        StateValueTypes =
        [
            new StateValueType
            {
                // Value entries sit in the list in the order written: index 0 is EMPTY, 1 is
                // NOTEMPTY and 2 is FULL, for any code that reads StateValueTypes by position.
                Id = "EMPTY",
                StateTypeId = "AREA",
                Name = "Area is empty",
                Description = "State describing an empty area without any persons or cars",
            },
            new StateValueType
            {
                Id = "NOTEMPTY",
                StateTypeId = "AREA",
                Name = "Area is not empty",
                Description = "State describing an area with persons or cars",
            },
            new StateValueType
            {
                Id = "FULL",
                StateTypeId = "AREA",
                Name = "Area is full",
                Description = "State describing an area with persons or cars maximum allowed",
            },
        ],
    };

    /// <summary>
    /// ARMED and DISARMED also occur as value Ids under READER_IDS, so a value Id is unique only
    /// together with its StateTypeId.
    /// </summary>
    public static StateType AreaArmingStateType { get; } = new()
    {
        Id = "AREA_IDS",
        Name = "Area IDS state",
        Description = "Area IDS state.",
        StateValueTypes =
        [
            new StateValueType
            {
                // Name and Description carry the same text here; only the pair of Id and
                // StateTypeId tells this entry apart from READER_IDS's ARMED.
                Id = "ARMED",
                StateTypeId = "AREA_IDS",
                Name = "Area is armed",
                Description = "Area is armed",
            },
            new StateValueType
            {
                Id = "DISARMED",
                StateTypeId = "AREA_IDS",
                Name = "Area is not armed",
                Description = "Area is not armed",
            },
        ],
    };

    /// <summary>
    /// The DMS, MAC, AMC and reader arrays below all include this one instance. Categories and Tags
    /// hold plain strings such as "StateTypeCategories.ConnectionState", so the compiler checks
    /// neither their spelling nor whether they name anything.
    /// </summary>
    internal static StateType ConnectionStateType { get; } = new()
    {
        Id = "CONNECTION",
        Name = "Device Connection State",
        Description = "State describing the device connection state: online or offline",
        Categories = ["StateTypeCategories.ConnectionState"],
        Tags = ["Integration"],
        StateValueTypes =
        [
            new StateValueType
            {
                // Each value carries its own category string, ConnectionOnline or
                // ConnectionOffline, separate from the parent's ConnectionState. Values can
                // therefore be grouped independently of their type.
                Id = "ONLINE",
                StateTypeId = "CONNECTION",
                Name = "Device online",
                Description = "Device is online",
                Categories = ["StateValueTypeCategories.ConnectionOnline"],
                Tags = ["Integration"],
            },
            new StateValueType
            {
                Id = "OFFLINE",
                StateTypeId = "CONNECTION",
                Name = "Device offline",
                Description = "Device is offline",
                Categories = ["StateValueTypeCategories.ConnectionOffline"],
                Tags = ["Integration"],
            }
        ],
    };

    /// <summary>
    /// Tamper and the four power and battery types that follow share one shape. Each has two
    /// values, OK and ALERT, and the Integration tag on both the type and its values. None sets
    /// Categories, so those keep whatever StateType gives by default.
    /// </summary>
    internal static StateType TamperStateType { get; } = new()
    {
        Id = "TAMPER",
        Name = "Device Tamper State",
        Description = "State describing the device tamper state: OK or ALERT",
        Tags = ["Integration"],
        StateValueTypes =
        [
            new StateValueType
            {
                // TAMPER, POWER_BAT, CMOS_BAT, POWER_DC, POWER_AC and LCK_BATTERY all reuse the
                // value Id OK. Looking up a value by Id alone across types would therefore be
                // ambiguous.
                Id = "OK",
                StateTypeId = "TAMPER",
                Name = "Tamper normal",
                Description = "Tamper contact is ok",
                Tags = ["Integration"],
            },
            new StateValueType
            {
                Id = "ALERT",
                StateTypeId = "TAMPER",
                Name = "Tamper alarm",
                Description = "Device was opened",
                Tags = ["Integration"],
            }
        ],
    };

    /// <summary>
    /// Appears in both the AMC and reader arrays as the same object, so any change made to it is
    /// seen through both.
    /// </summary>
    internal static StateType PowerBatteryStateType { get; } = new()
    {
        Id = "POWER_BAT",
        Name = "Power Battery State",
        Description = "State describing the power battery state: OK or ALERT",
        Tags = ["Integration"],
        StateValueTypes =
        [
            new StateValueType
            {
                Id = "OK",
                StateTypeId = "POWER_BAT",
                Name = "Battery OK",
                Description = "Battery is normal",
                Tags = ["Integration"],
            },
            new StateValueType
            {
                Id = "ALERT",
                StateTypeId = "POWER_BAT",
                Name = "Battery alert",
                Description = "Battery is in critical state",
                Tags = ["Integration"],
            }
        ],
    };

    /// <summary>
    /// Same two-value layout as POWER_BAT under its own Id CMOS_BAT, which keeps the pair
    /// (CMOS_BAT, OK) distinct from (POWER_BAT, OK).
    /// </summary>
    internal static StateType CmosBatteryStateType { get; } = new()
    {
        Id = "CMOS_BAT",
        Name = "CMOS Battery State",
        Description = "State describing the power battery state: OK or ALERT",
        Tags = ["Integration"],
        StateValueTypes =
        [
            new StateValueType
            {
                Id = "OK",
                StateTypeId = "CMOS_BAT",
                Name = "CMOS Battery OK",
                Description = "Battery is normal",
                Tags = ["Integration"],
            },
            new StateValueType
            {
                Id = "ALERT",
                StateTypeId = "CMOS_BAT",
                Name = "CMOS Battery alert",
                Description = "Battery is in critical state",
                Tags = ["Integration"],
            }
        ],
    };

    /// <summary>
    /// The AMC and reader arrays both include DC power, while AC power below appears only in the
    /// AMC array.
    /// </summary>
    internal static StateType DCPowerStateType { get; } = new()
    {
        Id = "POWER_DC",
        Name = "Power DC State",
        Description = "State describing the power DC state: OK or ALERT",
        Tags = ["Integration"],
        StateValueTypes =
        [
            new StateValueType
            {
                Id = "OK",
                StateTypeId = "POWER_DC",
                Name = "DC OK",
                Description = "DC is ok",
                Tags = ["Integration"],
            },
            new StateValueType
            {
                Id = "ALERT",
                StateTypeId = "POWER_DC",
                Name = "DC alert",
                Description = "DC power failed",
                Tags = ["Integration"],
            }
        ],
    };

    /// <summary>
    /// Only AmcStateTypes lists this type; ReaderStateTypes does not.
    /// </summary>
    internal static StateType ACPowerStateType { get; } = new()
    {
        Id = "POWER_AC",
        Name = "Power AC State",
        Description = "State describing the power AC state: OK or ALERT",
        Tags = ["Integration"],
        StateValueTypes =
        [
            new StateValueType
            {
                Id = "OK",
                StateTypeId = "POWER_AC",
                Name = "AC OK",
                Description = "AC is ok",
                Tags = ["Integration"],
            },
            new StateValueType
            {
                Id = "ALERT",
                StateTypeId = "POWER_AC",
                Name = "AC alert",
                Description = "AC power failed",
                Tags = ["Integration"],
            }
        ],
    };

    /// <summary>
    /// ASM's value Ids ON and OFF are also used by READER_OSDP_SENDKEY, so the parent Id is again
    /// needed to tell them apart. The MAC and reader arrays share this instance.
    /// </summary>
    internal static StateType AsmStateType { get; } = new()
    {
        Id = "ASM",
        Name = "Access Sequence Monitoring State",
        Description = "State describing the device ASM mode: OK or OFF",
        Tags = ["Integration"],
        StateValueTypes =
        [
            new StateValueType
            {
                Id = "ON",
                StateTypeId = "ASM",
                Name = "ASM active",
                Description = "ASM functionality is enabled",
                Tags = ["Integration"],
            },
            new StateValueType
            {
                Id = "OFF",
                StateTypeId = "ASM",
                Name = "ASM deactivated",
                Description = "ASM functionality is disabled",
                Tags = ["Integration"],
            }
        ],
    };

    /// <summary>
    /// DOOR and DOOR_BOLT both carry the DoorState category on the type, so filtering types by that
    /// category yields both. Their value categories differ: Open/Closed here, Locked/Unlocked on
    /// the bolt.
    /// </summary>
    internal static StateType DoorStateType { get; } = new()
    {
        Id = "DOOR",
        Name = "Door State",
        Description = "State describing the state of the door: OPEN or CLOSED",
        Categories = ["StateTypeCategories.DoorState"],
        Tags = ["Integration"],
        StateValueTypes =
        [
            new StateValueType
            {
                Id = "OPEN",
                StateTypeId = "DOOR",
                Name = "Door is open",
                Description = "The door is open",
                Categories = ["StateValueTypeCategories.DoorStateOpen"],
                Tags = ["Integration"],
            },
            new StateValueType
            {
                Id = "CLOSED",
                StateTypeId = "DOOR",
                Name = "Door is closed",
                Description = "The door is closed",
                Categories = ["StateValueTypeCategories.DoorStateClosed"],
                Tags = ["Integration"],
            }
        ],
    };

    /// <summary>
    /// Kept as a separate type from DOOR so that the bolt's locked state and the door's open state
    /// can be reported independently.
    /// </summary>
    internal static StateType DoorBoltStateType { get; } = new()
    {
        Id = "DOOR_BOLT",
        Name = "Door Bolt State",
        Description = "State describing the state of the door bolt: locked or unlocked",
        Categories = ["StateTypeCategories.DoorState"],
        Tags = ["Integration"],
        StateValueTypes =
        [
            new StateValueType
            {
                Id = "LOCKED",
                StateTypeId = "DOOR_BOLT",
                Name = "Door is locked",
                Description = "The door bolt is locked",
                Categories = ["StateValueTypeCategories.DoorStateLocked"],
                Tags = ["Integration"],
            },
            new StateValueType
            {
                Id = "UNLOCKED",
                StateTypeId = "DOOR_BOLT",
                Name = "Door is unlocked",
                Description = "The door bolt is unlocked",
                Categories = ["StateValueTypeCategories.DoorStateUnlocked"],
                Tags = ["Integration"],
            }
        ],
    };

    /// <summary>
    /// The reader and door arrays share this instance, so changing its values alters both device
    /// kinds at once. NORMAL is also a value Id under LCK_MODE.
    /// </summary>
    internal static StateType DeviceModeStateType { get; } = new()
    {
        Id = "DEVICE_MODE",
        Name = "Device Mode State (for readers and doors)",
        Description = "State describing the state of the device operation mode: OPEN, BLOCKED, NORMAL",
        Categories = ["StateTypeCategories.DoorMode"],
        Tags = ["Integration"],
        StateValueTypes =
        [
            new StateValueType
            {
                // Values are NORMAL, BLOCK, MANUAL and PERM_OPEN. By their descriptions, MANUAL
                // and PERM_OPEN both run without access control and differ only in that PERM_OPEN
                // still reports device state.
                Id = "NORMAL",
                StateTypeId = "DEVICE_MODE",
                Name = "Device is in normal mode",
                Description = "Access control is enabled for the device.",
                Categories = ["StateValueTypeCategories.DoorModeNormal"],
                Tags = ["Integration"],
            },
            new StateValueType
            {
                Id = "BLOCK",
                StateTypeId = "DEVICE_MODE",
                Name = "Device is blocked",
                Description = "The device is blocked and no access possible.",
                Categories = ["StateValueTypeCategories.DoorModeBlocked"],
                Tags = ["Integration"],
            },
            new StateValueType
            {
                Id = "MANUAL",
                StateTypeId = "DEVICE_MODE",
                Name = "Device is in manual operation mode",
                Description = "The device works without Access Control and device state is not reported, but access operations can be performed.",
                Categories = ["StateValueTypeCategories.DoorModeManual"],
                Tags = ["Integration"],
            },
            new StateValueType
            {
                Id = "PERM_OPEN",
                StateTypeId = "DEVICE_MODE",
                Name = "Device is in permanent open mode",
                Description = "The device works without Access Control but device state is reported.",
                Categories = ["StateValueTypeCategories.DoorModePermanentOpen"],
                Tags = ["Integration"],
            }
        ],
    };

    /// <summary>
    /// The two values MASTER and SLAVE describe the roles in a twin pair. Unlike most device types
    /// here, this type sets no Tags or Categories.
    /// </summary>
    internal static StateType MacModeStateType { get; } = new()
    {
        Id = "MAC_MODE",
        Name = "Twin MAC operation mode state",
        Description = "State describing the MAC operation modes: MASTER, SLAVE",
        StateValueTypes =
        [
            new StateValueType
            {
                Id = "MASTER",
                StateTypeId = "MAC_MODE",
                Name = "MAC is master",
                Description = "The MAC is the primary orchestrating access controller.",
            },
            new StateValueType
            {
                Id = "SLAVE",
                StateTypeId = "MAC_MODE",
                Name = "MAC is slave",
                Description = "The MAC is the secondary orchestrating access controller (stand-by).",
            }
        ]
    };

    /// <summary>
    /// Uses the same value Ids as AREA_IDS but is a separate instance with its own Id. It also
    /// carries the Integration tag, which AREA_IDS does not set.
    /// </summary>
    internal static StateType ReaderArmingStateType { get; } = new()
    {
        Id = "READER_IDS",
        Name = "Reader Reports IDS State",
        Description = "State describing the IDS state: ARMED or DISARMED",
        Tags = ["Integration"],
        StateValueTypes =
        [
            new StateValueType
            {
                Id = "ARMED",
                StateTypeId = "READER_IDS",
                Name = "IDS armed",
                Description = "IDS is armed",
                Tags = ["Integration"],
            },
            new StateValueType
            {
                Id = "DISARMED",
                StateTypeId = "READER_IDS",
                Name = "IDS disarmed",
                Description = "IDS is disarmed",
                Tags = ["Integration"],
            },
        ],
    };

    /// <summary>
    /// Sets Categories and Tags to empty collections explicitly instead of leaving them at the
    /// default, as the LAC TLS type and its values also do.
    /// </summary>
    public static StateType OSDPReaderSendKeyStateType { get; } = new()
    {
        Id = "READER_OSDP_SENDKEY",
        Name = "OSDP_READER_SENDKEY",
        Description = "OSDP Reader key required state: ON, OFF",
        Categories = [],
        Tags = [],
        StateValueTypes =
        [
            new StateValueType
            {
                // ON marks that the reader key must be updated, and OFF that it must not.
                Id = "ON",
                StateTypeId = "READER_OSDP_SENDKEY",
                Name = "OSDP Reader key required",
                Description = "OSDP Reader key must be updated.",
                Categories = [],
                Tags = [],
            },
            new StateValueType
            {
                Id = "OFF",
                StateTypeId = "READER_OSDP_SENDKEY",
                Name = "OSDP Reader key not required",
                Description = "OSDP Reader key must not be updated.",
                Categories = [],
                Tags = [],
            },
        ],
    };

    /// <summary>
    /// DIP and DOP mirror each other: one type category each and no Tags. Their value Ids are
    /// prefixed with the type name, as in DIP_SET and DOP_NOT_SET, so they never collide.
    /// </summary>
    public static StateType DipStateType { get; } = new()
    {
        Id = "DIP",
        Name = "DIP State",
        Description = "State describing the DIP state: SET or NOT SET",
        Categories = ["StateTypeCategories.DigitalInputState"],
        StateValueTypes =
        [
            new StateValueType
            {
                Id = "DIP_SET",
                StateTypeId = "DIP",
                Name = "DIP is set",
                Description = "The DIP is set",
                Categories = ["StateValueTypeCategories.DigitalInputSet"],
            },
            new StateValueType
            {
                Id = "DIP_NOT_SET",
                StateTypeId = "DIP",
                Name = "DIP is not set",
                Description = "The DIP is not set",
                Categories = ["StateValueTypeCategories.DigitalInputNotSet"],
            },
        ],
    };

    /// <summary>
    /// Paired with LAC_SIGNAL in DopStateTypes, just as DIP is paired with it in DipStateTypes.
    /// </summary>
    public static StateType DopStateType { get; } = new()
    {
        Id = "DOP",
        Name = "DOP State",
        Description = "State describing the DOP state: SET or NOT SET",
        Categories = ["StateTypeCategories.DigitalOutputState"],
        StateValueTypes =
        [
            new StateValueType
            {
                Id = "DOP_SET",
                StateTypeId = "DOP",
                Name = "DOP is set",
                Description = "The DOP is set",
                Categories = ["StateValueTypeCategories.DigitalOutputSet"],
            },
            new StateValueType
            {
                Id = "DOP_NOT_SET",
                StateTypeId = "DOP",
                Name = "DOP is not set",
                Description = "The DOP is not set",
                Categories = ["StateValueTypeCategories.DigitalOutputNotSet"],
            },
        ],
    };

    /// <summary>
    /// The DIP, DOP and AMC arrays all include this one shared instance.
    /// </summary>
    public static StateType LacSignalStateType { get; } = new()
    {
        Id = "LAC_SIGNAL",
        Name = "State of signal",
        Description = "State describing the signal state: SET or NOT SET",
        Tags = ["Integration"],
        StateValueTypes =
        [
            new StateValueType
            {
                // Each value lists both an input and an output category, so it matches filters for
                // digital inputs and for digital outputs alike. This is what lets one type serve
                // both the DIP and DOP arrays.
                Id = "SIGNAL_SET",
                StateTypeId = "LAC_SIGNAL",
                Name = "Signal is set",
                Description = "Signal is set",
                Tags = ["Integration"],
                Categories = ["StateValueTypeCategories.DigitalInputSet", "StateValueTypeCategories.DigitalOutputSet"],
            },
            new StateValueType
            {
                Id = "SIGNAL_NOT_SET",
                StateTypeId = "LAC_SIGNAL",
                Name = "Signal is not set",
                Description = "Signal is not set",
                Tags = ["Integration"],
                Categories = ["StateValueTypeCategories.DigitalInputNotSet", "StateValueTypeCategories.DigitalOutputNotSet"],
            },
        ],
    };

    /// <summary>
    /// A three-valued connection type separate from CONNECTION. Its value Ids CONNECTED,
    /// DISCONNECTED and FAULTED do not overlap with ONLINE and OFFLINE.
    /// </summary>
    public static StateType LacTlsConnectionStateType { get; } = new()
    {
        Id = "LAC_TLS_CONNECTION",
        Name = "LAC TLS Connection",
        Description = "State describing the LAC TLS connection state: CONNECTED, DISCONNECTED, FAULTED",
        Categories = [],
        Tags = [],
        StateValueTypes =
        [
            new StateValueType
            {
                // Categories and Tags stay empty on every value of this type, matching the empty
                // collections on the parent.
                Id = "CONNECTED",
                StateTypeId = "LAC_TLS_CONNECTION",
                Name = "Connected",
                Description = "TLS connection established",
                Categories = [],
                Tags = [],
            },
            new StateValueType
            {
                Id = "DISCONNECTED",
                StateTypeId = "LAC_TLS_CONNECTION",
                Name = "Disconnected",
                Description = "TLS connection down",
                Categories = [],
                Tags = [],
            },
            new StateValueType
            {
                Id = "FAULTED",
                StateTypeId = "LAC_TLS_CONNECTION",
                Name = "Failure",
                Description = "TLS connection failure",
                Categories = [],
                Tags = [],
            },
        ],
    };

    /// <summary>
    /// Five values in the order OK, LOW, ALARM, CRITICAL, UNKNOWN. By their descriptions, the
    /// middle three are rising levels of low charge. The AMC and reader arrays both include this
    /// type.
    /// </summary>
    internal static StateType OfflineLockBatteryStateType { get; } = new()
    {
        Id = "LCK_BATTERY",
        Name = "Battery State",
        Description = "State describing the battery state: OK, LOW, ALARM, CRITICAL, UNKNOWN",
        StateValueTypes =
        [
            new StateValueType
            {
                // This OK shares its Id with the tamper and power types' OK, so only the parent Id
                // LCK_BATTERY tells it apart.
                Id = "OK",
                StateTypeId = "LCK_BATTERY",
                Name = "Battery is ok",
                Description = "The battery is ok",
            },
            new StateValueType
            {
                Id = "LOW",
                StateTypeId = "LCK_BATTERY",
                Name = "Battery is low",
                Description = "Battery power state is low",
            },
            new StateValueType
            {
                Id = "ALARM",
                StateTypeId = "LCK_BATTERY",
                Name = "Battery is almost empty",
                Description = "Battery power state is very low",
            },
            new StateValueType
            {
                Id = "CRITICAL",
                StateTypeId = "LCK_BATTERY",
                Name = "Battery is empty soon",
                Description = "Battery power state is very very low",
            },
            new StateValueType
            {
                Id = "UNKNOWN",
                StateTypeId = "LCK_BATTERY",
                Name = "Battery state is not known",
                Description = "The battery power state is not known",
            }
        ]
    };

    /// <summary>
    /// Has two values, NORMAL and OPEN. NORMAL has the same value Id as DEVICE_MODE's NORMAL but
    /// belongs to a different type.
    /// </summary>
    internal static StateType OfflineLockModeStateType { get; } = new()
    {
        Id = "LCK_MODE",
        Name = "Offline Locking Device State",
        Description = "State describing the operation mode of the offline locking system state: NORMAL or OPEN",
        StateValueTypes =
        [
            new StateValueType
            {
                Id = "NORMAL",
                StateTypeId = "LCK_MODE",
                Name = "Access Control enabled",
                Description = "The device is using Access Controlled access.",
            },
            new StateValueType
            {
                Id = "OPEN",
                StateTypeId = "LCK_MODE",
                Name = "Access Control disabled",
                Description = "The device is providing access without Access Control.",
            }
        ]
    };

    /// <summary>
    /// Holds one value entry, LEVEL. The numeric range 0-15 named in the description is not spelled
    /// out as separate value entries.
    /// </summary>
    public static StateType MacThreatLevelStateType { get; } = new()
    {
        Id = "MAC_THREAT_LEVEL",
        Name = "MAC Threat Level",
        Description = "State describing the current Threat Level of the MAC (0-15)",
        StateValueTypes =
        [
            new StateValueType
            {
                Id = "LEVEL",
                StateTypeId = "MAC_THREAT_LEVEL",
                Name = "MAC Threat Level",
                Description = "State describing the current Threat Level of the MAC (0-15)",
            },
        ],
    };

    /// <summary>
    /// From here on, each array lists the types one device kind reports. These initializers read
    /// the properties above, which are already set only because they come earlier in the text.
    /// Moving an array above a property it uses would put null into the array. Each array property
    /// returns the same array instance every time, so replacing an element changes what every
    /// caller sees.
    /// </summary>
    internal static StateType[] DmsStateTypes { get; } =
    [
        ConnectionStateType
    ];

    /// <summary>
    /// MAC devices report connection, twin mode, ASM and threat level, in that order.
    /// </summary>
    internal static StateType[] MacStateTypes { get; } =
    [
        ConnectionStateType,
        MacModeStateType,
        AsmStateType,
        MacThreatLevelStateType
    ];

    /// <summary>
    /// Ten types. It includes AC power and both LAC types, which the reader array lacks.
    /// </summary>
    internal static StateType[] AmcStateTypes { get; } =
    [
        ConnectionStateType,
        TamperStateType,
        PowerBatteryStateType,
        CmosBatteryStateType,
        DCPowerStateType,
        ACPowerStateType,
        OfflineLockBatteryStateType,
        OfflineLockModeStateType,
        LacSignalStateType,
        LacTlsConnectionStateType
    ];

    /// <summary>
    /// Ten types. Unlike AMC, it adds ASM, device mode and reader arming, and it leaves out AC
    /// power and the LAC types.
    /// </summary>
    internal static StateType[] ReaderStateTypes { get; } =
    [
        ConnectionStateType,
        TamperStateType,
        PowerBatteryStateType,
        CmosBatteryStateType,
        DCPowerStateType,
        AsmStateType,
        DeviceModeStateType,
        ReaderArmingStateType,
        OfflineLockBatteryStateType,
        OfflineLockModeStateType
    ];

    /// <summary>
    /// Holds no CONNECTION entry. DeviceModeStateType here is the same instance as in the reader
    /// array.
    /// </summary>
    internal static StateType[] DoorStateTypes { get; } =
    [
        DoorStateType,
        DoorBoltStateType,
        DeviceModeStateType
    ];

    /// <summary>
    /// Pairs the input-specific DIP type with the shared LAC_SIGNAL type, whose values carry input
    /// categories too.
    /// </summary>
    internal static StateType[] DipStateTypes { get; } =
    [
        DipStateType,
        LacSignalStateType
    ];

    /// <summary>
    /// Pairs the output-specific DOP type with the same LAC_SIGNAL instance that DipStateTypes and
    /// AmcStateTypes also hold.
    /// </summary>
    internal static StateType[] DopStateTypes { get; } =
    [
        DopStateType,
        LacSignalStateType
    ];
}
