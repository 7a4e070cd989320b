namespace Ixdalin.Sybefen.Queries.Models
{
    /// <summary>
    /// An area of the store with its limit and current counts.
    /// </summary>
    public class SybefenArea
    {
        public string Id { get; set; }

        public string Name { get; set; }

        public string? Description { get; set; }

        public string? ParentId { get; set; }

        public string? DivisionId { get; set; }

        public bool IsParking { get; set; }

        public int MaxNo { get; set; }

        public int CountCars { get; set; }

        public int CountPersons { get; set; }
    }
}
