namespace Ixdalin.Sybefen.Core.Queries
{
    /// <summary>
    /// Provides the connection string of the store. The service layer only registers it.
    /// </summary>
    public interface IConnectionStringProvider
    {
    }
}
