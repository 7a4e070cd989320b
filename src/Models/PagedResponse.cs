using System.Collections.Generic;

namespace Ixdalin.Sybefen.Services.Models
{
    public class PagedResponse<T>
    {
        /// <summary>
        /// Starts empty rather than null. NextCursor is the value to pass as Cursor on the
        /// following query.
        /// </summary>
        public IReadOnlyList<T> Results { get; set; } = new List<T>();

        /// <summary>
        /// Cursor to fetch next set of results page
        /// </summary>
        public string NextCursor { get; set; }
    }
}
