namespace Ixdalin.Sybefen.Queries
{
    /// <summary>
    /// Reads workstations from the store. The service layer only registers it.
    /// </summary>
    public interface IWorkstationQueries
    {
    }
}
