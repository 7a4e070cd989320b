namespace Ixdalin.Sybefen.Queries.Models
{
    /// <summary>
    /// A threat level of the store. Active is 1 while the level is active.
    /// </summary>
    public class SybefenThreatLevel
    {
        public string Id { get; set; }

        public int Number { get; set; }

        public string Name { get; set; }

        public string? Description { get; set; }

        public int Active { get; set; }
    }
}
