using System.Collections.Generic;

namespace Ixdalin.Sybefen.Services.Models.Commands
{
    /// <summary>
    /// Describes a command type.
    /// </summary>
    public class CommandType : AccessTypeEntity
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CommandType"/> class.
        /// </summary>
        public CommandType() {}

        /// <summary>
        /// Initializes a new instance of the <see cref="CommandType"/> class.
        /// </summary>
        public CommandType(string id, string name, string description, IEnumerable<string> tags, IDictionary<string, string> properties,
            IEnumerable<string> categories)
            : base(id, name, description, tags, properties, categories)
        {
        }
    }
}
