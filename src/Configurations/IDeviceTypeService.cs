using Ixdalin.Sybefen.Services.Models.Configurations;

namespace Ixdalin.Sybefen.Services.Configurations
{
    /// <summary>
    /// Provides method for querying device types.
    /// </summary>
    public interface IDeviceTypeService : IDomainPagedEntityService<DeviceType, DeviceTypeDomainQuery, DeviceTypeDomainQueryResponse>
    {
    }
}
