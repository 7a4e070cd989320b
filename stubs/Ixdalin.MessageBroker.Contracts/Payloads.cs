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

        public string UserId { get; }

        public string UserOrigin { get; }

        public IDictionary<string, string>? Claims { get; }

        public IDictionary<string, string>? Additional { get; }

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

        public string Id { get; }
        public string DomainId { get; }
        public string Name { get; }
        public string Description { get; }
        public string TypeName { get; }
        public string ParentId { get; }
        public string? ExternalId { get; }
        public IEnumerable<string> DeviceIds { get; }
        public IEnumerable<string> Categories { get; }
        public IEnumerable<string> Tags { get; }
        public IDictionary<string, string> Properties { get; }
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

        public string Id { get; }
        public string DomainId { get; }
        public string Name { get; }
        public string Description { get; }
        public IEnumerable<string> Tags { get; }
        public IDictionary<string, string> Properties { get; }
        public IEnumerable<string> Categories { get; }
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

        public string Id { get; }
        public string DomainId { get; }
        public string Name { get; }
        public string Description { get; }
        public string DeviceTypeId { get; }
        public string ParentDeviceId { get; }
        public string? ExternalId { get; }
        public IEnumerable<string> Capabilities { get; }
        public IEnumerable<string> Tags { get; }
        public IDictionary<string, string> Properties { get; }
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

        public string Id { get; }
        public string DomainId { get; }
        public string Name { get; }
        public string Description { get; }
        public string DeviceFamily { get; }
        public IEnumerable<string> Tags { get; }
        public IDictionary<string, string> Properties { get; }
        public IEnumerable<string> Categories { get; }
        public IEnumerable<string> EventTypeIds { get; }
        public IEnumerable<string> StateTypeIds { get; }
        public IEnumerable<string> CommandTypeIds { get; }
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

        public string Id { get; }
        public string DomainId { get; }
        public string Name { get; }
        public string Description { get; }
        public IEnumerable<string> Tags { get; }
        public IDictionary<string, string> Properties { get; }
        public IEnumerable<string> Categories { get; }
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

        public string CodeData { get; }
        public int CardType { get; }
        public CardState CardState { get; }
        public string CredentialHolderId { get; }
        public DateTime? ValidFrom { get; }
        public DateTime? ValidUntil { get; }
        public bool HasExtendedUnlockTime { get; }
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
