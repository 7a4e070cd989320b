namespace Ixdalin.Sybefen.Infrastructure
{
    /// <summary>
    /// Settings of the database that holds the access-control configuration.
    /// </summary>
    public class DatabaseOptions
    {
        /// <summary>
        /// Connection string of the database.
        /// </summary>
        public string ConnectionString { get; set; }
    }
}
