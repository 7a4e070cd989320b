namespace Ixdalin.Sybefen.Infrastructure.Models
{
    /// <summary>
    /// The class of a person, such as employee or visitor.
    /// </summary>
    public class Persclasses
    {
        public string Persclassid { get; set; }

        public string? Displaytextcustomer { get; set; }
    }
}
