namespace Ixdalin.Sybefen.Services.Models.Configurations
{
    /// <summary>
    /// ThreatLevel query structure
    /// </summary>
    public class ThreatLevelDomainQuery : DomainQuery
    {
        /// <summary>
        /// When null, no id filter is set. When IsActive is null, no active-state filter is set.
        /// </summary>
        public string Id { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether the threat level is active.
        /// </summary>
        /// <value>
        /// <c>true</c> if active; otherwise, <c>false</c>.
        /// </value>
        public bool? IsActive { get; set; }
    }
}
