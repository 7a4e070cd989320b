/*
 * Defines the AutoMapper maps that carry data between three layers: records from the Persons,
 * Cards and Photos models become credential-holder domain objects, incoming broker requests and
 * query objects become domain queries, and domain results become broker responses and payloads.
 * The paged query maps share one pattern: the interface request form derives the page size from
 * its PagingRequest through MapLimit and usually adds DivisionIds from the UserContext, while the
 * matching query-object form copies Limit as given. In both forms text filters pass through Trim
 * and the cursor through MapCursor. Domain responses map back with NextCursor produced by
 * MapCursor. Area, command type, card, device, device type and event type payloads are built
 * through positional constructors, while credential holders, credentials, photos and threat levels
 * are mapped member by member.
 */
using AutoMapper;
using Ixdalin.Sybefen.Infrastructure.Models;
using Ixdalin.Sybefen.Services.Models;
using Ixdalin.Sybefen.Services.Models.Commands;
using Ixdalin.Sybefen.Services.Models.Configurations;
using Ixdalin.Sybefen.Services.Models.Credentials;
using Ixdalin.Sybefen.Services.Models.Events;
using Ixdalin.MessageBroker.Contracts.RequestResponse;
using Ixdalin.MessageBroker.Contracts.RequestResponse.Areas;
using Ixdalin.MessageBroker.Contracts.RequestResponse.CommandTypes;
using Ixdalin.MessageBroker.Contracts.RequestResponse.Cards;
using Ixdalin.MessageBroker.Contracts.RequestResponse.Credentials;
using Ixdalin.MessageBroker.Contracts.RequestResponse.CredentialHolders;
using Ixdalin.MessageBroker.Contracts.RequestResponse.DeviceTypes;
using Ixdalin.MessageBroker.Contracts.RequestResponse.EventTypes;
using Ixdalin.MessageBroker.Contracts.RequestResponse.Devices;
using Ixdalin.MessageBroker.Contracts.RequestResponse.ThreatLevels;

