using Ixdalin.Sybefen.Services.Models.Configurations;

namespace Ixdalin.Sybefen.Services.Configurations
{
    /// <summary>
    /// Provides method for querying threat levels.
    /// </summary>
    public interface IThreatLevelService : IEntityService<ThreatLevel, ThreatLevelDomainQuery>
    {
    }
}
