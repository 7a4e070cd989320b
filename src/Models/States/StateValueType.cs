/*
 * One value of a state type, linked back to its StateType by id; construction requires a non-empty
 * id, name and stateTypeId.
 */
using System;
using System.Collections.Generic;

namespace Ixdalin.Sybefen.Services.Models.States
{
    public class StateValueType : AccessTypeEntity
    {
        public StateValueType()
        {
        }

        public StateValueType(string id, string name, string description, IEnumerable<string> tags, IDictionary<string,string> properties,
            IEnumerable<string> categories, string stateTypeId) :
            base(id, name, description, tags, properties, categories)
        {
            // Checked after the base constructor, so an empty id or name is reported first; an
            // empty string also throws ArgumentNullException.
            if (string.IsNullOrEmpty(stateTypeId))
            {
                throw new ArgumentNullException(nameof(stateTypeId));
            }
            StateTypeId = stateTypeId;
        }

        /// <summary>
        /// State Type Id for which this value type is describing.
        /// </summary>
        public string StateTypeId { get; set; }
    }
}
