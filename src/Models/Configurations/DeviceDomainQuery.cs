namespace Ixdalin.Sybefen.Services.Models.Configurations
{
    /// <summary>
    /// Device query structure
    /// </summary>
    public class DeviceDomainQuery : DomainPagedQuery
    {
        /// <summary>
        /// Gets or sets the device identifier.
        /// </summary>
        public string DeviceId { get; set; }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the device type identifier.
        /// </summary>
        /// <value>
        /// The device type identifier.
        /// </value>
        public string DeviceTypeId { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [only integration].
        /// </summary>
        /// <value>
        /// <c>true</c> if [only integration]; otherwise, <c>false</c>.
        /// </value>        
        public bool? OnlyIntegration { get; set; }
    }
}
