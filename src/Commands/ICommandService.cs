using System.Threading.Tasks;
using Ixdalin.Sybefen.Services.Models.Commands;

namespace Ixdalin.Sybefen.Services.Commands
{
    /// <summary>
    /// Provides methods for querying information about different commands.
    /// </summary>
    public interface ICommandService
    {
        /// <summary>
        /// Executes a command for a specific device.
        /// </summary>
        /// <remarks>
        /// Use this method to execute particular command for a particular device.
        /// </remarks>
        /// <param name="commandTypeId">Type of command out of the list of supported commands</param>
        /// <param name="deviceId">Id of the device on which the command shall be executed</param>
        /// <returns>It returns information about the command result</returns>
        Task<CommandResult> ExecuteAsync(string commandTypeId, string deviceId);
        
        /// <summary>
        /// Executes a command for a specific device
        /// </summary>
        /// <remarks>
        /// Use this method to execute particular command for a particular device.
        /// </remarks>
        /// <param name="commandTypeId">Type of command out of the list of supported commands</param>
        /// <param name="deviceId">Id of the device on which the command shall be executed</param>
        /// <param name="context">Context that holds extra parameters required for command execution </param>
        /// <returns>It returns information about the command result</returns>
        Task<CommandResult> ExecuteAsync(string commandTypeId, string deviceId, CommandContext context);
    }
}
