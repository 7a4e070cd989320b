using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Ixdalin.Sybefen.Services.Models.Commands
{
    /// <summary>
    /// Defines the command request
    /// </summary>
    public class CommandContext
    {
        /// <summary>
        /// Gets or sets the command id.
        /// </summary>
        /// <value>
        /// The ID.
        /// </value>
        [Required]
        public string Id { get; set; }

        /// <summary>
        /// Gets or sets the parameters.
        /// </summary>
        /// <value>
        /// The parameters.
        /// </value>
        public IDictionary<string, string> Parameters { get; set; }
    }
}
