namespace Ixdalin.Sybefen.Services.Models.Configurations
{
    /// <summary>
    /// Device type ID query structure
    /// </summary>
    public class DeviceTypeDomainQuery : DomainPagedQuery
    {
        /// <summary>
        /// Gets or sets the device type ID
        /// </summary>
        /// <value>
        /// The device type ID
        /// </value>
        public string DeviceTypeId { get; set; }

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
