namespace Ixdalin.Sybefen.Services.Models.Configurations
{
    /// <summary>
    /// Provides a paged response related to the asked query.
    /// </summary>
    /// <seealso cref="Ixdalin.Sybefen.Services.Models.Configurations.DeviceQuery" />
    public class DeviceQueryResponse : PagedResponse<Device>
    {
    }
}
