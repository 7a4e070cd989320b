namespace Ixdalin.Sybefen.Services.Models.Configurations
{
    /// <summary>
    /// Area query structure
    /// </summary>
    public class AreaDomainQuery : DomainPagedQuery
    {
        /// <summary>
        /// Gets or sets the id of the area.
        /// </summary>
        public string AreaId { get; set; }

        /// <summary>
        /// Gets or sets the area type id.
        /// </summary>
        public string AreaTypeId { get; set; }
    }
}
