namespace Ixdalin.Sybefen.Infrastructure.Models
{
    /// <summary>
    /// The photo of a person.
    /// </summary>
    public class Photos
    {
        public string Id { get; set; }

        public string Persid { get; set; }

        public string? ImageType { get; set; }

        public byte[]? Image { get; set; }
    }
}
