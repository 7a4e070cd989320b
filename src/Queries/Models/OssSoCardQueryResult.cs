namespace Ixdalin.Sybefen.Queries.Models
{
    /// <summary>
    /// The card found for a query, or null when there is none.
    /// </summary>
    public class OssSoCardQueryResult
    {
        public SybefenOssSoCard Card { get; set; }
    }
}
