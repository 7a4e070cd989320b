using AutoMapper;
using Ixdalin.Sybefen.Services.Models.Configurations;
using Ixdalin.Sybefen.Services.Models.Events;
using Ixdalin.MessageBroker.Contracts.RequestResponse.Devices;
using Ixdalin.MessageBroker.Contracts.RequestResponse.DeviceTypes;
using Ixdalin.MessageBroker.Contracts.RequestResponse.EventTypes;
using Ixdalin.MessageBroker.Contracts.RequestResponse.ThreatLevels;
using ThreatLevelPayload = Ixdalin.MessageBroker.Contracts.Payloads.ThreatLevel;

namespace Ixdalin.Sybefen.Services.Configurations
{
    public partial class SybefenProfile : Profile
    {
        /// <summary>
        /// This part of the partial profile holds the device, device type, event type and threat
        /// level maps.
        /// </summary>
        public SybefenProfile()
        {
            // Only DeviceTypeId and OnlyIntegration are configured; every other member relies on
            // AutoMapper's name convention.
            CreateMap<DeviceQuery, DeviceDomainQuery>()
                .ForMember(x => x.DeviceTypeId, opt => opt.MapFrom(src => Trim(src.DeviceTypeId)))
                .ForMember(x => x.OnlyIntegration, opt => opt.MapFrom(src => src.OnlyIntegration));
            // The domain cursor is converted through MapCursor rather than copied, so response
            // cursors pass through the same helper as request cursors.
            CreateMap<DeviceDomainQueryResponse, DeviceQueryResponse>()
                .ForMember(x => x.Cursor, opt => opt.MapFrom(src => MapCursor(src)));
            CreateMap<IDevicesRedundantMacRequest, DeviceConfigurationDomainQuery>()
                .ForMember(x => x.DivisionIds, opt => opt.MapFrom(src => GetDivisionIds(src.UserContext)));
            // Broker requests carry the caller's user context, so the division ids used to
            // restrict results are taken from it here, and the page size comes from the nested
            // paging request.
            CreateMap<IDeviceTypesRequest, DeviceTypeDomainQuery>()
                .ForMember(x => x.Cursor, opt => opt.MapFrom(src => MapCursor(src)))
                .ForMember(x => x.Limit, opt => opt.MapFrom(src => MapLimit(src.PagingRequest)))
                .ForMember(x => x.DeviceTypeId, opt => opt.MapFrom(src => Trim(src.DeviceTypeId)))
                .ForMember(x => x.DeviceFamily, opt => opt.MapFrom(src => Trim(src.DeviceFamily)))
                .ForMember(x => x.Tag, opt => opt.MapFrom(src => Trim(src.Tag)))
                .ForMember(x => x.DivisionIds, opt => opt.MapFrom(src => GetDivisionIds(src.UserContext)));
            // Local queries have no user context or paging request: Limit is copied as given, and
            // DivisionIds is not set explicitly, so AutoMapper falls back to matching member
            // names.
            CreateMap<DeviceTypeQuery, DeviceTypeDomainQuery>()
                .ForMember(x => x.Cursor, opt => opt.MapFrom(src => MapCursor(src)))
                .ForMember(x => x.Limit, opt => opt.MapFrom(src => src.Limit))
                .ForMember(x => x.DeviceFamily, opt => opt.MapFrom(src => Trim(src.DeviceFamily)))
                .ForMember(x => x.Tag, opt => opt.MapFrom(src => Trim(src.Tag)));
            CreateMap<DeviceTypeDomainQueryResponse, DeviceTypeQueryResponse>()
                .ForMember(x => x.Cursor, opt => opt.MapFrom(src => MapCursor(src)));
            CreateMap<IEventTypesRequest, EventTypeDomainQuery>()
                .ForMember(x => x.Cursor, opt => opt.MapFrom(src => MapCursor(src)))
                .ForMember(x => x.Limit, opt => opt.MapFrom(src => MapLimit(src.PagingRequest)))
                .ForMember(x => x.EventTypeId, opt => opt.MapFrom(src => Trim(src.EventTypeId)))
                .ForMember(x => x.Name, opt => opt.MapFrom(src => Trim(src.Name)))
                .ForMember(x => x.Category, opt => opt.MapFrom(src => Trim(src.Category)))
                .ForMember(x => x.Tag, opt => opt.MapFrom(src => Trim(src.Tag)))
                .ForMember(x => x.DivisionIds, opt => opt.MapFrom(src => GetDivisionIds(src.UserContext)));
            // EventTypeId is not listed here, so it is mapped by name without the Trim applied on
            // the broker path.
            CreateMap<EventTypeQuery, EventTypeDomainQuery>()
                .ForMember(x => x.Cursor, opt => opt.MapFrom(src => MapCursor(src)))
                .ForMember(x => x.Limit, opt => opt.MapFrom(src => src.Limit))
                .ForMember(x => x.Name, opt => opt.MapFrom(src => Trim(src.Name)))
                .ForMember(x => x.Category, opt => opt.MapFrom(src => Trim(src.Category)))
                .ForMember(x => x.Tag, opt => opt.MapFrom(src => Trim(src.Tag)));
            CreateMap<EventTypeDomainQueryResponse, EventTypeQueryResponse>()
                .ForMember(x => x.Cursor, opt => opt.MapFrom(src => MapCursor(src)));

            // Threat level requests are not paged, so no cursor or limit is mapped.
            CreateMap<IThreatLevelsRequest, ThreatLevelDomainQuery>()
                .ForMember(x => x.Id, opt => opt.MapFrom(src => Trim(src.Id)))
                .ForMember(x => x.IsActive, opt => opt.MapFrom(src => src.IsActive))
                .ForMember(x => x.DivisionIds, opt => opt.MapFrom(src => GetDivisionIds(src.UserContext)));
            // Every member is listed explicitly, so renaming a property on either side breaks this
            // map at the lambda.
            CreateMap<ThreatLevel, ThreatLevelPayload>()
                .ForMember(x => x.Id, opt => opt.MapFrom(src => src.Id))
                .ForMember(x => x.Number, opt => opt.MapFrom(src => src.Number))
                .ForMember(x => x.Name, opt => opt.MapFrom(src => src.Name))
                .ForMember(x => x.Description, opt => opt.MapFrom(src => src.Description))
                .ForMember(x => x.IsActive, opt => opt.MapFrom(src => src.IsActive));
        }
    }
}
