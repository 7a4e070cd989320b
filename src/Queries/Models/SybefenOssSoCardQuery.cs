namespace Ixdalin.Sybefen.Queries.Models
{
    /// <summary>
    /// Looks up a card by its code data and card type.
    /// </summary>
    public class SybefenOssSoCardQuery
    {
        public string CodeData { get; set; }

        public int CardType { get; set; }
    }
}
