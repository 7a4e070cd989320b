// Stand-in for the payloads of the message-broker contracts package: the constructors that
// SybefenProfile calls and the members it fills.
using System;
using System.Collections.Generic;
using Ixdalin.MessageBroker.Contracts.Enums;

namespace Ixdalin.MessageBroker.Contracts.Payloads
{
    /// <summary>
    /// The caller of a request: who and from where, with the divisions granted to it, keyed by
    /// division id.
    /// </summary>
    public class UserContext
    {
        public UserContext(string userId, string userOrigin, IDictionary<string, string>? claims, IDictionary<string, string>? additional)
        {
            UserId = userId;
            UserOrigin = userOrigin;
            Claims = claims;
            Additional = additional;
        }

        public string UserId { get; set; }

        public string UserOrigin { get; set; }

        public IDictionary<string, string>? Claims { get; set; }

        public IDictionary<string, string>? Additional { get; set; }

        public IDictionary<string, string>? GrantedDivisions { get; set; }
    }

    public class Area
    {
        public Area(string id, string domainId, string name, string description, string typeName, string parentId, string? externalId,
            IEnumerable<string> deviceIds, IEnumerable<string> categories, IEnumerable<string> tags, IDictionary<string, string> properties)
        {
            Id = id;
            DomainId = domainId;
            Name = name;
            Description = description;
            TypeName = typeName;
            ParentId = parentId;
            ExternalId = externalId;
            DeviceIds = deviceIds;
            Categories = categories;
            Tags = tags;
            Properties = properties;
        }

        public string Id { get; set; }
        public string DomainId { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string TypeName { get; set; }
        public string ParentId { get; set; }
        public string? ExternalId { get; set; }
        public IEnumerable<string> DeviceIds { get; set; }
        public IEnumerable<string> Categories { get; set; }
        public IEnumerable<string> Tags { get; set; }
        public IDictionary<string, string> Properties { get; set; }
    }

    public class CommandType
    {
        public CommandType(string id, string domainId, string name, string description, IEnumerable<string> tags,
            IDictionary<string, string> properties, IEnumerable<string> categories)
        {
            Id = id;
            DomainId = domainId;
            Name = name;
            Description = description;
            Tags = tags;
            Properties = properties;
            Categories = categories;
        }

        public string Id { get; set; }
        public string DomainId { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public IEnumerable<string> Tags { get; set; }
        public IDictionary<string, string> Properties { get; set; }
        public IEnumerable<string> Categories { get; set; }
    }

    public class Device
    {
        public Device(string id, string domainId, string name, string description, string deviceTypeId, string parentDeviceId,
            string? externalId, IEnumerable<string> capabilities, IEnumerable<string> tags, IDictionary<string, string> properties)
        {
            Id = id;
            DomainId = domainId;
            Name = name;
            Description = description;
            DeviceTypeId = deviceTypeId;
            ParentDeviceId = parentDeviceId;
            ExternalId = externalId;
            Capabilities = capabilities;
            Tags = tags;
            Properties = properties;
        }

        public string Id { get; set; }
        public string DomainId { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string DeviceTypeId { get; set; }
        public string ParentDeviceId { get; set; }
        public string? ExternalId { get; set; }
        public IEnumerable<string> Capabilities { get; set; }
        public IEnumerable<string> Tags { get; set; }
        public IDictionary<string, string> Properties { get; set; }
    }

    public class DeviceType
    {
        public DeviceType(string id, string domainId, string name, string description, string deviceFamily, IEnumerable<string> tags,
            IDictionary<string, string> properties, IEnumerable<string> categories, IEnumerable<string> eventTypeIds,
            IEnumerable<string> stateTypeIds, IEnumerable<string> commandTypeIds)
        {
            Id = id;
            DomainId = domainId;
            Name = name;
            Description = description;
            DeviceFamily = deviceFamily;
            Tags = tags;
            Properties = properties;
            Categories = categories;
            EventTypeIds = eventTypeIds;
            StateTypeIds = stateTypeIds;
            CommandTypeIds = commandTypeIds;
        }

        public string Id { get; set; }
        public string DomainId { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string DeviceFamily { get; set; }
        public IEnumerable<string> Tags { get; set; }
        public IDictionary<string, string> Properties { get; set; }
        public IEnumerable<string> Categories { get; set; }
        public IEnumerable<string> EventTypeIds { get; set; }
        public IEnumerable<string> StateTypeIds { get; set; }
        public IEnumerable<string> CommandTypeIds { get; set; }
    }

    public class EventType
    {
        public EventType(string id, string domainId, string name, string description, IEnumerable<string> tags,
            IDictionary<string, string> properties, IEnumerable<string> categories)
        {
            Id = id;
            DomainId = domainId;
            Name = name;
            Description = description;
            Tags = tags;
            Properties = properties;
            Categories = categories;
        }

        public string Id { get; set; }
        public string DomainId { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public IEnumerable<string> Tags { get; set; }
        public IDictionary<string, string> Properties { get; set; }
        public IEnumerable<string> Categories { get; set; }
    }

    public class OssSoCard
    {
        public OssSoCard(string codeData, int cardType, CardState cardState, string credentialHolderId, DateTime? validFrom,
            DateTime? validUntil, bool hasExtendedUnlockTime)
        {
            CodeData = codeData;
            CardType = cardType;
            CardState = cardState;
            CredentialHolderId = credentialHolderId;
            ValidFrom = validFrom;
            ValidUntil = validUntil;
            HasExtendedUnlockTime = hasExtendedUnlockTime;
        }

        public string CodeData { get; set; }
        public int CardType { get; set; }
        public CardState CardState { get; set; }
        public string CredentialHolderId { get; set; }
        public DateTime? ValidFrom { get; set; }
        public DateTime? ValidUntil { get; set; }
        public bool HasExtendedUnlockTime { get; set; }
    }

    public class CredentialHolder
    {
        public string Id { get; set; }
        public string LastName { get; set; }
        public string FirstName { get; set; }
        public IEnumerable<Credential> Credentials { get; set; }
        public IEnumerable<CredentialHolderPhoto> CredentialHolderPhotos { get; set; }
        public IDictionary<string, string> Properties { get; set; }
    }

    public class Credential
    {
        public string Id { get; set; }
        public string CredentialHolderId { get; set; }
        public IDictionary<string, string> Properties { get; set; }
    }

    public class CredentialHolderPhoto
    {
        public string Id { get; set; }
        public string CredentialHolderId { get; set; }
        public string ImageType { get; set; }
        public byte[] Image { get; set; }
    }

    public class ThreatLevel
    {
        public string Id { get; set; }
        public int Number { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public bool IsActive { get; set; }
    }
}
