using System.Collections.Generic;

namespace Ixdalin.Sybefen.Services.Models
{
    /// <summary>
    /// Base class for query for domain services which extend from SybefenDomainService.
    /// </summary>
    public abstract class DomainQuery
    {
        /// <summary>
        /// divisionIds to list the Event Types in those divisions.
        /// This can be an empty list meaning all divisions or multiple divisionIds.
        /// </summary>
        public IReadOnlyList<string> DivisionIds { get; set; } = new string[] { };
    }
}
