using AutoMapper;
using Ixdalin.Sybefen.Services.Models;
using Ixdalin.Sybefen.Services.Models.Commands;
using Ixdalin.Sybefen.Services.Models.Configurations;
using Ixdalin.Sybefen.Services.Models.Credentials;
using Ixdalin.Sybefen.Services.Validation;
using Payloads = Ixdalin.MessageBroker.Contracts.Payloads;
using Ixdalin.MessageBroker.Contracts.Requests;
using Ixdalin.MessageBroker.Contracts.RequestResponse.Areas;
using Ixdalin.MessageBroker.Contracts.RequestResponse.CommandTypes;
using Ixdalin.MessageBroker.Contracts.RequestResponse.CredentialHolders;
using Ixdalin.MessageBroker.Contracts.RequestResponse.Credentials;
using Ixdalin.MessageBroker.Contracts.RequestResponse.Devices;
using Ixdalin.MessageBroker.Contracts.Validation;

namespace Ixdalin.Sybefen.Services.Configurations
{
    public partial class SybefenProfile : Profile
    {
        /// <summary>
        /// AutoMapper runs this constructor once, when the profile is added to a mapper
        /// configuration. Every map must be registered here before any Map call relies on it.
        /// </summary>
        public SybefenProfile()
        {
            #region CredentialHolder Exports
            // Name filters are trimmed before querying, so surrounding whitespace in a filter
            // never changes what matches.
            CreateMap<CredentialHolderQuery, CredentialHolderDomainQuery>()
                .ForMember(dst => dst.FirstName, opt => opt.MapFrom(src => Trim(src.FirstName)))
                .ForMember(dst => dst.LastName, opt => opt.MapFrom(src => Trim(src.LastName)))
                .ForMember(dst => dst.CompanyName, opt => opt.MapFrom(src => Trim(src.CompanyName)));

            // Bus requests add paging and a division filter taken from the caller's UserContext.
            // The internal CredentialHolderQuery map above sets neither, so those members are left
            // to AutoMapper's name matching.
            CreateMap<ICredentialHolderRequest, CredentialHolderDomainQuery>()
                .ForMember(dst => dst.Cursor, opt => opt.MapFrom(src => MapCursor(src)))
                .ForMember(dst => dst.Limit, opt => opt.MapFrom(src => MapLimit(src.PagingRequest)))
                .ForMember(dst => dst.CredentialHolderId, opt => opt.MapFrom(src => Trim(src.CredentialHolderId)))
                .ForMember(dst => dst.FirstName, opt => opt.MapFrom(src => Trim(src.FirstName)))
                .ForMember(dst => dst.LastName, opt => opt.MapFrom(src => Trim(src.LastName)))
                .ForMember(dst => dst.CompanyName, opt => opt.MapFrom(src => Trim(src.CompanyName)))
                .ForMember(dst => dst.FilterDivisionIds, opt => opt.MapFrom(src => GetDivisionIds(src.UserContext)));
            #endregion

            #region CredentialHolder Imports
            // Credentials and CredentialHolderPhotos are collections. AutoMapper converts their
            // elements with the Credential and CredentialHolderPhoto maps below, so those maps
            // must stay registered or mapping fails at runtime.
            CreateMap<CredentialHolder, Payloads.CredentialHolder>()
                .ForMember(dst => dst.Id, opt => opt.MapFrom(src => src.Id))
                .ForMember(dst => dst.LastName, opt => opt.MapFrom(src => src.LastName))
                .ForMember(dst => dst.FirstName, opt => opt.MapFrom(src => src.FirstName))
                .ForMember(dst => dst.Credentials, opt => opt.MapFrom(src => src.Credentials))
                .ForMember(dst => dst.CredentialHolderPhotos, opt => opt.MapFrom(src => src.CredentialHolderPhotos))
                .ForMember(dst => dst.Properties, opt => opt.MapFrom(src => src.Properties));

            CreateMap<Credential, Payloads.Credential>()
                .ForMember(dst => dst.Id, opt => opt.MapFrom(src => src.Id))
                .ForMember(dst => dst.CredentialHolderId, opt => opt.MapFrom(src => src.CredentialHolderId))
                .ForMember(dst => dst.Properties, opt => opt.MapFrom(src => src.Properties));

            CreateMap<CredentialHolderPhoto, Payloads.CredentialHolderPhoto>()
                .ForMember(dst => dst.Id, opt => opt.MapFrom(src => src.Id))
                .ForMember(dst => dst.CredentialHolderId, opt => opt.MapFrom(src => src.CredentialHolderId))
                .ForMember(dst => dst.ImageType, opt => opt.MapFrom(src => src.ImageType))
                .ForMember(dst => dst.Image, opt => opt.MapFrom(src => src.Image));

            // Each response's cursor goes back through MapCursor, so the bus sees the same cursor
            // form that the request maps accept on the next page.
            CreateMap<CredentialHolderDomainQueryResponse, CredentialHolderQueryResponse>()
                .ForMember(dst => dst.Cursor, opt => opt.MapFrom(src => MapCursor(src)));

            #endregion

            #region Credential Exports
            CreateMap<ICredentialRequest, CredentialDomainQuery>()
                .ForMember(dst => dst.Cursor, opt => opt.MapFrom(src => MapCursor(src)))
                .ForMember(dst => dst.Limit, opt => opt.MapFrom(src => MapLimit(src.PagingRequest)))
                .ForMember(dst => dst.CredentialId, opt => opt.MapFrom(src => Trim(src.CredentialId)))
                .ForMember(dst => dst.CredentialHolderId, opt => opt.MapFrom(src => Trim(src.CredentialHolderId)))
                .ForMember(dst => dst.CredentialNo, opt => opt.MapFrom(src => Trim(src.CredentialNo)))
                .ForMember(dst => dst.FilterDivisionIds, opt => opt.MapFrom(src => GetDivisionIds(src.UserContext)));
            
            // Limit is copied as-is here, not passed through MapLimit. Internal callers therefore
            // get no paging adjustment that bus requests receive.
            CreateMap<CredentialQuery, CredentialDomainQuery>()
                .ForMember(dst => dst.Cursor, opt => opt.MapFrom(src => MapCursor(src)))
                .ForMember(dst => dst.Limit, opt => opt.MapFrom(src => src.Limit))
                .ForMember(dst => dst.CredentialHolderId, opt => opt.MapFrom(src => Trim(src.CredentialHolderId)))
                .ForMember(dst => dst.CredentialNo, opt => opt.MapFrom(src => Trim(src.CredentialNo)));
            #endregion

            #region Credential Imports

            CreateMap<CredentialDomainQueryResponse, CredentialQueryResponse>()
                .ForMember(dst => dst.Cursor, opt => opt.MapFrom(src => MapCursor(src)));
            #endregion

            #region Areas Exports
            CreateMap<IAreasRequest, AreaDomainQuery>()
                .ForMember(dst => dst.Cursor, opt => opt.MapFrom(src => MapCursor(src)))
                .ForMember(dst => dst.Limit, opt => opt.MapFrom(src => MapLimit(src.PagingRequest)))
                .ForMember(dst => dst.AreaId, opt => opt.MapFrom(src => Trim(src.AreaId)))
                .ForMember(dst => dst.AreaTypeId, opt => opt.MapFrom(src => Trim(src.AreaTypeId)))
                .ForMember(dst => dst.FilterDivisionIds, opt => opt.MapFrom(src => GetDivisionIds(src.UserContext)));

            // Only Cursor and Limit are set explicitly. AreaId, AreaTypeId and FilterDivisionIds
            // depend on AutoMapper matching members by name, and they are not trimmed.
            CreateMap<AreaQuery, AreaDomainQuery>()
                .ForMember(dst => dst.Cursor, opt => opt.MapFrom(src => MapCursor(src)))
                .ForMember(dst => dst.Limit, opt => opt.MapFrom(src => src.Limit));
            #endregion

            #region Areas Imports
            CreateMap<AreaDomainQueryResponse, AreaQueryResponse>()
                .ForMember(dst => dst.Cursor, opt => opt.MapFrom(src => MapCursor(src)));
            #endregion

            #region CommandTypes Exports
            // Unlike the other bus request maps, this one sets no FilterDivisionIds, so command
            // type queries from the bus carry no division restriction from the user context.
            CreateMap<ICommandTypesRequest, CommandTypeDomainQuery>()
                .ForMember(dst => dst.Cursor, opt => opt.MapFrom(src => MapCursor(src)))
                .ForMember(dst => dst.Limit, opt => opt.MapFrom(src => MapLimit(src.PagingRequest)))
                .ForMember(dst => dst.Id, opt => opt.MapFrom(src => Trim(src.Id)))
                .ForMember(dst => dst.Name, opt => opt.MapFrom(src => Trim(src.Name)))
                .ForMember(dst => dst.Category, opt => opt.MapFrom(src => Trim(src.Category)))
                .ForMember(dst => dst.Tag, opt => opt.MapFrom(src => Trim(src.Tag)));

            // Id is not listed, so it is set only if AutoMapper finds a same-named member. Unlike
            // the bus request map, it is not trimmed.
            CreateMap<CommandTypeQuery, CommandTypeDomainQuery>()
                .ForMember(dst => dst.Cursor, opt => opt.MapFrom(src => MapCursor(src)))
                .ForMember(dst => dst.Limit, opt => opt.MapFrom(src => src.Limit))
                .ForMember(dst => dst.Name, opt => opt.MapFrom(src => Trim(src.Name)))
                .ForMember(dst => dst.Category, opt => opt.MapFrom(src => Trim(src.Category)))
                .ForMember(dst => dst.Tag, opt => opt.MapFrom(src => Trim(src.Tag)));
            #endregion

            #region CommandTypes Imports
            CreateMap<CommandTypeDomainQueryResponse, CommandTypeQueryResponse>()
                .ForMember(dst => dst.Cursor, opt => opt.MapFrom(src => MapCursor(src)));
            #endregion

            #region Devices Exports
            // OnlyIntegration is passed through unchanged. Every text filter is trimmed and the
            // division filter comes from the user context, as in the other request maps.
            CreateMap<IDevicesRequest, DeviceDomainQuery>()
                .ForMember(dst => dst.Cursor, opt => opt.MapFrom(src => MapCursor(src)))
                .ForMember(dst => dst.Limit, opt => opt.MapFrom(src => MapLimit(src.PagingRequest)))
                .ForMember(dst => dst.DeviceId, opt => opt.MapFrom(src => Trim(src.DeviceId)))
                .ForMember(dst => dst.DeviceName, opt => opt.MapFrom(src => Trim(src.DeviceName)))
                .ForMember(dst => dst.DeviceTypeId, opt => opt.MapFrom(src => Trim(src.DeviceTypeId)))
                .ForMember(dst => dst.FilterDivisionIds, opt => opt.MapFrom(src => GetDivisionIds(src.UserContext)))
                .ForMember(dst => dst.OnlyIntegration, opt => opt.MapFrom(src => src.OnlyIntegration));

            // The internal device query maps Name to Name, while the bus request fills DeviceName.
            // The two paths feed different members of DeviceDomainQuery, so code reading the
            // result must handle both.
            CreateMap<DeviceQuery, DeviceDomainQuery>()
                .ForMember(dst => dst.Cursor, opt => opt.MapFrom(src => MapCursor(src)))
                .ForMember(dst => dst.Limit, opt => opt.MapFrom(src => src.Limit))
                .ForMember(dst => dst.Name, opt => opt.MapFrom(src => Trim(src.Name)));
            #endregion
        }
    }
}
