using Ixdalin.Sybefen.Services.Constants;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Ixdalin.Sybefen.Services.Models.Configurations
{
    /// <summary>
    /// A configured area with its type, capacity limit and current count, plus the ids of the
    /// devices it holds.
    /// </summary>
    public class Area : AccessEntity
    {
        /// <summary>
        /// Holds the text "MaxNo", usable where the MaxNo member is referred to by a string key.
        /// </summary>
        public const string MaxNoString = "MaxNo";

        /// <summary>
        /// Gets or sets the parent id.
        /// </summary>
        public string ParentId { get; set; }

        /// <summary>
        /// Gets or sets the area type.
        /// </summary>
        /// <value>
        /// The type of the area.
        /// </value>
        [Required]
        public AreaType Type { get; set; }

        /// <summary>
        /// Gets or sets the name of the area type.
        /// </summary>
        /// <value>
        /// The name of the area type.
        /// </value>
        public string TypeName { get; set; }

        /// <summary>
        /// Gets or sets the maximum no.
        /// </summary>
        /// <value>
        /// The maximum no.
        /// </value>
        [Required]
        public int MaxNo { get; set; }



        /// <summary>
        /// Gets or sets the count.
        /// </summary>
        /// <value>
        /// The count.
        /// </value>
        [Required]
        public int Count { get; set; }


        /// <summary>
        /// Gets or sets the device ids.
        /// </summary>
        /// <value>
        /// The device ids.
        /// </value>
        public IEnumerable<string> DeviceIds { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="Area"/> class.
        /// </summary>
        public Area() {}

        /// <summary>
        /// Initializes a new instance of the <see cref="Area"/> class.
        /// </summary>
        public Area(string id, string name, string description, string parentId, AreaType areaType, string typeName, int maxNo, int count,
            IEnumerable<string> deviceIds, IEnumerable<string> tags, IDictionary<string, string> properties)
            : base(id, name, description, tags, properties)
        {
            // A null parent id is replaced by a fixed default parent id, so every area built
            // through this constructor has a parent.
            ParentId = parentId ?? "FF00000900000001";
            Type = areaType;
            TypeName = typeName;
            MaxNo = maxNo;
            Count = count;
            // A null device list becomes an empty list, so callers can enumerate DeviceIds without
            // a null check.
            DeviceIds = deviceIds ?? new List<string>(0);
        }
    }
}
