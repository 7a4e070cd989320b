using Ixdalin.Sybefen.Services.Models.Configurations;

namespace Ixdalin.Sybefen.Services.Configurations
{
    /// <summary>
    /// Provides method for querying areas.
    /// </summary>
    public interface IAreaService : IDomainPagedEntityService<Area, AreaDomainQuery, AreaDomainQueryResponse>
    {
    }
}
