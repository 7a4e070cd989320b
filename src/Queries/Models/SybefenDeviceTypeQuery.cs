namespace Ixdalin.Sybefen.Queries.Models
{
    /// <summary>
    /// Asks for all device types.
    /// </summary>
    public class SybefenDeviceTypeQuery
    {
    }
}
