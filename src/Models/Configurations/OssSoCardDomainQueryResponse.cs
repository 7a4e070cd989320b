namespace Ixdalin.Sybefen.Services.Models.Configurations
{
    /// <summary>
    /// Paged response of the <see cref="Ixdalin.Sybefen.Services.Models.Configurations.OssSoCardDomainQuery"/>
    /// </summary>
    /// <seealso cref="Ixdalin.Sybefen.Services.Models.Configurations.OssSoCardDomainQuery" />
    public class OssSoCardDomainQueryResponse : DomainPagedResponse<OssSoCard>
    {
    }
}
