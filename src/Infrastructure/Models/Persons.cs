using System.Collections.Generic;

namespace Ixdalin.Sybefen.Infrastructure.Models
{
    /// <summary>
    /// A person of the store, the credential holder of the service layer.
    /// </summary>
    public class Persons
    {
        public string Persid { get; set; }

        /// <summary>
        /// Id of the division the person belongs to.
        /// </summary>
        public string Clientid { get; set; }

        public string Lastname { get; set; }

        public string? Firstname { get; set; }

        public int? Sex { get; set; }

        public string? Dateofbirth { get; set; }

        public string? Companyid { get; set; }

        public string? Persclass { get; set; }

        public Companies? Company { get; set; }

        public Persclasses? PersclassNavigation { get; set; }

        public ICollection<Cards> Cards { get; set; } = new List<Cards>();
    }
}
