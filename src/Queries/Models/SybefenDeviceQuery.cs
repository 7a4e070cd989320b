namespace Ixdalin.Sybefen.Queries.Models
{
    /// <summary>
    /// Filters and paging of a device query. A filter that is not set does not apply.
    /// </summary>
    public class SybefenDeviceQuery
    {
        public string[] DivisionIds { get; set; }

        public string DeviceId { get; set; }

        /// <summary>
        /// Text contained in the device name.
        /// </summary>
        public string DisplayText { get; set; }

        public string Type { get; set; }

        public string Family { get; set; }

        public string DeviceGroupId { get; set; }

        public int Limit { get; set; }

        public string Cursor { get; set; }
    }
}
