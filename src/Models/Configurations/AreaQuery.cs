namespace Ixdalin.Sybefen.Services.Models.Configurations
{
    /// <summary>
    /// Area query structure
    /// </summary>
    public class AreaQuery : PagedQuery
    {
    }
}
