/*
 * Tests ICommandService end to end over an in-memory MassTransit bus. Each test starts its own
 * host and sets an HTTP context whose client_id claim and remote address identify the caller. It
 * then calls ExecuteAsync and checks the CommandResult that comes back from the CommandExecutor
 * consumer. The accessor field is the same object registered in the host, so setting its
 * HttpContext before a call decides which caller the service sees. DisposeAsync needs StartAsync
 * to have run, because _host is assigned only there.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Security.Claims;
using System.Threading.Tasks;
using Ixdalin.MessageBroker.Contracts.RequestResponse.Commands;
using Ixdalin.Sybefen.Services.Commands;
using Ixdalin.Sybefen.Services.Models.Commands;
using MassTransit;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace Ixdalin.Sybefen.Services.Tests
{
    public sealed class CommandServiceTests : IAsyncLifetime
    {
        /// <summary>
        /// One accessor instance is registered as the host's singleton, so tests can swap
        /// HttpContext on it between calls without going through the container.
        /// </summary>
        private readonly HttpContextAccessor _httpContextAccessor = new HttpContextAccessor();
        private SybefenHost _host;

        public Task InitializeAsync() => Task.CompletedTask;

        public async Task DisposeAsync()
        {
            // The bus is stopped before the host's container is disposed.
            await _host.Get<IBusControl>().StopAsync();
            _host.Dispose();
        }

        /// <summary>
        /// The host's part: MassTransit in memory with the command executor serving device D1, a
        /// request client, and an HTTP context accessor. MassTransit keeps the logging of the first
        /// bus of a test, so each test starts one host.
        /// </summary>
        private Task StartAsync(bool withExecutor = true, RequestTimeout timeout = default)
        {
            _host = new SybefenHost(services =>
            {
                services.AddSingleton<IHttpContextAccessor>(_httpContextAccessor);
                // The executor is registered with D1 as its device; the refused-command test
                // expects a request for D2 to come back as a 404 error.
                services.AddSingleton(new CommandExecutor.CommandExecutor("D1"));
                services.AddMassTransit(x =>
                {
                    // With withExecutor false no consumer answers ICommandExecutionRequest, which
                    // the timeout test relies on.
                    if (withExecutor)
                    {
                        x.AddConsumer<CommandExecutor.CommandExecutor>();
                    }
                    // The timeout test passes 300 ms here so that the missing reply turns into a
                    // failure quickly.
                    x.AddRequestClient<ICommandExecutionRequest>(timeout);
                    // ConfigureEndpoints creates receive endpoints for the registered consumers,
                    // so requests reach the executor by message type.
                    x.UsingInMemory((context, cfg) => cfg.ConfigureEndpoints(context));
                });
            });
            return _host.Get<IBusControl>().StartAsync();
        }

        private Task<CommandResult> ExecuteAsync(string commandTypeId, string deviceId, string clientId = "app-1", string remoteAddress = "127.0.0.1")
        {
            var context = new DefaultHttpContext();
            // A null clientId leaves the user without a client_id claim, and a null remoteAddress
            // leaves RemoteIpAddress null. The no-caller test uses each of these.
            if (clientId != null)
            {
                context.User = new ClaimsPrincipal(new ClaimsIdentity(new[] { new Claim("client_id", clientId) }));
            }
            context.Connection.RemoteIpAddress = remoteAddress == null ? null : IPAddress.Parse(remoteAddress);
            _httpContextAccessor.HttpContext = context;
            // Every call carries duration=5, which the first test expects to find in the payload
            // beside the fields the service adds.
            var parameters = new CommandContext { Parameters = new Dictionary<string, string> { ["duration"] = "5" } };
            return _host.Get<ICommandService>().ExecuteAsync(commandTypeId, deviceId, parameters);
        }

        [Fact]
        public async Task A_command_reaches_the_executor_with_the_device_caller_and_parameters()
        {
            await StartAsync();
            var result = await ExecuteAsync("ReaderGrantAccessNormal", "D1");

            Assert.True(result.Success);
            Assert.Null(result.Error);
            // The payload echoes what the executor received: device and command type, the duration
            // parameter, the caller's client_id and IP as UserId and UserOrigin, and a fixed
            // DomainId.
            Assert.Equal("D1", result.Payload["DeviceId"]);
            Assert.Equal("ReaderGrantAccessNormal", result.Payload["CommandTypeId"]);
            Assert.Equal("5", result.Payload["duration"]);
            Assert.Equal(("app-1", "127.0.0.1"), (result.Payload["UserId"], result.Payload["UserOrigin"]));
            Assert.Equal("SYBEFEN", result.Payload["DomainId"]);
        }

        [Fact]
        public async Task A_refused_command_carries_the_executors_error()
        {
            await StartAsync();
            var result = await ExecuteAsync("ReaderGrantAccessNormal", "D2");

            Assert.False(result.Success);
            // The executor's refusal is passed through as an error code and message in the result
            // instead of as an exception.
            Assert.Equal((404, "Device D2 is not known to the executor."), (result.Error.Code, result.Error.Message));
        }

        [Fact]
        public async Task Without_a_caller_nothing_is_sent()
        {
            await StartAsync();
            // Clearing HttpContext gives the first of three caller-less cases; the other two keep
            // a context but drop the claim or the address.
            _httpContextAccessor.HttpContext = null;
            var noContext = await _host.Get<ICommandService>().ExecuteAsync("ReaderGrantAccessNormal", "D1");

            // Each of the three cases is expected to end in the same 500 result.
            foreach (var result in new[] { noContext, await ExecuteAsync("ReaderGrantAccessNormal", "D1", clientId: null), await ExecuteAsync("ReaderGrantAccessNormal", "D1", remoteAddress: null) })
            {
                Assert.False(result.Success);
                Assert.Equal((500, "Failed to create command ."), (result.Error.Code, result.Error.Message));
            }
        }

        [Fact]
        public async Task An_empty_command_type_or_device_throws()
        {
            await StartAsync();
            // An empty command type and a null device id are both rejected by throwing
            // ArgumentNullException, not by returning a failed result.
            await Assert.ThrowsAsync<ArgumentNullException>(() => ExecuteAsync("", "D1"));
            await Assert.ThrowsAsync<ArgumentNullException>(() => ExecuteAsync("ReaderGrantAccessNormal", null));
        }

        [Fact]
        public async Task Without_an_executor_the_request_times_out_as_an_internal_error()
        {
            // No consumer answers, so after 300 ms the timeout is expected as a 500 internal error
            // result rather than an exception.
            await StartAsync(withExecutor: false, RequestTimeout.After(ms: 300));

            var result = await ExecuteAsync("ReaderGrantAccessNormal", "D1");

            Assert.False(result.Success);
            Assert.Equal((500, "Command execution failed due to internal server error."), (result.Error.Code, result.Error.Message));
        }
    }
}
