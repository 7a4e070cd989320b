/*
 * State type model that holds the value types a state can take, built on the shared categorized
 * type model.
 */
using System.Collections.Generic;

namespace Ixdalin.Sybefen.Services.Models.States
{
    public class StateType : AccessTypeEntity
    {
        public StateType()
        {
        }

        public StateType(string id, string name, string description, IEnumerable<string> tags, IDictionary<string,string> properties,
            IEnumerable<string> categories, IEnumerable<StateValueType> stateValueTypes) :
            base(id, name, description, tags, properties, categories)
        {
            // A null list becomes an empty one, so StateValueTypes is non-null after this
            // constructor; the parameterless constructor leaves it null.
            StateValueTypes = stateValueTypes ?? new List<StateValueType>();
        }

        /// <summary>
        /// List of state value types of this state
        /// </summary>
        public IEnumerable<StateValueType> StateValueTypes { get; set; }
    }
}
