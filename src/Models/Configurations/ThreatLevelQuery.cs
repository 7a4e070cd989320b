namespace Ixdalin.Sybefen.Services.Models.Configurations
{

    /// <summary>
    /// ThreatLevel query structure
    /// </summary>
    public class ThreatLevelQuery
    {
        /// <summary>
        /// Gets or sets a value indicating whether the threat level is active.
        /// </summary>
        /// <value>
        /// <c>true</c> if active; otherwise, <c>false</c>.
        /// </value>
        public bool? IsActive { get; set; }
    }
}
