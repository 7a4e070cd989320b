namespace Ixdalin.Sybefen.Infrastructure.Models
{
    /// <summary>
    /// The company a person works for.
    /// </summary>
    public class Companies
    {
        public string Companyid { get; set; }

        public string? Name { get; set; }
    }
}
