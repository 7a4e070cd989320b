namespace Ixdalin.Sybefen.Services.Models.Commands
{
    /// <summary>
    /// Provides a paged response related to the asked query.
    /// </summary>
    /// <seealso cref="Ixdalin.Sybefen.Services.Models.Commands.CommandTypeDomainQuery" />
    public class CommandTypeDomainQueryResponse : DomainPagedResponse<CommandType>
    {
    }
}
