using System.Collections.Generic;

namespace Ixdalin.Sybefen.Queries.Models
{
    /// <summary>
    /// One page of records. NextCursor is the id of the first record of the next page, or null
    /// on the last page.
    /// </summary>
    public class PagedQueryResult<T>
    {
        public IReadOnlyList<T> Records { get; set; } = new List<T>();

        public string NextCursor { get; set; }
    }
}
