/*
 * Tests the event type service and adapter over five seeded event types, four of them visible. A
 * lookup by number returns one result, which is null when the number is not found. Plain and
 * name-filtered queries page through the store, while category and tag queries are filtered and
 * paged in memory. In both cases results come in descending numeric order and NextCursor is the
 * first number of the next page.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Ixdalin.Sybefen.Queries.Models;
using Ixdalin.Sybefen.Services.Events;
using Ixdalin.Sybefen.Services.Models.Events;
using Xunit;

namespace Ixdalin.Sybefen.Services.Tests
{
    public sealed class EventTypeTests : IDisposable
    {
        private readonly SybefenHost _host = new SybefenHost();

        public EventTypeTests()
        {
            _host.Add(
                new SybefenEventType { Number = "16777985", Name = "Access granted", IsVisible = true, Properties = { ["severity"] = "1" } },
                new SybefenEventType { Number = "16778258", Name = "Access denied", IsVisible = true },
                new SybefenEventType { Number = "16778244", Name = "Card blocklisted", IsVisible = true },
                new SybefenEventType { Number = "999", Name = "Unknown", IsVisible = true },
                new SybefenEventType { Number = "1000", Name = "Hidden access" });
        }

        public void Dispose() => _host.Dispose();

        private Task<EventTypeDomainQueryResponse> QueryAsync(EventTypeDomainQuery query) => _host.Get<IEventTypeService>().QueryAsync(query);

        private static void AssertPage(EventTypeDomainQueryResponse page, string nextCursor, params string[] ids)
        {
            Assert.Equal(ids, page.Results.Select(e => e.Id));
            Assert.Equal(nextCursor, page.NextCursor);
        }

        [Fact]
        public async Task An_event_type_is_found_by_its_number()
        {
            // EventTypeId takes precedence over Name: the name ignored would match nothing, yet
            // the event type is returned.
            var eventType = (await QueryAsync(new EventTypeDomainQuery { EventTypeId = "16777985", Name = "ignored" })).Results.Single();

            // The description repeats the name.
            Assert.Equal(("16777985", "Access granted", "Access granted"), (eventType.Id, eventType.Name, eventType.Description));
            Assert.Equal(new[] { "EventCategories.AccessGranted" }, eventType.Categories);
            Assert.Equal(new[] { "Integration" }, eventType.Tags);
            Assert.Equal("1", eventType.Properties["severity"]);

            // A non-numeric or unknown number yields a list holding one null, not an empty list.
            Assert.Null((await QueryAsync(new EventTypeDomainQuery { EventTypeId = "abc" })).Results.Single());
            Assert.Null((await QueryAsync(new EventTypeDomainQuery { EventTypeId = "123" })).Results.Single());
        }

        [Fact]
        public async Task Visible_event_types_page_in_the_store_by_number()
        {
            // The hidden type 1000 never appears. The second query starts at the cursor 16777985
            // and ends with a null cursor.
            var first = await QueryAsync(new EventTypeDomainQuery { Limit = 2 });
            AssertPage(first, "16777985", "16778258", "16778244");
            AssertPage(await QueryAsync(new EventTypeDomainQuery { Limit = 2, Cursor = first.NextCursor }), null, "16777985", "999");

            var byName = await QueryAsync(new EventTypeDomainQuery { Name = "Access", Limit = 1 });
            // Access matches the names of three visible types; Limit 1 returns the highest number
            // and points the cursor at the next match.
            AssertPage(byName, "16777985", "16778258");
        }

        [Fact]
        public async Task Event_types_by_category_or_tag_page_in_memory()
        {
            // Both 16778258 and 16778244 fall in the access denied category, and the category
            // matches regardless of case.
            var first = await QueryAsync(new EventTypeDomainQuery { Category = "eventcategories.accessdenied", Limit = 1 });
            AssertPage(first, "16778244", "16778258");
            var second = await QueryAsync(new EventTypeDomainQuery { Category = "EventCategories.AccessDenied", Limit = 1, Cursor = first.NextCursor });
            AssertPage(second, null, "16778244");

            var tagged = await QueryAsync(new EventTypeDomainQuery { Tag = "Integration", Limit = 2 });
            AssertPage(tagged, "16777985", "16778258", "16778244");
        }

        [Theory]
        [InlineData("16777985", "EventCategories.AccessGranted")]
        [InlineData("16778258", "EventCategories.AccessDenied", "EventCategories.AccessDenied.AccessRequestDenied", "EventCategories.Warning")]
        [InlineData("16778244", "EventCategories.AccessDenied", "EventCategories.AccessDenied.Blacklisted", "EventCategories.Alarm")]
        [InlineData("999")]
        public void The_adapter_sets_categories_and_tags_by_number(string number, params string[] categories)
        {
            // The adapter is called directly with a bare event type, so its categories depend only
            // on the number.
            var eventType = _host.Get<IEventTypeAdapter>().Transform(new SybefenEventType { Number = number, Name = "Event" });

            Assert.Equal(categories, eventType.Categories);
            // Numbers that have categories are tagged Integration, while 999 gets neither.
            Assert.Equal(categories.Length > 0 ? new[] { "Integration" } : new string[0], eventType.Tags);
        }

    }
}
