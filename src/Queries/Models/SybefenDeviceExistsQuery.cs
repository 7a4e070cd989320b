namespace Ixdalin.Sybefen.Queries.Models
{
    /// <summary>
    /// Asks whether a device of a type exists in the divisions.
    /// </summary>
    public class SybefenDeviceExistsQuery
    {
        public string Type { get; set; }

        public string[] DivisionIds { get; set; }
    }
}
