/*
 * Event type model with nullable annotations on its optional arguments; the constructor passes
 * everything to the base, which rejects an empty id or name.
 */
#nullable enable
using System.Collections.Generic;

namespace Ixdalin.Sybefen.Services.Models.Events
{
    public class EventType : AccessTypeEntity
    {
        public EventType(){}
        public EventType(string id, string name, string? description, IEnumerable<string>? tags, IDictionary<string,string>? properties,
            IEnumerable<string>? categories) 
            :base(id, name, description, tags, properties, categories)
        {
            
        }
    }
}
