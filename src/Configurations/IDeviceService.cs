using System.Threading.Tasks;
using Ixdalin.Sybefen.Services.Models.Configurations;

namespace Ixdalin.Sybefen.Services.Configurations
{
    /// <summary>
    /// Provides method for querying devices.
    /// </summary>
    public interface IDeviceService : IDomainPagedEntityService<Device, DeviceDomainQuery, DeviceDomainQueryResponse>
    {
        /// <summary>
        /// Checks whether device with the specified macAddress exists
        /// </summary>
        /// <remarks>
        /// Use this method to check whether a device with the specified macAddress already exists
        /// </remarks>
        /// <param name="query">Device query containing information about the desired device</param>
        /// <returns>Boolean value that specifies whether device with the specified macAddress exists</returns>
        Task<bool> HasRedundantMacAsync(DeviceConfigurationDomainQuery query);
    }
}
