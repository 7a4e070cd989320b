using System.Collections.Generic;

namespace Ixdalin.Sybefen.Queries.Models
{
    /// <summary>
    /// A device type of the store with its family and stored key/value properties.
    /// </summary>
    public class SybefenDeviceType
    {
        public string Type { get; set; }

        public string DisplayText { get; set; }

        public string? Description { get; set; }

        public string Family { get; set; }

        public Dictionary<string, string> Properties { get; set; } = new Dictionary<string, string>();

        /// <summary>
        /// Returns a new, writable copy of the stored properties.
        /// </summary>
        public IDictionary<string, string> GetProperties() => new Dictionary<string, string>(Properties);
    }
}
