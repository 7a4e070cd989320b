using System.Collections.Generic;

namespace Ixdalin.Sybefen.Core.Constants
{
    /// <summary>
    /// Which devices and device types are offered for third-party integration.
    /// </summary>
    public static class IntegrationConstants
    {
        /// <summary>
        /// The device families whose devices and device types are tagged for integration.
        /// </summary>
        public static readonly IReadOnlyCollection<string> AllowedDeviceFamilies = new[] { "DMS", "MAC", "LAC", "READER", "DOOR", "DIP", "DOP" };

        /// <summary>
        /// Device types never tagged for integration: the standby controller of a redundant pair.
        /// </summary>
        public static readonly IReadOnlyCollection<string> BlacklistedDeviceTypes = new[] { "REDUNDANT_MAC" };

        /// <summary>
        /// Two-character prefixes of the device types whose groups hold arming zones.
        /// </summary>
        public static readonly IReadOnlyCollection<string> DeviceGroupsWithZones = new[] { "10", "14" };
    }
}
