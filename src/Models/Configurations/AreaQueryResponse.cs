namespace Ixdalin.Sybefen.Services.Models.Configurations
{
    /// <summary>
    /// Provides a paged response related to the asked query.
    /// </summary>
    /// <seealso cref="Ixdalin.Sybefen.Services.Models.Configurations.AreaQuery" />
    public class AreaQueryResponse : PagedResponse<Area>
    {
    }
}
