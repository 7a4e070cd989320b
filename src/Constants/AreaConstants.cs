/*
 * Holds the parameter names for a source and a destination area, and a lookup from a door model
 * key to the area type and the localized type name that an area of that model gets.
 */
using Ixdalin.Sybefen.Services.Models.Configurations;
using Ixdalin.Sybefen.Services.Properties;
using System.Collections.Generic;

namespace Ixdalin.Sybefen.Services.Constants
{
    public static class AreaConstants
    {
        public const string AreaSrcParameter = "areasrc";
        public const string AreaDestParameter = "areadest";
        /// <summary>
        /// Keys use the default case-sensitive string comparer. Five keys give Arming and one gives
        /// MusterPoint. Reading an absent key through the indexer throws KeyNotFoundException, so
        /// use TryGetValue for keys that may not be listed.
        /// </summary>
        internal static readonly Dictionary<string, AreaInfo> AreaInfoPerDoorModel = new Dictionary<string, AreaInfo>
        {
            {"01r", new AreaInfo(AreaType.MusterPoint, Resources.TName_Area_MusterPoint)},
            {"10a", new AreaInfo(AreaType.Arming, Resources.TName_Area_ArmingZone)},
            {"10b", new AreaInfo(AreaType.Arming, Resources.TName_Area_ArmingZone)},
            {"10e", new AreaInfo(AreaType.Arming, Resources.TName_Area_ArmingZone)},
            {"14a", new AreaInfo(AreaType.Arming, Resources.TName_Area_ArmingZone)},
            {"14b", new AreaInfo(AreaType.Arming, Resources.TName_Area_ArmingZone)},
        };
    }
}
