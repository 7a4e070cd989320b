using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Ixdalin.Sybefen.Services.Models.Commands
{
    /// <summary>
    /// Describes the result of an asked command.
    /// </summary>
    public class CommandResult
    {
        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="CommandResult"/> was successful.
        /// </summary>
        /// <value>
        ///   <c>true</c> if success; otherwise, <c>false</c>.
        /// </value>
        [Required]
        public bool Success { get; set; }

        /// <summary>
        /// Contains further information about an error.
        /// </summary>
        /// <value>
        /// The error. If none, it is <c>null</c>.
        /// </value>
        public Error Error { get; set; }

        /// <summary>
        /// Gets or sets the payload.
        /// </summary>
        /// <value>
        /// The payload.
        /// </value>
        public IDictionary<string, string> Payload { get; set; }
    }
}
