/*
 * Sends a device command as a MassTransit request and folds the reply, or the failure, into a
 * CommandResult. ExecuteAsync checks its arguments and then builds the request through
 * CreateCommand from the current HTTP caller's client_id claim and remote IP address. It then
 * awaits an ICommandExecutionResponse. Missing caller data gives a 500 result without sending
 * anything, and an exception during the request is logged and also returned as a 500 result, so
 * request failures reach callers as results rather than exceptions.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Ixdalin.Sybefen.Services.Commands;
using Ixdalin.Sybefen.Services.Models.Commands;
using MassTransit;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using IxdalinCommand = Ixdalin.MessageBroker.Contracts.RequestResponse.Commands;
using Error = Ixdalin.Sybefen.Services.Models.Error;

namespace Ixdalin.Sybefen.Services
{
    public class CommandService : ICommandService
    {
        private readonly ILogger<CommandService> _logger;
        private readonly IHttpContextAccessor _httpContextAccessor;
        private readonly IRequestClient<IxdalinCommand::ICommandExecutionRequest> _requestClient;

        public CommandService(ILogger<CommandService> logger,
            IHttpContextAccessor httpContextAccessor,
            IRequestClient<IxdalinCommand::ICommandExecutionRequest> requestClient)
        {
            _logger = logger ?? throw new ArgumentNullException(nameof(logger));
            _httpContextAccessor = httpContextAccessor ?? throw new ArgumentNullException(nameof(httpContextAccessor));
            _requestClient = requestClient ?? throw new ArgumentNullException(nameof(requestClient));
        }

        /// <summary>
        /// Overload without context; the request's parameters then default to an empty dictionary.
        /// </summary>
        public Task<CommandResult> ExecuteAsync(string commandTypeId, string deviceId)
        {
            return ExecuteAsync(commandTypeId, deviceId, null);
        }

        public async Task<CommandResult> ExecuteAsync(string commandTypeId, string deviceId, CommandContext context)
        {
            // An empty string is rejected just like null, and both raise ArgumentNullException.
            if (string.IsNullOrEmpty(commandTypeId))
            {
                throw new ArgumentNullException(nameof(commandTypeId));
            }
            if (string.IsNullOrEmpty(deviceId))
            {
                throw new ArgumentNullException(nameof(deviceId));
            }
            var command = CreateCommand(commandTypeId, deviceId, context);
            // Null means the caller could not be resolved; CreateCommand has already logged which
            // part was missing.
            if (command == null)
            {
                return InternalServerError("Failed to create command .");
            }

            try
            {
                // Any exception here, including one raised when no response arrives, is caught
                // below and reported with a fixed 500 reason. The exception detail goes only to
                // the log.
                var response = await _requestClient.GetResponse<IxdalinCommand::ICommandExecutionResponse>(command);
                return Ok(response.Message);
            }
            catch (Exception ex)
            {
                var reason = "Command execution failed due to internal server error.";
                _logger.LogWarning(ex, "Failed to execute command");
                return new CommandResult
                {
                    Success = false,
                    Error = new Error(500, reason)
                };
            }
        }
        private static CommandResult InternalServerError(string message)
        {
            return new CommandResult
            {
                Success = false,
                Error = new Error(500, message ?? "Command execution failed due to internal server error.")
            };
        }
        /// <summary>
        /// The responder's Success flag decides the outcome. On failure its ErrorCode is kept and a
        /// missing message gets a default text, and the payload is never null.
        /// </summary>
        private static CommandResult Ok(IxdalinCommand::ICommandExecutionResponse result)
        {
            return new CommandResult
            {
                Success = result.Success,
                Error = result.Success ? null : new Error(result.ErrorCode, result.ErrorMessage ?? "Command execution failed but no specific reason was provided."),
                Payload = result.Payload ?? new Dictionary<string, string>()
            };
        }

        /// <summary>
        /// Returns null instead of throwing. The caller must have a user identity, a non-empty
        /// client_id claim and a known remote IP address, checked in that order; the first missing
        /// one is logged.
        /// </summary>
        private IxdalinCommand::ICommandExecutionRequest CreateCommand(string commandTypeId, string deviceId, CommandContext context)
        {
            var httpContext = _httpContextAccessor.HttpContext;
            if (httpContext?.User?.Identity == null)
            {
                _logger.LogError("Cannot create command without a valid HTTP context.");
                return null;
            }
            var clientId = httpContext.User.FindFirst("client_id")?.Value;
            if (string.IsNullOrEmpty(clientId))
            {
                _logger.LogError("Failed to resolve client id in the current scope.");
                return null;
            }
            if (httpContext.Connection?.RemoteIpAddress == null)
            {
                _logger.LogError("Failed to resolve caller origin");
                return null;
            }
            var userOrigin = httpContext.Connection.RemoteIpAddress.ToString();

            // The command expires five minutes after issue, for example issued at 10:00 and
            // expiring at 10:05. The two times come from separate reads of DateTimeOffset.Now.
            // Claims and additional data in UserContext are sent as null.
            return new ExecuteAcsCommandAdapter
            {
                DeviceId = deviceId,
                CommandTypeId = commandTypeId,
                IssuedAt = DateTimeOffset.Now,
                ExpireAfter = DateTimeOffset.Now.AddMinutes(5),
                Parameters = context?.Parameters ?? new Dictionary<string, string>(),
                UserContext = new Ixdalin.MessageBroker.Contracts.Payloads.UserContext(clientId, userOrigin, null /*claims*/, null /*additional*/)
            };
        }

        /// <summary>
        /// Api wrapper of producer request
        /// </summary>
        private class ExecuteAcsCommandAdapter : IxdalinCommand::ICommandExecutionRequest
        {
            /// <summary>
            /// Read-only with a fixed value, so every request built here carries the same DomainId.
            /// </summary>
            public string DomainId { get; } = "SYBEFEN";

            public string DeviceId { get; set; }

            public string CommandTypeId { get; set; }

            public DateTimeOffset IssuedAt { get; set; }

            public DateTimeOffset ExpireAfter { get; set; }

            public IDictionary<string, string> Parameters { get; set; }

            public Ixdalin.MessageBroker.Contracts.Payloads.UserContext UserContext { get; set; }
        }
    }
}
