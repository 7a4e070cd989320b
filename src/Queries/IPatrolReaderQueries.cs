namespace Ixdalin.Sybefen.Queries
{
    /// <summary>
    /// Reads patrol readers from the store. The service layer only registers it.
    /// </summary>
    public interface IPatrolReaderQueries
    {
    }
}
