using System.Collections.Generic;

namespace Ixdalin.Sybefen.Services.Models
{
    public class DomainPagedResponse<T>
    {

        /// <summary>
        /// Starts as an empty list, so a response with no matches has zero Results rather than
        /// null.
        /// </summary>
        public IReadOnlyList<T> Results { get; set; } = new List<T>();

        /// <summary>
        /// Cursor to fetch next set of results page
        /// </summary>
        public string NextCursor { get; set; }
    }
}
