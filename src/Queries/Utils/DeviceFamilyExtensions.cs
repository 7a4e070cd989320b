namespace Ixdalin.Sybefen.Queries.Utils
{
    /// <summary>
    /// Turns the device families of the store into the keys of the access-control domain.
    /// </summary>
    public static class DeviceFamilyExtensions
    {
        /// <summary>
        /// Returns the key of a known family, such as "DeviceFamilies.Door" for DOOR, and any
        /// other family as given.
        /// </summary>
        public static string ToAccessDeviceFamily(this string family)
        {
            switch (family)
            {
                case "DMS": return "DeviceFamilies.Dms";
                case "MAC": return "DeviceFamilies.Mac";
                case "LAC": return "DeviceFamilies.Lac";
                case "ENTRANCE": return "DeviceFamilies.Entrance";
                case "READER": return "DeviceFamilies.Reader";
                case "DOOR": return "DeviceFamilies.Door";
                case "DIP": return "DeviceFamilies.Dip";
                case "DOP": return "DeviceFamilies.Dop";
                default: return family;
            }
        }
    }
}
