/*
 * Tests the credential holder and credential services over a seeded store with three persons in
 * divisions D1 and D2, three cards and one photo. Every query is limited to division ids:
 * HoldersAsync fills in D1 when a query names none, while credential queries pass their divisions
 * explicitly. Holders carry their cards and optional properties taken from the person, company and
 * class. Credentials carry the card number, holder and validity dates. Both services return ids in
 * descending order, and NextCursor is the first id of the next page.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Ixdalin.Sybefen.Infrastructure.Models;
using Ixdalin.Sybefen.Services.Credentials;
using Ixdalin.Sybefen.Services.Models.Credentials;
using Xunit;

namespace Ixdalin.Sybefen.Services.Tests
{
    public sealed class CredentialTests : IDisposable
    {
        private readonly SybefenHost _host = new SybefenHost();

        public CredentialTests()
        {
            // P001 is the only fully filled holder; P002 has none of the optional fields, which is
            // why its Properties are expected to be empty.
            _host.Add(
                new Persons
                {
                    Persid = "P001", Clientid = "D1", Lastname = "Miller", Firstname = "Anna", Sex = 2, Dateofbirth = "1980-01-02",
                    Company = new Companies { Companyid = "C1", Name = "Acme" },
                    PersclassNavigation = new Persclasses { Persclassid = "E", Displaytextcustomer = "Employee" },
                    Cards =
                    {
                        new Cards { Cardid = "K001", Clientid = "D1", Cardno = "1001", Validfrom = new DateTime(2020, 1, 2, 3, 4, 5), Validuntil = new DateTime(2030, 6, 7, 8, 9, 10) },
                        new Cards { Cardid = "K002", Clientid = "D1", Cardno = "1002" }
                    }
                },
                new Persons { Persid = "P002", Clientid = "D1", Lastname = "Smith", Firstname = "Bob" },
                new Persons { Persid = "P003", Clientid = "D2", Lastname = "Miller", Firstname = "Carl" },
                new Cards { Cardid = "K003", Clientid = "D2", Cardno = "2001" },
                new Photos { Id = "F1", Persid = "P001", ImageType = "image/png", Image = new byte[] { 1, 2, 3 } });
        }

        public void Dispose() => _host.Dispose();

        private Task<CredentialHolderDomainQueryResponse> HoldersAsync(CredentialHolderDomainQuery query)
        {
            // D1 is filled in only when the query names no division, so tests that set
            // DivisionIds, such as the D1+D2 and D9 cases, keep their own.
            if (query.DivisionIds.Count == 0)
            {
                query.DivisionIds = new[] { "D1" };
            }
            return _host.Get<ICredentialHolderService>().QueryAsync(query);
        }

        private async Task<string[]> CredentialIdsAsync(CredentialDomainQuery query)
        {
            var response = await _host.Get<ICredentialService>().QueryAsync(query);
            return response.Results.Select(e => e.Id).ToArray();
        }

        [Fact]
        public async Task A_holder_comes_with_its_credentials_and_properties()
        {
            var holder = (await HoldersAsync(new CredentialHolderDomainQuery { CredentialHolderId = "P001" })).Results.Single();

            Assert.Equal(("P001", "Miller", "Anna"), (holder.Id, holder.LastName, holder.FirstName));
            // The order of a holder's credentials is not asserted, so they are sorted before the
            // comparison.
            Assert.Equal(new[] { "K001", "K002" }, holder.Credentials.Select(e => e.Id).OrderBy(e => e));
            // Sex is stored as an int and returned in string form; class and company show their
            // display text and name.
            Assert.Equal("2", holder.Properties["CredentialHolderPropertiesKeys.Sex"]);
            Assert.Equal("1980-01-02", holder.Properties["CredentialHolderPropertiesKeys.BirthDate"]);
            Assert.Equal("Employee", holder.Properties["CredentialHolderPropertiesKeys.PersClass"]);
            Assert.Equal("Acme", holder.Properties["CredentialHolderPropertiesKeys.CompanyName"]);

            var bare = (await HoldersAsync(new CredentialHolderDomainQuery { CredentialHolderId = "P002" })).Results.Single();
            // Properties hold only values that are set, so a holder without any has an empty map
            // rather than keys with null values.
            Assert.Empty(bare.Properties);
            Assert.Empty(bare.Credentials);
        }

        [Fact]
        public async Task Holders_are_filtered_by_id_names_company_and_division()
        {
            async Task<string[]> Ids(CredentialHolderDomainQuery query) => (await HoldersAsync(query)).Results.Select(e => e.Id).ToArray();

            Assert.Equal(new[] { "P002" }, await Ids(new CredentialHolderDomainQuery { CredentialHolderId = "P002" }));
            // LastName and FirstName match on part of the name, while CompanyName needs the whole
            // name, so Acm finds nobody.
            Assert.Equal(new[] { "P001" }, await Ids(new CredentialHolderDomainQuery { LastName = "Mill" }));
            Assert.Equal(new[] { "P002" }, await Ids(new CredentialHolderDomainQuery { FirstName = "Bo" }));
            Assert.Equal(new[] { "P001" }, await Ids(new CredentialHolderDomainQuery { CompanyName = "Acme" }));
            Assert.Empty(await Ids(new CredentialHolderDomainQuery { CompanyName = "Acm" }));
            // With both divisions, Miller matches P001 in D1 and P003 in D2, returned in
            // descending id order.
            Assert.Equal(new[] { "P003", "P001" }, await Ids(new CredentialHolderDomainQuery { LastName = "Miller", DivisionIds = new[] { "D1", "D2" } }));
            Assert.Empty(await Ids(new CredentialHolderDomainQuery { DivisionIds = new[] { "D9" } }));
        }

        [Fact]
        public async Task Holders_page_descending_with_the_cursor_as_an_inclusive_upper_bound()
        {
            // Without other filters D1 holds P001 and P002; descending order puts P002 first, and
            // NextCursor names P001.
            var first = await HoldersAsync(new CredentialHolderDomainQuery { Limit = 1 });
            Assert.Equal("P002", first.Results.Single().Id);
            Assert.Equal("P001", first.NextCursor);

            // The cursor is inclusive: passing P001 returns P001 itself, and with nothing after it
            // NextCursor is null.
            var last = await HoldersAsync(new CredentialHolderDomainQuery { Limit = 1, Cursor = first.NextCursor });
            Assert.Equal("P001", last.Results.Single().Id);
            Assert.Null(last.NextCursor);
        }

        [Fact]
        public async Task A_photo_is_given_only_inside_the_allowed_divisions()
        {
            var service = _host.Get<ICredentialHolderService>();

            // A photo is returned with its id, holder id, MIME type and bytes when the holder lies
            // in one of the given divisions.
            var photo = await service.GetPhotoAsync("P001", new[] { "D1" });
            Assert.Equal(("F1", "P001", "image/png"), (photo.Id, photo.CredentialHolderId, photo.ImageType));
            Assert.Equal(new byte[] { 1, 2, 3 }, photo.Image);

            // The same photo asked for from an unlisted division gives null, and so does an
            // unknown holder. Only an empty holder id throws.
            Assert.Null(await service.GetPhotoAsync("P001", new[] { "D2" }));
            Assert.Null(await service.GetPhotoAsync("P404", new[] { "D1" }));
            await Assert.ThrowsAsync<ArgumentNullException>(() => service.GetPhotoAsync("", new[] { "D1" }));
        }

        [Fact]
        public async Task Credentials_are_filtered_by_id_holder_number_and_division()
        {
            var both = new[] { "D1", "D2" };
            Assert.Equal(new[] { "K001" }, await CredentialIdsAsync(new CredentialDomainQuery { CredentialId = "K001", DivisionIds = both }));
            // Both of P001's cards come back, with K002 before K001 because of the descending
            // order.
            Assert.Equal(new[] { "K002", "K001" }, await CredentialIdsAsync(new CredentialDomainQuery { CredentialHolderId = "P001", DivisionIds = both }));
            // The number filter 20 finds only card number 2001, in D2.
            Assert.Equal(new[] { "K003" }, await CredentialIdsAsync(new CredentialDomainQuery { CredentialNo = "20", DivisionIds = both }));
            Assert.Equal(new[] { "K003" }, await CredentialIdsAsync(new CredentialDomainQuery { DivisionIds = new[] { "D2" } }));
        }

        [Fact]
        public async Task Credentials_page_and_carry_their_properties()
        {
            var service = _host.Get<ICredentialService>();
            var first = await service.QueryAsync(new CredentialDomainQuery { DivisionIds = new[] { "D1" }, Limit = 1 });
            // Limit 1 over D1's cards gives K002, with K001 as the cursor for the next page.
            Assert.Equal(("K002", "K001"), (first.Results.Single().Id, first.NextCursor));

            var credential = (await service.QueryAsync(new CredentialDomainQuery { DivisionIds = new[] { "D1" }, Limit = 1, Cursor = first.NextCursor })).Results.Single();
            Assert.Equal("P001", credential.CredentialHolderId);
            Assert.Equal("1001", credential.Properties["CredentialPropertiesKeys.CredentialNo"]);
            Assert.Equal("P001", credential.Properties["CredentialPropertiesKeys.CredentialHolderId"]);
            // Validity dates are rendered from the stored DateTime values as a universal sortable
            // string ending in Z.
            Assert.Equal("2020-01-02 03:04:05Z", credential.Properties["CredentialPropertiesKeys.ValidFromDate"]);
            Assert.Equal("2030-06-07 08:09:10Z", credential.Properties["CredentialPropertiesKeys.ValidUntilDate"]);

            var unassigned = (await service.QueryAsync(new CredentialDomainQuery { DivisionIds = new[] { "D2" } })).Results.Single();
            // A card without a holder or dates has only the card number key, so absent values are
            // left out instead of being stored empty.
            Assert.Equal(new[] { "CredentialPropertiesKeys.CredentialNo" }, unassigned.Properties.Keys);
        }
    }
}
