// Stand-in for the request contracts of the message-broker contracts package: only the members that
// SybefenProfile reads.
using System.Collections.Generic;
using Ixdalin.MessageBroker.Contracts.Enums;
using Ixdalin.MessageBroker.Contracts.Payloads;

namespace Ixdalin.MessageBroker.Contracts.RequestResponse
{
    /// <summary>
    /// Paging of a request: a page size that may be missing and an opaque cursor.
    /// </summary>
    public class PagingRequest
    {
        public int? Limit { get; set; }

        public string? Cursor { get; set; }
    }
}

namespace Ixdalin.MessageBroker.Contracts.RequestResponse.Areas
{
    public interface IAreasRequest
    {
        PagingRequest? PagingRequest { get; }
        string AreaId { get; }
        string AreaTypeId { get; }
        UserContext? UserContext { get; }
    }
}

namespace Ixdalin.MessageBroker.Contracts.RequestResponse.CommandTypes
{
    public interface ICommandTypesRequest
    {
        PagingRequest? PagingRequest { get; }
        string Id { get; }
        string Name { get; }
        string Category { get; }
        string Tag { get; }
    }
}

namespace Ixdalin.MessageBroker.Contracts.RequestResponse.Cards
{
    public interface IOssSoCardsRequest
    {
        string CodeData { get; }
        CardType CardType { get; }
    }
}

namespace Ixdalin.MessageBroker.Contracts.RequestResponse.Credentials
{
    public interface ICredentialRequest
    {
        PagingRequest? PagingRequest { get; }
        string CredentialId { get; }
        string CredentialHolderId { get; }
        string CredentialNo { get; }
        UserContext? UserContext { get; }
    }
}

namespace Ixdalin.MessageBroker.Contracts.RequestResponse.CredentialHolders
{
    public interface ICredentialHolderRequest
    {
        PagingRequest? PagingRequest { get; }
        string CredentialHolderId { get; }
        string FirstName { get; }
        string LastName { get; }
        string CompanyName { get; }
        UserContext? UserContext { get; }
    }
}

namespace Ixdalin.MessageBroker.Contracts.RequestResponse.DeviceTypes
{
    public interface IDeviceTypesRequest
    {
        PagingRequest? PagingRequest { get; }
        string DeviceTypeId { get; }
        string DeviceFamily { get; }
        string Tag { get; }
        UserContext? UserContext { get; }
    }
}

namespace Ixdalin.MessageBroker.Contracts.RequestResponse.EventTypes
{
    public interface IEventTypesRequest
    {
        PagingRequest? PagingRequest { get; }
        string EventTypeId { get; }
        string Name { get; }
        string Category { get; }
        string Tag { get; }
        UserContext? UserContext { get; }
    }
}

namespace Ixdalin.MessageBroker.Contracts.RequestResponse.Devices
{
    public interface IDevicesRequest
    {
        PagingRequest? PagingRequest { get; }
        string DeviceId { get; }
        string DeviceName { get; }
        string DeviceTypeId { get; }
        bool? OnlyIntegration { get; }
        UserContext? UserContext { get; }
    }

    public interface IDevicesRedundantMacRequest
    {
        UserContext? UserContext { get; }
    }
}

namespace Ixdalin.MessageBroker.Contracts.RequestResponse.ThreatLevels
{
    public interface IThreatLevelsRequest
    {
        string Id { get; }
        bool? IsActive { get; }
        UserContext? UserContext { get; }
    }
}

namespace Ixdalin.MessageBroker.Contracts.RequestResponse.Commands
{
    /// <summary>
    /// A command for a device, sent over the bus to the service that carries it out.
    /// </summary>
    public interface ICommandExecutionRequest
    {
        string DomainId { get; }
        string DeviceId { get; }
        string CommandTypeId { get; }
        System.DateTimeOffset IssuedAt { get; }
        System.DateTimeOffset ExpireAfter { get; }
        IDictionary<string, string> Parameters { get; }
        UserContext UserContext { get; }
    }

    /// <summary>
    /// The answer to an <see cref="ICommandExecutionRequest"/>.
    /// </summary>
    public interface ICommandExecutionResponse
    {
        bool Success { get; }
        int ErrorCode { get; }
        string? ErrorMessage { get; }
        IDictionary<string, string>? Payload { get; }
    }
}
