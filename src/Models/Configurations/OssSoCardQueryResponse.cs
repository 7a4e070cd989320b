namespace Ixdalin.Sybefen.Services.Models.Configurations
{
    /// <summary>
    /// Paged response of the <see cref="Ixdalin.Sybefen.Services.Models.Configurations.OssSoCardQuery"/>
    /// </summary>
    /// <seealso cref="Ixdalin.Sybefen.Services.Models.Configurations.OssSoCardQuery" />
    public class OssSoCardQueryResponse : PagedResponse<OssSoCard>
    {
    }
}
