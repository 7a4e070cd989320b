namespace Ixdalin.Sybefen.Services.Models.Configurations
{
    /// <summary>
    /// Paged response of the <see cref="Ixdalin.Sybefen.Services.Models.Configurations.DeviceTypeQuery"/>
    /// </summary>
    /// <seealso cref="Ixdalin.Sybefen.Services.Models.Configurations.DeviceTypeQuery" />
    public class DeviceTypeQueryResponse : PagedResponse<DeviceType>
    {
    }
}
