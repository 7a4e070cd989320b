using System.Collections.Generic;

namespace Ixdalin.Sybefen.Services.Models.Configurations
{
    /// <summary>
    /// Describes a kind of device: its family and the ids of the event, state and command types it
    /// supports.
    /// </summary>
    public class DeviceType : AccessTypeEntity
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceType"/> class.
        /// </summary>
        public DeviceType() {}

        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceType"/> class.
        /// </summary>
        public DeviceType(string id, string name, string description, IEnumerable<string> tags, IDictionary<string, string> properties,
            IEnumerable<string> categories, string deviceFamily, IEnumerable<string> eventTypeIds, IEnumerable<string> stateTypeIds, IEnumerable<string> commandTypeIds)
            : base(id, name, description, tags, properties, categories)
        {
            DeviceFamily = deviceFamily;
            // Each null id list becomes an empty list. Consumers can then enumerate all three
            // collections without checking for null.
            EventTypeIds = eventTypeIds ?? new List<string>(0);
            StateTypeIds = stateTypeIds ?? new List<string>(0);
            CommandTypeIds = commandTypeIds ?? new List<string>(0);
        }

        /// <summary>
        /// Gets or sets the device family.
        /// </summary>
        public string DeviceFamily { get; set; }

        /// <summary>
        /// Gets or sets the event type ids.
        /// </summary>
        public IEnumerable<string> EventTypeIds { get; set; }

        /// <summary>
        /// Gets or sets the state type ids.
        /// </summary>
        public IEnumerable<string> StateTypeIds { get; set; }

        /// <summary>
        /// Gets or sets the command type ids.
        /// </summary>
        public IEnumerable<string> CommandTypeIds { get; set; }
    }
}
