using Ixdalin.Sybefen.Services.Models.Commands;

namespace Ixdalin.Sybefen.Services.Commands
{
    /// <summary>
    /// Provides method for querying command types.
    /// </summary>
    public interface ICommandTypeService : IDomainPagedEntityService<CommandType, CommandTypeDomainQuery, CommandTypeDomainQueryResponse>
    {
    }
}
