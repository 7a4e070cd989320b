/*
 * Plain mutable holder for one threat level. No property is validated or given a value beyond the
 * C# defaults.
 */
namespace Ixdalin.Sybefen.Services.Models.Configurations
{
    /// <summary>
    /// threatlevel structure
    /// </summary>
    public class ThreatLevel
    {
        public string Id { get; set; }

        public int Number { get; set; }

        public string Name { get; set; }

        public string Description { get; set; }

        public bool IsActive { get; set; }
    }
}
