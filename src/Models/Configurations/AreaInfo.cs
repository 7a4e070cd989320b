namespace Ixdalin.Sybefen.Services.Models.Configurations
{
    /// <summary>
    /// The information about an Area.
    /// </summary>
    internal sealed class AreaInfo
    {
        /// <summary>
        /// Pairs an area type with its display name. Both are kept read-only after construction.
        /// </summary>
        public AreaInfo(AreaType areaType, string name)
        {
            this.AreaType = areaType;
            this.TypeName = name;
        }

        /// <summary>
        /// Gets the type of the area.
        /// </summary>
        public AreaType AreaType { get; }

        /// <summary>
        /// Gets the type name.
        /// </summary>
        public string TypeName { get; }
    }
}
