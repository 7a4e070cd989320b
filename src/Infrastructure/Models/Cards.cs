using System;

namespace Ixdalin.Sybefen.Infrastructure.Models
{
    /// <summary>
    /// A card of the store, the credential of the service layer.
    /// </summary>
    public class Cards
    {
        public string Cardid { get; set; }

        public string? Persid { get; set; }

        /// <summary>
        /// Id of the division the card belongs to.
        /// </summary>
        public string Clientid { get; set; }

        public string? Cardno { get; set; }

        public DateTime? Validfrom { get; set; }

        public DateTime? Validuntil { get; set; }
    }
}
