namespace Ixdalin.Sybefen.Services.Configurations
{
    using AutoMapper;

    public partial class SybefenProfile : Profile
    {
        /// <summary>
        /// Each map lists only the members whose names differ between source and destination.
        /// AutoMapper fills the others by matching names, so renaming a property on either side
        /// silently leaves it unset unless a ForMember is added here.
        /// </summary>
        public SybefenProfile()
        {
            // mapping from infra to service
            this.CreateMap<Ixdalin.Sybefen.Infrastructure.Models.Persons, Ixdalin.Sybefen.Services.Models.Credentials.CredentialHolder>()
                .ForMember(dest => dest.Id, opt => opt.MapFrom(src => src.Persid))
                .ForMember(dest => dest.Credentials, opt => opt.MapFrom(src => src.Cards))
                .ForMember(dest => dest.FreeAccessProperties, opt => opt.MapFrom(src => GetAccessProperties(src)));
            // A person's Cards become its Credentials through this map. Removing it breaks the
            // nested Credentials mapping in the map above.
            this.CreateMap<Ixdalin.Sybefen.Infrastructure.Models.Cards, Ixdalin.Sybefen.Services.Models.Credentials.Credential>()
                .ForMember(dest => dest.Id, opt => opt.MapFrom(src => src.Cardid))
                .ForMember(dest => dest.CredentialHolderId, opt => opt.MapFrom(src => src.Persid))
                .ForMember(dest => dest.FreeAccessProperties, opt => opt.MapFrom(src => GetAccessProperties(src)));
            // Photos are linked to their holder only through Persid. No photo Id mapping is
            // declared, so it is filled only if the names match.
            this.CreateMap<Ixdalin.Sybefen.Infrastructure.Models.Photos, Ixdalin.Sybefen.Services.Models.Credentials.CredentialHolderPhoto>()
                .ForMember(dest => dest.CredentialHolderId, opt => opt.MapFrom(src => src.Persid));

            // domain queries
            this.CreateMap<Ixdalin.Sybefen.Services.Models.Credentials.CredentialHolderQuery, Ixdalin.Sybefen.Services.Models.Credentials.CredentialHolderDomainQuery>()
                .ForMember(dest => dest.Cursor, opt => opt.MapFrom(src => MapCursor(src)))
                .ForMember(dest => dest.Size, opt => opt.MapFrom(src => src.Limit));
            // Broker requests and service queries both map onto the same domain query type. The
            // Cursor and Size rules must stay identical in both maps, or paging will differ
            // depending on which entry point a caller uses.
            this.CreateMap<Ixdalin.MessageBroker.Contracts.RequestResponse.CredentialHolders.ICredentialHolderRequest, Ixdalin.Sybefen.Services.Models.Credentials.CredentialHolderDomainQuery>()
                .ForMember(dest => dest.Cursor, opt => opt.MapFrom(src => MapCursor(src)))
                .ForMember(dest => dest.Size, opt => opt.MapFrom(src => src.Limit));

            // mapping from service to MB entities
            this.CreateMap<Ixdalin.Sybefen.Services.Models.Credentials.CredentialHolder, Ixdalin.MessageBroker.Contracts.Payloads.CredentialHolder>();
            // These payload maps rely entirely on same-named members. The CredentialHolder map
            // uses the Credential map for its nested collection, so both must stay registered
            // together.
            this.CreateMap<Ixdalin.Sybefen.Services.Models.Credentials.Credential, Ixdalin.MessageBroker.Contracts.Payloads.Credential>();
            this.CreateMap<Ixdalin.Sybefen.Services.Models.Credentials.CredentialHolderPhoto, Ixdalin.MessageBroker.Contracts.Payloads.CredentialHolderPhoto>();

            // domain queries to service
            this.CreateMap<Ixdalin.Sybefen.Services.Models.Credentials.CredentialHolderDomainQueryResponse, Ixdalin.Sybefen.Services.Models.Credentials.CredentialHolderQueryResponse>();
            // Credential requests reach the same domain query as CredentialQuery below. Keep the
            // Cursor and Size handling in step between the two.
            this.CreateMap<Ixdalin.MessageBroker.Contracts.RequestResponse.Credentials.ICredentialRequest, Ixdalin.Sybefen.Services.Models.Credentials.CredentialDomainQuery>()
                .ForMember(dest => dest.Cursor, opt => opt.MapFrom(src => MapCursor(src)))
                .ForMember(dest => dest.Size, opt => opt.MapFrom(src => src.Limit));

            // Limit becomes Size as-is, with no clamping here. Any bound on page size has to be
            // enforced elsewhere.
            this.CreateMap<Ixdalin.Sybefen.Services.Models.Credentials.CredentialQuery, Ixdalin.Sybefen.Services.Models.Credentials.CredentialDomainQuery>()
                .ForMember(dest => dest.Cursor, opt => opt.MapFrom(src => MapCursor(src)))
                .ForMember(dest => dest.Size, opt => opt.MapFrom(src => src.Limit));

            // Domain responses map straight to service responses by name. Any paging members on
            // them must keep the same names on both types.
            this.CreateMap<Ixdalin.Sybefen.Services.Models.Credentials.CredentialDomainQueryResponse, Ixdalin.Sybefen.Services.Models.Credentials.CredentialQueryResponse>();

            // The area request and query maps follow the same Cursor and Size pattern as the other
            // lookups.
            this.CreateMap<Ixdalin.MessageBroker.Contracts.RequestResponse.Areas.IAreasRequest, Ixdalin.Sybefen.Services.Models.Configurations.AreaDomainQuery>()
                .ForMember(dest => dest.Cursor, opt => opt.MapFrom(src => MapCursor(src)))
                .ForMember(dest => dest.Size, opt => opt.MapFrom(src => src.Limit));

            this.CreateMap<Ixdalin.Sybefen.Services.Models.Configurations.AreaQuery, Ixdalin.Sybefen.Services.Models.Configurations.AreaDomainQuery>()
                .ForMember(dest => dest.Cursor, opt => opt.MapFrom(src => MapCursor(src)))
                .ForMember(dest => dest.Size, opt => opt.MapFrom(src => src.Limit));

            this.CreateMap<Ixdalin.Sybefen.Services.Models.Configurations.AreaDomainQueryResponse, Ixdalin.Sybefen.Services.Models.Configurations.AreaQueryResponse>();

            // The command type request and query maps share the Cursor and Limit-to-Size rules.
            this.CreateMap<Ixdalin.MessageBroker.Contracts.RequestResponse.CommandTypes.ICommandTypesRequest, Ixdalin.Sybefen.Services.Models.Commands.CommandTypeDomainQuery>()
                .ForMember(dest => dest.Cursor, opt => opt.MapFrom(src => MapCursor(src)))
                .ForMember(dest => dest.Size, opt => opt.MapFrom(src => src.Limit));

            this.CreateMap<Ixdalin.Sybefen.Services.Models.Commands.CommandTypeQuery, Ixdalin.Sybefen.Services.Models.Commands.CommandTypeDomainQuery>()
                .ForMember(dest => dest.Cursor, opt => opt.MapFrom(src => MapCursor(src)))
                .ForMember(dest => dest.Size, opt => opt.MapFrom(src => src.Limit));

            this.CreateMap<Ixdalin.Sybefen.Services.Models.Commands.CommandTypeDomainQueryResponse, Ixdalin.Sybefen.Services.Models.Commands.CommandTypeQueryResponse>();

            // The device request and query maps share the Cursor and Limit-to-Size rules.
            this.CreateMap<Ixdalin.MessageBroker.Contracts.RequestResponse.Devices.IDevicesRequest, Ixdalin.Sybefen.Services.Models.Configurations.DeviceDomainQuery>()
                .ForMember(dest => dest.Cursor, opt => opt.MapFrom(src => MapCursor(src)))
                .ForMember(dest => dest.Size, opt => opt.MapFrom(src => src.Limit));

            this.CreateMap<Ixdalin.Sybefen.Services.Models.Configurations.DeviceQuery, Ixdalin.Sybefen.Services.Models.Configurations.DeviceDomainQuery>()
                .ForMember(dest => dest.Cursor, opt => opt.MapFrom(src => MapCursor(src)))
                .ForMember(dest => dest.Size, opt => opt.MapFrom(src => src.Limit));

            this.CreateMap<Ixdalin.Sybefen.Services.Models.Configurations.DeviceDomainQueryResponse, Ixdalin.Sybefen.Services.Models.Configurations.DeviceQueryResponse>();

            // Redundant-MAC requests carry only DeviceIds. This map has no Cursor or Size, so the
            // domain query gets no paging from the request.
            this.CreateMap<Ixdalin.MessageBroker.Contracts.RequestResponse.Devices.IDevicesRedundantMacRequest, Ixdalin.Sybefen.Services.Models.Configurations.DeviceConfigurationDomainQuery>()
                .ForMember(dest => dest.DeviceIds, opt => opt.MapFrom(src => src.DeviceIds));

            // The device type request and query maps share the Cursor and Limit-to-Size rules.
            this.CreateMap<Ixdalin.MessageBroker.Contracts.RequestResponse.DeviceTypes.IDeviceTypesRequest, Ixdalin.Sybefen.Services.Models.Configurations.DeviceTypeDomainQuery>()
                .ForMember(dest => dest.Cursor, opt => opt.MapFrom(src => MapCursor(src)))
                .ForMember(dest => dest.Size, opt => opt.MapFrom(src => src.Limit));

            this.CreateMap<Ixdalin.Sybefen.Services.Models.Configurations.DeviceTypeQuery, Ixdalin.Sybefen.Services.Models.Configurations.DeviceTypeDomainQuery>()
                .ForMember(dest => dest.Cursor, opt => opt.MapFrom(src => MapCursor(src)))
                .ForMember(dest => dest.Size, opt => opt.MapFrom(src => src.Limit));

            this.CreateMap<Ixdalin.Sybefen.Services.Models.Configurations.DeviceTypeDomainQueryResponse, Ixdalin.Sybefen.Services.Models.Configurations.DeviceTypeQueryResponse>();

            // The event type request and query maps share the Cursor and Limit-to-Size rules.
            this.CreateMap<Ixdalin.MessageBroker.Contracts.RequestResponse.EventTypes.IEventTypesRequest, Ixdalin.Sybefen.Services.Models.Events.EventTypeDomainQuery>()
                .ForMember(dest => dest.Cursor, opt => opt.MapFrom(src => MapCursor(src)))
                .ForMember(dest => dest.Size, opt => opt.MapFrom(src => src.Limit));

            this.CreateMap<Ixdalin.Sybefen.Services.Models.Events.EventTypeQuery, Ixdalin.Sybefen.Services.Models.Events.EventTypeDomainQuery>()
                .ForMember(dest => dest.Cursor, opt => opt.MapFrom(src => MapCursor(src)))
                .ForMember(dest => dest.Size, opt => opt.MapFrom(src => src.Limit));

            this.CreateMap<Ixdalin.Sybefen.Services.Models.Events.EventTypeDomainQueryResponse, Ixdalin.Sybefen.Services.Models.Events.EventTypeQueryResponse>();

            // Threat levels get only the request-to-domain-query map here. The service-to-payload
            // map that follows renames every member (Level to Order, Name to Title, Id to
            // EntityId, ForceOpenDoor to ForceAllowAccess), so payload order follows the service
            // Level value.
            this.CreateMap<Ixdalin.MessageBroker.Contracts.RequestResponse.ThreatLevels.IThreatLevelsRequest, Ixdalin.Sybefen.Services.Models.Configurations.ThreatLevelDomainQuery>()
                .ForMember(dest => dest.Cursor, opt => opt.MapFrom(src => MapCursor(src)))
                .ForMember(dest => dest.Size, opt => opt.MapFrom(src => src.Limit));

            // mapping from service to MB domain entities
            this.CreateMap<Ixdalin.Sybefen.Services.Models.Configurations.ThreatLevel, Ixdalin.MessageBroker.Contracts.Payloads.ThreatLevel>()
                .ForMember(dest => dest.Order, opt => opt.MapFrom(src => src.Level))
                .ForMember(dest => dest.Title, opt => opt.MapFrom(src => src.Name))
                .ForMember(dest => dest.EntityId, opt => opt.MapFrom(src => src.Id))
                .ForMember(dest => dest.ForceAllowAccess, opt => opt.MapFrom(src => src.ForceOpenDoor));
        }
    }
}
