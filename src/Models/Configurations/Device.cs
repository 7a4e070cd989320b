using System;
using System.Collections.Generic;

namespace Ixdalin.Sybefen.Services.Models.Configurations
{
    /// <summary>
    /// A configured device. A device needs a device type id and may have a parent device.
    /// </summary>
    public class Device : AccessEntity
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Device"/> class.
        /// </summary>
        public Device() {}

        /// <summary>
        /// Initializes a new instance of the <see cref="Device"/> class.
        /// </summary>
        public Device(string id, string deviceTypeId, string name, string description, string parentDeviceId, IEnumerable<string> capabilities,
            IEnumerable<string> tags, IDictionary<string, string> properties)
            : base(id, name, description, tags, properties)
        {
            // Both null and an empty string are rejected here, yet the exception thrown is
            // ArgumentNullException in either case.
            if (string.IsNullOrEmpty(deviceTypeId))
            {
                throw new ArgumentNullException(nameof(deviceTypeId));
            }

            DeviceTypeId = deviceTypeId;
            ParentDeviceId = parentDeviceId;
            // A null capability list becomes an empty list, so Capabilities is never null after
            // this constructor runs.
            Capabilities = capabilities ?? new List<string>(0);
        }


        /// <summary>
        /// Gets or sets the parent id.
        /// </summary>
        public string ParentDeviceId { get; set; }

        /// <summary>
        /// Gets the parent area id.
        /// </summary>
        public string ParentAreaId { get; }

        /// <summary>
        /// Gets or sets the device type id.
        /// </summary>
        public string DeviceTypeId { get; set; }

        /// <summary>
        /// Gets or sets the capabilities.
        /// </summary>
        public IEnumerable<string> Capabilities { get; set; }
    }
}
