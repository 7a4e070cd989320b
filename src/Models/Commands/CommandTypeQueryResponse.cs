namespace Ixdalin.Sybefen.Services.Models.Commands
{
    /// <summary>
    /// Provides a paged response related to the asked query.
    /// </summary>
    /// <seealso cref="Ixdalin.Sybefen.Services.Models.Commands.CommandTypeQuery" />
    public class CommandTypeQueryResponse : PagedResponse<CommandType>
    {
    }
}
