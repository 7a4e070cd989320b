using System.Collections.Generic;

namespace Ixdalin.Sybefen.Queries.Models
{
    /// <summary>
    /// A device of the store with its stored key/value properties.
    /// </summary>
    public class SybefenDevice
    {
        public string Id { get; set; }

        public string Type { get; set; }

        public string DisplayText { get; set; }

        public string? Description { get; set; }

        public string? ParentId { get; set; }

        public string? DeviceGroupId { get; set; }

        public string Family { get; set; }

        public string? DivisionId { get; set; }

        public Dictionary<string, string> Properties { get; set; } = new Dictionary<string, string>();

        /// <summary>
        /// Returns a new, writable copy of the stored properties.
        /// </summary>
        public IDictionary<string, string> GetProperties() => new Dictionary<string, string>(Properties);
    }
}
