/*
 * Tests the area service against a host seeded in the constructor with four areas, two entrances
 * linking them and two readers grouped under those entrances. Each test queries the service and
 * checks the areas it maps: type, type name, count, parent, reader ids and tags, the area type
 * filter, and filtering by id and division with cursor paging. xUnit builds the class anew for
 * each test, so every test starts from the same seed, and Dispose releases its host.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Ixdalin.Sybefen.Queries.Models;
using Ixdalin.Sybefen.Services.Configurations;
using Ixdalin.Sybefen.Services.Models.Configurations;
using Xunit;

namespace Ixdalin.Sybefen.Services.Tests
{
    public sealed class AreaTests : IDisposable
    {
        private readonly SybefenHost _host = new SybefenHost();

        public AreaTests()
        {
            // E1 leads from A1 to A3 and E2 from A1 to A4 through their areasrc and areadest
            // properties. R1 and R2 join those entrances through DeviceGroupId, so an area is
            // expected to list the readers of the entrances that touch it.
            _host.Add(
                new SybefenArea { Id = "A1", Name = "Lobby", MaxNo = 50, CountPersons = 7, CountCars = 1 },
                new SybefenArea { Id = "A2", Name = "Garage", IsParking = true, MaxNo = 20, CountCars = 3, CountPersons = 9 },
                new SybefenArea { Id = "A3", Name = "Vault", ParentId = "A1" },
                new SybefenArea { Id = "A4", Name = "Yard" },
                new SybefenDevice { Id = "E1", Type = "10a", DisplayText = "Vault door", Family = "ENTRANCE", Properties = { ["areasrc"] = "A1", ["areadest"] = "A3" } },
                new SybefenDevice { Id = "E2", Type = "01r", DisplayText = "Yard door", Family = "ENTRANCE", Properties = { ["areasrc"] = "A1", ["areadest"] = "A4" } },
                new SybefenDevice { Id = "R1", Type = "RDR", DisplayText = "Vault reader", Family = "READER", DeviceGroupId = "E1" },
                new SybefenDevice { Id = "R2", Type = "RDR", DisplayText = "Yard reader", Family = "READER", DeviceGroupId = "E2" });
        }

        public void Dispose() => _host.Dispose();

        /// <summary>
        /// A null type name applies no type filter. Results are keyed by id for the lookups below.
        /// </summary>
        private async Task<Dictionary<string, Area>> AreasAsync(string areaTypeId = null)
        {
            var response = await _host.Get<IAreaService>().QueryAsync(new AreaDomainQuery { AreaTypeId = areaTypeId });
            return response.Results.ToDictionary(e => e.Id);
        }

        [Fact]
        public async Task Areas_get_their_type_count_and_reader_ids()
        {
            var areas = await AreasAsync();

            // A1 is not a parking area, so Count is its 7 persons, not its 1 car. It has no parent
            // in the store, yet the test expects the fixed parent id shown here.
            Assert.Equal((AreaType.Default, "No Position", 7, "FF00000900000001"), (areas["A1"].Type, areas["A1"].TypeName, areas["A1"].Count, areas["A1"].ParentId));
            Assert.Equal(new[] { "R1", "R2" }, areas["A1"].DeviceIds.OrderBy(e => e));
            // For the parking area the count flips to its 3 cars, not its 9 persons. DeviceIds
            // stays empty because no entrance touches A2.
            Assert.Equal((AreaType.Parking, "Parking", 3, 20), (areas["A2"].Type, areas["A2"].TypeName, areas["A2"].Count, areas["A2"].MaxNo));
            Assert.Empty(areas["A2"].DeviceIds);
            Assert.Equal((AreaType.Arming, "Arming zone", "A1"), (areas["A3"].Type, areas["A3"].TypeName, areas["A3"].ParentId));
            Assert.Equal(new[] { "R1" }, areas["A3"].DeviceIds);
            Assert.Equal((AreaType.MusterPoint, "Muster point"), (areas["A4"].Type, areas["A4"].TypeName));
            Assert.Equal(new[] { "R2" }, areas["A4"].DeviceIds);
            Assert.All(areas.Values, e => Assert.Equal(new[] { "Integration" }, e.Tags));
        }

        [Fact]
        public async Task Areas_are_filtered_by_area_type_and_an_unknown_type_throws()
        {
            // The lowercase name is accepted for the Parking type. The name Default matches every
            // non-parking area, including those mapped as Arming and MusterPoint, in descending id
            // order. A name that is no area type throws ArgumentException rather than giving an
            // empty page.
            Assert.Equal(new[] { "A2" }, (await AreasAsync("parking")).Keys);
            Assert.Equal(new[] { "A4", "A3", "A1" }, (await AreasAsync("Default")).Keys);
            await Assert.ThrowsAsync<ArgumentException>(() => AreasAsync("Lobby"));
        }

        [Fact]
        public async Task Areas_are_filtered_by_id_and_division_and_paged()
        {
            // B1 is the only area with a division, and it sorts ahead of every A id in the
            // descending order.
            _host.Add(new SybefenArea { Id = "B1", Name = "Office", DivisionId = "D2" });
            var service = _host.Get<IAreaService>();

            Assert.Equal("A3", (await service.QueryAsync(new AreaDomainQuery { AreaId = "A3" })).Results.Single().Id);
            Assert.Equal("B1", (await service.QueryAsync(new AreaDomainQuery { DivisionIds = new[] { "D2" } })).Results.Single().Id);

            // Trace: the full order is B1, A4, A3, A2, A1. A limit of 2 gives B1 and A4, with the
            // cursor set to A3, the first id of the next page. Starting from A3 with a limit of 3
            // takes the remaining three, so the cursor is null.
            var first = await service.QueryAsync(new AreaDomainQuery { Limit = 2 });
            Assert.Equal(new[] { "B1", "A4" }, first.Results.Select(e => e.Id));
            Assert.Equal("A3", first.NextCursor);
            var last = await service.QueryAsync(new AreaDomainQuery { Limit = 3, Cursor = first.NextCursor });
            Assert.Equal(new[] { "A3", "A2", "A1" }, last.Results.Select(e => e.Id));
            Assert.Null(last.NextCursor);
        }
    }
}
