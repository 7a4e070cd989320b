using System.Collections.Generic;

namespace Ixdalin.Sybefen.Queries.Models
{
    /// <summary>
    /// An event type of the store. Number is the event number as text.
    /// </summary>
    public class SybefenEventType
    {
        public string Number { get; set; }

        public string Name { get; set; }

        public bool IsVisible { get; set; }

        public Dictionary<string, string> Properties { get; set; } = new Dictionary<string, string>();

        /// <summary>
        /// Returns a new, writable copy of the stored properties.
        /// </summary>
        public IDictionary<string, string> GetProperties() => new Dictionary<string, string>(Properties);
    }
}
