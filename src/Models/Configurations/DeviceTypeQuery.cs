namespace Ixdalin.Sybefen.Services.Models.Configurations
{
    /// <summary>
    /// Device type ID query structure
    /// </summary>
    public class DeviceTypeQuery : PagedQuery
    {
        /// <summary>
        /// Gets or sets the device family
        /// </summary>
        /// <value>
        /// The device family
        /// </value>
        public string DeviceFamily { get; set; }

        /// <summary>
        /// Gets or sets the tag
        /// </summary>
        /// <value>
        /// The tag
        /// </value>
        public string Tag { get; set; }
    }
}
