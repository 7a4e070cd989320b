using System.Text.Json.Serialization;

namespace Ixdalin.Sybefen.Services.Models.Configurations
{
    /// <summary>
    /// Defines the possible types of area that is used for different purposes.
    /// </summary>
    [JsonConverter(typeof(JsonStringEnumConverter))]
    public enum AreaType
    {
        /// <summary>
        /// Represents default type of area.
        /// </summary>
        Default = 0,
        /// <summary>
        /// The area is marked as muster point.
        /// </summary>
        MusterPoint = 1,
        /// <summary>
        /// The area is marked as parking.
        /// </summary>
        Parking = 2,
        /// <summary>
        /// The area is marked as arming.
        /// </summary>
        Arming = 3
    }
}