namespace Ixdalin.Sybefen.Services.Configurations
{
    public partial class SybefenProfile : Profile
    {
        /// <summary>
        /// The constructor only declares maps. The MapFrom lambdas are stored as expressions and
        /// run at map time, so helpers such as Trim or MapCursor execute once per mapped object,
        /// not when the profile is built.
        /// </summary>
        public SybefenProfile()
        {
            // Credentials is filled from the Cards collection, so each card is converted through
            // the Cards-to-Credential map below. Properties comes from the Persons overload of
            // GetAccessProperties. CredentialHolderPhotos is not set here and depends on name
            // matching.
            CreateMap<Persons, CredentialHolder>()
                .ForMember(d => d.Id, opt => opt.MapFrom(src => src.Persid))
                .ForMember(d => d.Credentials, opt => opt.MapFrom(src => src.Cards))
                .ForMember(d => d.Properties, opt => opt.MapFrom(src => GetAccessProperties(src)));

            // Persid is also the value the Persons map puts in a holder's Id, so a credential
            // links to its holder through that shared key. Properties uses the Cards overload of
            // GetAccessProperties.
            CreateMap<Cards, Credential>()
                .ForMember(d => d.Id, opt => opt.MapFrom(src => src.Cardid))
                .ForMember(d => d.CredentialHolderId, opt => opt.MapFrom(src => src.Persid))
                .ForMember(d => d.Properties, opt => opt.MapFrom(src => GetAccessProperties(src)));

            // Only the owner key is renamed. Id, ImageType and Image, which the photo payload map
            // reads, are filled only where Photos has members with the same names.
            CreateMap<Photos, CredentialHolderPhoto>()
                .ForMember(d => d.CredentialHolderId, opt => opt.MapFrom(src => src.Persid));

            // Query-object form. Limit is copied without a MapLimit step. Unlike the request form
            // below, it maps no CredentialHolderId or DivisionIds explicitly.
            CreateMap<CredentialHolderQuery, CredentialHolderDomainQuery>()
                .ForMember(e => e.Cursor, opt => opt.MapFrom(src => MapCursor(src)))
                .ForMember(e => e.Limit, opt => opt.MapFrom(src => src.Limit))
                .ForMember(d => d.FirstName, opt => opt.MapFrom(src => Trim(src.FirstName)))
                .ForMember(d => d.LastName, opt => opt.MapFrom(src => Trim(src.LastName)))
                .ForMember(d => d.CompanyName, opt => opt.MapFrom(src => Trim(src.CompanyName)));

            // Request form. The page size is read from the nested PagingRequest through MapLimit,
            // and DivisionIds are derived from the request's UserContext. The holder id and name
            // filters are all passed through Trim.
            CreateMap<ICredentialHolderRequest, CredentialHolderDomainQuery>()
                .ForMember(e => e.Cursor, opt => opt.MapFrom(src => MapCursor(src)))
                .ForMember(e => e.Limit, opt => opt.MapFrom(src => MapLimit(src.PagingRequest)))
                .ForMember(d => d.CredentialHolderId, opt => opt.MapFrom(src => Trim(src.CredentialHolderId)))
                .ForMember(d => d.FirstName, opt => opt.MapFrom(src => Trim(src.FirstName)))
                .ForMember(d => d.LastName, opt => opt.MapFrom(src => Trim(src.LastName)))
                .ForMember(d => d.CompanyName, opt => opt.MapFrom(src => Trim(src.CompanyName)))
                .ForMember(d => d.DivisionIds, opt => opt.MapFrom(src => GetDivisionIds(src.UserContext)));

            // The members are listed explicitly even though their names match. The Credentials and
            // CredentialHolderPhotos lists are converted element by element with the two payload
            // maps that follow, and AutoMapper needs those maps to convert the list elements.
            CreateMap<CredentialHolder, Ixdalin.MessageBroker.Contracts.Payloads.CredentialHolder>()
                .ForMember(e => e.Id, opt => opt.MapFrom(src => src.Id))
                .ForMember(e => e.LastName, opt => opt.MapFrom(src => src.LastName))
                .ForMember(e => e.FirstName, opt => opt.MapFrom(src => src.FirstName))
                .ForMember(e => e.Credentials, opt => opt.MapFrom(src => src.Credentials))
                .ForMember(e => e.CredentialHolderPhotos, opt => opt.MapFrom(src => src.CredentialHolderPhotos))
                .ForMember(e => e.Properties, opt => opt.MapFrom(src => src.Properties));

            // A plain member-for-member copy, also used for the elements of a holder's Credentials
            // list.
            CreateMap<Credential, Ixdalin.MessageBroker.Contracts.Payloads.Credential>()
                .ForMember(e => e.Id, opt => opt.MapFrom(src => src.Id))
                .ForMember(e => e.CredentialHolderId, opt => opt.MapFrom(src => src.CredentialHolderId))
                .ForMember(e => e.Properties, opt => opt.MapFrom(src => src.Properties));

            // Used for the elements of a holder's CredentialHolderPhotos list. The image data and
            // its ImageType are carried over unchanged.
            CreateMap<CredentialHolderPhoto, Ixdalin.MessageBroker.Contracts.Payloads.CredentialHolderPhoto>()
                .ForMember(e => e.Id, opt => opt.MapFrom(src => src.Id))
                .ForMember(e => e.CredentialHolderId, opt => opt.MapFrom(src => src.CredentialHolderId))
                .ForMember(e => e.ImageType, opt => opt.MapFrom(src => src.ImageType))
                .ForMember(e => e.Image, opt => opt.MapFrom(src => src.Image));

            // Only NextCursor is derived, from the whole domain response. The result list and any
            // other members rely on name matching.
            CreateMap<CredentialHolderDomainQueryResponse, CredentialHolderQueryResponse>()
                .ForMember(e => e.NextCursor, opt => opt.MapFrom(src => MapCursor(src)));

            // Request form for credentials. The credential id, holder id and number filters are
            // trimmed, and DivisionIds come from the UserContext, as for holders.
            CreateMap<ICredentialRequest, CredentialDomainQuery>()
                .ForMember(e => e.Cursor, opt => opt.MapFrom(src => MapCursor(src)))
                .ForMember(e => e.Limit, opt => opt.MapFrom(src => MapLimit(src.PagingRequest)))
                .ForMember(d => d.CredentialId, opt => opt.MapFrom(src => Trim(src.CredentialId)))
                .ForMember(d => d.CredentialHolderId, opt => opt.MapFrom(src => Trim(src.CredentialHolderId)))
                .ForMember(d => d.CredentialNo, opt => opt.MapFrom(src => Trim(src.CredentialNo)))
                .ForMember(d => d.DivisionIds, opt => opt.MapFrom(src => GetDivisionIds(src.UserContext)));

            // Query-object form. It has no explicit CredentialId or DivisionIds, and it takes
            // Limit as given rather than through MapLimit.
            CreateMap<CredentialQuery, CredentialDomainQuery>()
                .ForMember(e => e.Cursor, opt => opt.MapFrom(src => MapCursor(src)))
                .ForMember(e => e.Limit, opt => opt.MapFrom(src => src.Limit))
                .ForMember(d => d.CredentialHolderId, opt => opt.MapFrom(src => Trim(src.CredentialHolderId)))
                .ForMember(d => d.CredentialNo, opt => opt.MapFrom(src => Trim(src.CredentialNo)));

            // Same cursor pattern as the holder response: MapCursor receives the whole response
            // object.
            CreateMap<CredentialDomainQueryResponse, CredentialQueryResponse>()
                .ForMember(e => e.NextCursor, opt => opt.MapFrom(src => MapCursor(src)));

            // Request form for areas. The id and type filters are trimmed, and the division filter
            // comes from the caller's UserContext.
            CreateMap<IAreasRequest, AreaDomainQuery>()
                .ForMember(e => e.Cursor, opt => opt.MapFrom(src => MapCursor(src)))
                .ForMember(e => e.Limit, opt => opt.MapFrom(src => MapLimit(src.PagingRequest)))
                .ForMember(d => d.AreaId, opt => opt.MapFrom(src => Trim(src.AreaId)))
                .ForMember(d => d.AreaTypeId, opt => opt.MapFrom(src => Trim(src.AreaTypeId)))
                .ForMember(d => d.DivisionIds, opt => opt.MapFrom(src => GetDivisionIds(src.UserContext)));
            
            // Only the cursor and limit are mapped. Any filters on AreaQuery reach the domain
            // query only by name matching, and so without Trim.
            CreateMap<AreaQuery, AreaDomainQuery>()
                .ForMember(e => e.Cursor, opt => opt.MapFrom(src => MapCursor(src)))
                .ForMember(e => e.Limit, opt => opt.MapFrom(src => src.Limit));

            // NextCursor is derived through MapCursor. The area list relies on name matching,
            // which uses the Area payload map below for its elements.
            CreateMap<AreaDomainQueryResponse, AreaQueryResponse>()
                .ForMember(e => e.NextCursor, opt => opt.MapFrom(src => MapCursor(src)));

            // The payload is built through its constructor, so the arguments are matched by
            // position, not by name. A change to the payload constructor's parameter order must be
            // mirrored here. "SYBEFEN" tags every area with its source system. The seventh argument is
            // always null here.
            CreateMap<Models.Configurations.Area, Ixdalin.MessageBroker.Contracts.Payloads.Area>()
                .ConstructUsing(area => new Ixdalin.MessageBroker.Contracts.Payloads.Area(
                    area.Id,
                    "SYBEFEN",
                    area.Name,
                    area.Description,
                    area.TypeName,
                    area.ParentId,
                    null,
                    area.DeviceIds,
                    GetAreaCategories(area),
                    area.Tags,
                    GetAreaProperties(area)));
           
            // Request form for command types. Unlike most request maps here, it sets no
            // DivisionIds, so no division filter is derived from a UserContext.
            CreateMap<ICommandTypesRequest, CommandTypeDomainQuery>()
                .ForMember(e => e.Cursor, opt => opt.MapFrom(src => MapCursor(src)))
                .ForMember(e => e.Limit, opt => opt.MapFrom(src => MapLimit(src.PagingRequest)))
                .ForMember(d => d.Id, opt => opt.MapFrom(src => Trim(src.Id)))
                .ForMember(d => d.Name, opt => opt.MapFrom(src => Trim(src.Name)))
                .ForMember(d => d.Category, opt => opt.MapFrom(src => Trim(src.Category)))
                .ForMember(d => d.Tag, opt => opt.MapFrom(src => Trim(src.Tag)));

            // Query-object form. It has no Id filter, and Limit is copied without MapLimit.
            CreateMap<CommandTypeQuery, CommandTypeDomainQuery>()
                .ForMember(e => e.Cursor, opt => opt.MapFrom(src => MapCursor(src)))
                .ForMember(e => e.Limit, opt => opt.MapFrom(src => src.Limit))
                .ForMember(d => d.Name, opt => opt.MapFrom(src => Trim(src.Name)))
                .ForMember(d => d.Category, opt => opt.MapFrom(src => Trim(src.Category)))
                .ForMember(d => d.Tag, opt => opt.MapFrom(src => Trim(src.Tag)));

            // The NextCursor pattern again. The command type elements use the positional map that
            // follows.
            CreateMap<CommandTypeDomainQueryResponse, CommandTypeQueryResponse>()
                .ForMember(e => e.NextCursor, opt => opt.MapFrom(src => MapCursor(src)));

            // As with areas, the payload is built by position and tagged "SYBEFEN".
            CreateMap<CommandType, Ixdalin.MessageBroker.Contracts.Payloads.CommandType>()
                .ConstructUsing(commandType => new Ixdalin.MessageBroker.Contracts.Payloads.CommandType(
                    commandType.Id,
                    "SYBEFEN",
                    commandType.Name,
                    commandType.Description,
                    commandType.Tags,
                    commandType.Properties,
                    commandType.Categories));

            // Built by position like the other constructed payloads, but with no "SYBEFEN" source
            // tag among its arguments. CardType is passed as its integer value, so the payload
            // receives the number rather than a named value.
            CreateMap<OssSoCard, Ixdalin.MessageBroker.Contracts.Payloads.OssSoCard>()
                .ConstructUsing(card => new Ixdalin.MessageBroker.Contracts.Payloads.OssSoCard(
                    card.CodeData,
                    (int)card.CardType,
                    card.CardState,
                    card.CredentialHolderId,
                    card.ValidFrom,
                    card.ValidUntil,
                    card.HasExtendedUnlockTime));

            // There are no member options at all. Every destination member is filled only by
            // AutoMapper's name matching, so renaming a member on either side stops that value
            // from being copied.
            CreateMap<IOssSoCardsRequest, OssSoCardDomainQuery>();
            // Also purely convention-based. The card list elements go through the OssSoCard
            // payload map above.
            CreateMap<OssSoCardDomainQueryResponse, OssSoCardQueryResponse>();

            // The request's DeviceName feeds the domain query's Name filter, and that is the one
            // filter whose member name differs. OnlyIntegration is copied untrimmed because it is
            // not text passed through Trim.
            CreateMap<IDevicesRequest, DeviceDomainQuery>()
                .ForMember(e => e.Cursor, opt => opt.MapFrom(src => MapCursor(src)))
                .ForMember(e => e.Limit, opt => opt.MapFrom(src => MapLimit(src.PagingRequest)))
                .ForMember(d => d.DeviceId, opt => opt.MapFrom(src => Trim(src.DeviceId)))
                .ForMember(d => d.Name, opt => opt.MapFrom(src => Trim(src.DeviceName)))
                .ForMember(d => d.DeviceTypeId, opt => opt.MapFrom(src => Trim(src.DeviceTypeId)))
                .ForMember(d => d.DivisionIds, opt => opt.MapFrom(src => GetDivisionIds(src.UserContext)))
                .ForMember(d => d.OnlyIntegration, opt => opt.MapFrom(src => src.OnlyIntegration));

            // Query-object form. Here the name filter comes from Name. There is no DeviceId or
            // DivisionIds, and Limit is copied as given.
            CreateMap<DeviceQuery, DeviceDomainQuery>()
                .ForMember(e => e.Cursor, opt => opt.MapFrom(src => MapCursor(src)))
                .ForMember(e => e.Limit, opt => opt.MapFrom(src => src.Limit))
                .ForMember(d => d.Name, opt => opt.MapFrom(src => Trim(src.Name)))
                .ForMember(d => d.DeviceTypeId, opt => opt.MapFrom(src => Trim(src.DeviceTypeId)))
                .ForMember(d => d.OnlyIntegration, opt => opt.MapFrom(src => src.OnlyIntegration));

            // NextCursor is derived through MapCursor. The device elements use the positional
            // Device payload map below.
            CreateMap<DeviceDomainQueryResponse, DeviceQueryResponse>()
                .ForMember(e => e.NextCursor, opt => opt.MapFrom(src => MapCursor(src)));

            // Built by position and tagged "SYBEFEN". The seventh argument is always null here, as for
            // areas.
            CreateMap<Device, Ixdalin.MessageBroker.Contracts.Payloads.Device>()
                .ConstructUsing(device => new Ixdalin.MessageBroker.Contracts.Payloads.Device(
                    device.Id,
                    "SYBEFEN",
                    device.Name,
                    device.Description,
                    device.DeviceTypeId,
                    device.ParentDeviceId,
                    null,
                    device.Capabilities,
                    device.Tags,
                    device.Properties));

            // Only DivisionIds is set explicitly. No Cursor or Limit is mapped, so this query does
            // not take part in the MapCursor/MapLimit paging used elsewhere.
            CreateMap<IDevicesRedundantMacRequest, DeviceConfigurationDomainQuery>()
                .ForMember(d => d.DivisionIds, opt => opt.MapFrom(src => GetDivisionIds(src.UserContext)));
            
            // Request form for device types. The id, family and tag filters are trimmed, and
            // DivisionIds come from the UserContext.
            CreateMap<IDeviceTypesRequest, DeviceTypeDomainQuery>()
                .ForMember(e => e.Cursor, opt => opt.MapFrom(src => MapCursor(src)))
                .ForMember(e => e.Limit, opt => opt.MapFrom(src => MapLimit(src.PagingRequest)))
                .ForMember(d => d.DeviceTypeId, opt => opt.MapFrom(src => Trim(src.DeviceTypeId)))
                .ForMember(d => d.DeviceFamily, opt => opt.MapFrom(src => Trim(src.DeviceFamily)))
                .ForMember(d => d.Tag, opt => opt.MapFrom(src => Trim(src.Tag)))
                .ForMember(d => d.DivisionIds, opt => opt.MapFrom(src => GetDivisionIds(src.UserContext)));

            // Query-object form. It has no DeviceTypeId or DivisionIds, and Limit is copied
            // without MapLimit.
            CreateMap<DeviceTypeQuery, DeviceTypeDomainQuery>()
                .ForMember(e => e.Cursor, opt => opt.MapFrom(src => MapCursor(src)))
                .ForMember(e => e.Limit, opt => opt.MapFrom(src => src.Limit))
                .ForMember(d => d.DeviceFamily, opt => opt.MapFrom(src => Trim(src.DeviceFamily)))
                .ForMember(d => d.Tag, opt => opt.MapFrom(src => Trim(src.Tag)));

            // The NextCursor pattern. The device type elements use the eleven-argument constructor
            // map below.
            CreateMap<DeviceTypeDomainQueryResponse, DeviceTypeQueryResponse>()
                .ForMember(e => e.NextCursor, opt => opt.MapFrom(src => MapCursor(src)));

            // Built by position and tagged "SYBEFEN". The three id lists at the end must stay in the
            // order the constructor expects.
            CreateMap<DeviceType, Ixdalin.MessageBroker.Contracts.Payloads.DeviceType>()
                .ConstructUsing(deviceType => new Ixdalin.MessageBroker.Contracts.Payloads.DeviceType(
                    deviceType.Id,
                    "SYBEFEN",
                    deviceType.Name,
                    deviceType.Description,
                    deviceType.DeviceFamily,
                    deviceType.Tags,
                    deviceType.Properties,
                    deviceType.Categories,
                    deviceType.EventTypeIds,
                    deviceType.StateTypeIds,
                    deviceType.CommandTypeIds));

            // Request form for event types. The id, name, category and tag filters are trimmed,
            // and DivisionIds come from the UserContext.
            CreateMap<IEventTypesRequest, EventTypeDomainQuery>()
                .ForMember(e => e.Cursor, opt => opt.MapFrom(src => MapCursor(src)))
                .ForMember(e => e.Limit, opt => opt.MapFrom(src => MapLimit(src.PagingRequest)))
                .ForMember(d => d.EventTypeId, opt => opt.MapFrom(src => Trim(src.EventTypeId)))
                .ForMember(d => d.Name, opt => opt.MapFrom(src => Trim(src.Name)))
                .ForMember(d => d.Category, opt => opt.MapFrom(src => Trim(src.Category)))
                .ForMember(d => d.Tag, opt => opt.MapFrom(src => Trim(src.Tag)))
                .ForMember(d => d.DivisionIds, opt => opt.MapFrom(src => GetDivisionIds(src.UserContext)));

            // Query-object form. It has no EventTypeId or DivisionIds, and Limit is copied as
            // given.
            CreateMap<EventTypeQuery, EventTypeDomainQuery>()
                .ForMember(e => e.Cursor, opt => opt.MapFrom(src => MapCursor(src)))
                .ForMember(e => e.Limit, opt => opt.MapFrom(src => src.Limit))
                .ForMember(d => d.Name, opt => opt.MapFrom(src => Trim(src.Name)))
                .ForMember(d => d.Category, opt => opt.MapFrom(src => Trim(src.Category)))
                .ForMember(d => d.Tag, opt => opt.MapFrom(src => Trim(src.Tag)));

            // NextCursor is derived through MapCursor. The event type elements use the constructor
            // map that follows.
            CreateMap<EventTypeDomainQueryResponse, EventTypeQueryResponse>()
                .ForMember(e => e.NextCursor, opt => opt.MapFrom(src => MapCursor(src)));

            // Built by position and tagged "SYBEFEN".
            CreateMap<EventType, Ixdalin.MessageBroker.Contracts.Payloads.EventType>()
                .ConstructUsing(eventType => new Ixdalin.MessageBroker.Contracts.Payloads.EventType(
                    eventType.Id,
                    "SYBEFEN", 
                    eventType.Name, 
                    eventType.Description, 
                    eventType.Tags, 
                    eventType.Properties,
                    eventType.Categories));

            // No paging members are mapped, so threat level queries carry no cursor or limit. The
            // id is trimmed, while IsActive is copied as given.
            CreateMap<IThreatLevelsRequest, ThreatLevelDomainQuery>()
                .ForMember(d => d.Id, opt => opt.MapFrom(src => Trim(src.Id)))
                .ForMember(d => d.IsActive, opt => opt.MapFrom(src => src.IsActive))
                .ForMember(d => d.DivisionIds, opt => opt.MapFrom(src => GetDivisionIds(src.UserContext)));
            
            // Mapped member by member rather than through a constructor, and with no "SYBEFEN"
            // source tag. Each payload member listed is copied directly from the configuration
            // model's member of the same name.
            CreateMap<Models.Configurations.ThreatLevel, Ixdalin.MessageBroker.Contracts.Payloads.ThreatLevel>()
                .ForMember(e => e.Id, opt => opt.MapFrom(src => src.Id))
                .ForMember(e => e.Number, opt => opt.MapFrom(src => src.Number))
                .ForMember(e => e.Name, opt => opt.MapFrom(src => src.Name))
                .ForMember(e => e.Description, opt => opt.MapFrom(src => src.Description))
                .ForMember(e => e.IsActive, opt => opt.MapFrom(src => src.IsActive));
        }
    }
}
