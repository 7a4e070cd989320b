using Ixdalin.Sybefen.Services.Models.Configurations;

namespace Ixdalin.Sybefen.Services.Configurations
{
    /// <summary>
    /// Provides method for querying OSS-SO cards.
    /// </summary>
    public interface IOssSoCardService : IDomainPagedEntityService<OssSoCard, OssSoCardDomainQuery, OssSoCardDomainQueryResponse>
    {
    }
}
