/*
 * Adds no members and carries only what DomainQuery defines.
 */
namespace Ixdalin.Sybefen.Services.Models.Configurations
{
    public class DeviceConfigurationDomainQuery : DomainQuery
    {
    }
}
