namespace Ixdalin.Sybefen.Services.Models
{
    /// <summary>
    /// Paged form of DomainQuery. Limit defaults to 100 when the caller does not set it, and a null
    /// Cursor asks for the first page.
    /// </summary>
    public abstract class DomainPagedQuery : DomainQuery
    {
        /// <summary>
        /// cursor to provide for paging support
        /// If no parameter passed for cursor, all the available results (for the given limit) will be returned..
        /// </summary>
        public string Cursor { get; set; }

        /// <summary>
        /// number of rows per page..
        /// If no parameter provided the default limit supported is 100
        /// </summary>
        public int Limit { get; set; } = 100;
    }
}
