using System;
using System.Collections.Generic;
using System.Linq;

namespace Ixdalin.Sybefen.Services.Models
{
    /// <summary>
    /// Base for configured entities. Tags and Properties start as empty collections, so code built
    /// with the parameterless constructor can enumerate them without a null check.
    /// </summary>
    public abstract class AccessEntity
    {
        /// <summary>
        /// Tags are strings defined by OEM or Application when configuration is submitted.
        /// Tags can be static from device properties or be application or OEM defined.
        /// </summary>
        public IEnumerable<string> Tags { get; set; } = Enumerable.Empty<string>();

        /// <summary>
        /// Properties are key-value pairs defined by OEM or Application when configuration is submitted.
        /// Tags can be static from device properties or be application or OEM defined.
        /// </summary>
        public IDictionary<string,string> Properties { get; set; } = new Dictionary<string, string>();

        /// <summary>
        /// The parameterless constructor sets only the collection defaults; Id and Name stay null
        /// until assigned.
        /// </summary>
        protected AccessEntity(){}

        protected AccessEntity(string id, string name, string description, IEnumerable<string> tags, IDictionary<string,string> properties)
        {
            // Id and Name must be non-empty. An empty string is rejected the same way as null, and
            // both throw ArgumentNullException.
            if (string.IsNullOrEmpty(id))
            {
                throw new ArgumentNullException(nameof(id));
            }
            if (string.IsNullOrEmpty(name))
            {
                throw new ArgumentNullException(nameof(name));
            }

            Id = id;
            Name = name;
            Description = description;
            // A null tags or properties argument is replaced with an empty collection, so these
            // members are never null after this constructor.
            Tags = tags ?? new List<string>();
            Properties = properties ?? new Dictionary<string,string>();
        }

        /// <summary>
        /// Id of this instance, unique for a device
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// Name of this configuration instance
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Description of this configuration instance
        /// </summary>
        public string Description { get; set; }    
    }
}
