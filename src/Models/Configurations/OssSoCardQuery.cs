namespace Ixdalin.Sybefen.Services.Models.Configurations
{
    /// <summary>
    /// OssSo card query structure
    /// </summary>
    public class OssSoCardQuery : PagedQuery
    {
    }
}
