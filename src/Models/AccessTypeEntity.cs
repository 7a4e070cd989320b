/*
 * Adds a Categories list to the shared id, name, description, tags and properties model, after the
 * base constructor has checked id and name.
 */
using System.Collections.Generic;
using System.Linq;

namespace Ixdalin.Sybefen.Services.Models
{
    public abstract class AccessTypeEntity : AccessEntity
    {
        public IEnumerable<string> Categories { get; set; } = Enumerable.Empty<string>();

        protected AccessTypeEntity(){}

        protected AccessTypeEntity(string id, string name, string description, IEnumerable<string> tags, IDictionary<string,string> properties, IEnumerable<string> categories) :
            base(id, name, description, tags, properties)
        {
            // A null categories argument is stored as null, replacing the empty default from the
            // initializer.
            Categories = categories;
        }
    }
}
