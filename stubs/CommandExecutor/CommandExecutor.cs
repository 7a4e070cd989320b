// Stand-in for the command executor, the service on the bus that carries a command to a device. No
// device is reached: it answers from the request, for the devices it was given.
using System.Collections.Generic;
using System.Threading.Tasks;
using Ixdalin.MessageBroker.Contracts.RequestResponse.Commands;
using MassTransit;

namespace Ixdalin.CommandExecutor
{
    /// <summary>
    /// Answers a command for one of its devices with success and a payload that echoes the
    /// request, and a command for any other device with error 404.
    /// </summary>
    public class CommandExecutor : IConsumer<ICommandExecutionRequest>
    {
        private readonly HashSet<string> _deviceIds;

        public CommandExecutor(params string[] deviceIds)
        {
            _deviceIds = new HashSet<string>(deviceIds);
        }

        public Task Consume(ConsumeContext<ICommandExecutionRequest> context)
        {
            var request = context.Message;
            if (!_deviceIds.Contains(request.DeviceId))
            {
                return context.RespondAsync<ICommandExecutionResponse>(new
                {
                    Success = false,
                    ErrorCode = 404,
                    ErrorMessage = $"Device {request.DeviceId} is not known to the executor."
                });
            }

            var payload = new Dictionary<string, string>(request.Parameters ?? new Dictionary<string, string>())
            {
                ["DomainId"] = request.DomainId,
                ["DeviceId"] = request.DeviceId,
                ["CommandTypeId"] = request.CommandTypeId,
                ["UserId"] = request.UserContext?.UserId,
                ["UserOrigin"] = request.UserContext?.UserOrigin
            };
            return context.RespondAsync<ICommandExecutionResponse>(new { Success = true, ErrorCode = 0, Payload = payload });
        }
    }
}
