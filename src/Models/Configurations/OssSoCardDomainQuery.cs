/*
 * Paged query carrying a required code data string of at most 16 characters and a card type.
 */
using System.ComponentModel.DataAnnotations;
using Ixdalin.MessageBroker.Contracts.Enums;

namespace Ixdalin.Sybefen.Services.Models.Configurations
{
    /// <summary>
    /// OssSo card query structure
    /// </summary>
    public class OssSoCardDomainQuery : DomainPagedQuery
    {
        [StringLength(16)]
        [Required]
        public string CodeData { get; set; }

        /// <summary>
        /// This is not nullable, so an unset value is the enum's zero.
        /// </summary>
        public CardType CardType { get; set; }
    }
}
