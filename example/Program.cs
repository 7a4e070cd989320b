// The host's part around the library: logging, AddSybefen with SQLite in memory in place of SQL
// Server, a few rows, MassTransit in memory with the command executor stand-in, and a caller.
// Then each service answers once.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Security.Claims;
using AutoMapper;
using Ixdalin.MessageBroker.Contracts.Payloads;
using Ixdalin.MessageBroker.Contracts.RequestResponse;
using Ixdalin.MessageBroker.Contracts.RequestResponse.Commands;
using Ixdalin.MessageBroker.Contracts.RequestResponse.Devices;
using Ixdalin.Sybefen.Infrastructure;
using Ixdalin.Sybefen.Infrastructure.Models;
using Ixdalin.Sybefen.Queries.Models;
using Ixdalin.Sybefen.Services.Commands;
using Ixdalin.Sybefen.Services.Configurations;
using Ixdalin.Sybefen.Services.Credentials;
using Ixdalin.Sybefen.Services.Events;
using Ixdalin.Sybefen.Services.Extensions;
using Ixdalin.Sybefen.Services.Models.Commands;
using Ixdalin.Sybefen.Services.Models.Configurations;
using Ixdalin.Sybefen.Services.Models.Credentials;
using Ixdalin.Sybefen.Services.Models.Events;
using MassTransit;
using Microsoft.AspNetCore.Http;
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;

// An in-memory SQLite database lives only while a connection to it stays open. So this one
// connection is opened here and handed to the context, and disposing it at the end of the program
// discards every seeded row.
using var connection = new SqliteConnection("Data Source=:memory:");
connection.Open();

var services = new ServiceCollection();
services.AddLogging(logging => logging.AddConsole().SetMinimumLevel(LogLevel.Warning));
// Registers the library's services and context. The database setup this call adds for the context
// is taken out again just below.
services.AddSybefen(new DatabaseOptions { ConnectionString = "Server=localhost;Database=Sybefen" });
// Every options configuration registered for SybefenContext is removed, so the SQLite setting
// added next is the only one the context gets and no second database provider is configured beside
// it. ToList copies the matches first, because removing from the collection while enumerating it
// throws.
foreach (var descriptor in services.Where(e => e.ServiceType == typeof(IDbContextOptionsConfiguration<SybefenContext>)).ToList())
{
    services.Remove(descriptor);
}
services.ConfigureDbContext<SybefenContext>(options => options.UseSqlite(connection));
// No HTTP request runs here, so the accessor is given one fixed context. Services that read the
// current user through IHttpContextAccessor see a client_id claim of "example" and the loopback
// address.
var caller = new DefaultHttpContext { User = new ClaimsPrincipal(new ClaimsIdentity(new[] { new Claim("client_id", "example") })) };
caller.Connection.RemoteIpAddress = IPAddress.Loopback;
services.AddSingleton<IHttpContextAccessor>(new HttpContextAccessor { HttpContext = caller });
// The executor instance is registered before AddMassTransit. Its constructor argument is the same
// text as the id of reader R1, which is seeded below and targeted by the command.
services.AddSingleton(new Ixdalin.CommandExecutor.CommandExecutor("R1"));
// Makes the command executor the consumer of an in-memory bus and registers a request client for
// ICommandExecutionRequest. ConfigureEndpoints creates a receive endpoint for each registered
// consumer, so requests sent through that client reach it without an external broker.
services.AddMassTransit(x =>
{
    x.AddConsumer<Ixdalin.CommandExecutor.CommandExecutor>();
    x.AddRequestClient<ICommandExecutionRequest>();
    x.UsingInMemory((context, cfg) => cfg.ConfigureEndpoints(context));
});

// Using declarations dispose in reverse order: the scope first, then the provider, and the SQLite
// connection last, so the database outlives every service that uses it.
await using var provider = services.BuildServiceProvider();
await using var scope = provider.CreateAsyncScope();
var get = scope.ServiceProvider;
var bus = get.GetRequiredService<IBusControl>();
// No hosted service starts the bus in this program, so it is started by hand before the command is
// sent and stopped at the end.
await bus.StartAsync();

var db = get.GetRequiredService<SybefenContext>();
// EnsureCreated builds the tables from the model of SybefenContext. The fresh in-memory database
// has none, and every insert and query below would fail without them.
db.Database.EnsureCreated();
// The division-scoped rows all carry D1. E1's properties name A1 and A2, and R1 is grouped under
// E1. M1 has type REDUNDANT_MAC, which IntegrationConstants blacklists; READER and MAC are listed
// families there, while ENTRANCE is not.
db.AddRange(
    new Persons
    {
        Persid = "P001", Clientid = "D1", Lastname = "Miller", Firstname = "Anna", Company = new Companies { Companyid = "C1", Name = "Acme" },
        Cards = { new Cards { Cardid = "K001", Clientid = "D1", Cardno = "1001", Validfrom = new DateTime(2026, 1, 1) } }
    },
    new Photos { Id = "F1", Persid = "P001", ImageType = "image/png", Image = new byte[] { 137, 80, 78, 71 } },
    new SybefenArea { Id = "A1", Name = "Lobby", MaxNo = 50, CountPersons = 7, DivisionId = "D1" },
    new SybefenArea { Id = "A2", Name = "Vault", DivisionId = "D1" },
    new SybefenDevice { Id = "E1", Type = "10a", DisplayText = "Vault door", Family = "ENTRANCE", DivisionId = "D1", Properties = { ["areasrc"] = "A1", ["areadest"] = "A2" } },
    new SybefenDevice { Id = "R1", Type = "RDR", DisplayText = "Vault reader", Family = "READER", DeviceGroupId = "E1", DivisionId = "D1" },
    new SybefenDevice { Id = "M1", Type = "REDUNDANT_MAC", DisplayText = "Standby controller", Family = "MAC", DivisionId = "D1" },
    new SybefenDeviceType { Type = "RDR", DisplayText = "Reader", Family = "READER" },
    new SybefenEventType { Number = "16777985", Name = "Access granted", IsVisible = true },
    new SybefenThreatLevel { Id = "T1", Number = 1, Name = "Lockdown", Active = 1 },
    new SybefenOssSoCard { CodeData = "C0FFEE", CardType = 1, CredentialHolderId = "P001", CardValidFrom = DateTime.Now.AddDays(-1) });
// SaveChanges also inserts the company and the card reached through the person's navigations. It
// fills in Companyid and the card's Persid from the relationships set up in OnModelCreating.
db.SaveChanges();
// The service calls below are limited to this one division, the one the seeded rows carry.
var divisions = new[] { "D1" };

var holders = await get.GetRequiredService<ICredentialHolderService>().QueryAsync(new CredentialHolderDomainQuery { DivisionIds = divisions });
foreach (var holder in holders.Results)
{
    Console.WriteLine($"Credential holder {holder.Id}: {holder.FirstName} {holder.LastName}, credentials {string.Join(", ", holder.Credentials.Select(e => e.Id))}, {string.Join(", ", holder.Properties)}");
}
// PhotoRepository returns a photo only when its person belongs to one of the allowed divisions.
// Here P001 is in D1.
var photo = await get.GetRequiredService<ICredentialHolderService>().GetPhotoAsync("P001", divisions);
Console.WriteLine($"Photo of P001: {photo.ImageType}, {photo.Image.Length} bytes");
var credentials = await get.GetRequiredService<ICredentialService>().QueryAsync(new CredentialDomainQuery { DivisionIds = divisions });
Console.WriteLine($"Credentials: {string.Join("; ", credentials.Results.Select(e => $"{e.Id} {string.Join(", ", e.Properties)}"))}");
var areas = await get.GetRequiredService<IAreaService>().QueryAsync(new AreaDomainQuery { DivisionIds = divisions });
Console.WriteLine($"Areas: {string.Join("; ", areas.Results.Select(e => $"{e.Id} {e.Name} ({e.TypeName}, {e.Count} of {e.MaxNo}, readers {string.Join(", ", e.DeviceIds)})"))}");
var devices = await get.GetRequiredService<IDeviceService>().QueryAsync(new DeviceDomainQuery { DivisionIds = divisions, OnlyIntegration = true });
Console.WriteLine($"Integration devices: {string.Join("; ", devices.Results.Select(e => $"{e.Id} {e.Name} in {e.ParentDeviceId}"))}");
var redundantMac = await get.GetRequiredService<IDeviceService>().HasRedundantMacAsync(new DeviceConfigurationDomainQuery { DivisionIds = divisions });
Console.WriteLine($"Redundant MAC: {redundantMac}");
var deviceTypes = await get.GetRequiredService<IDeviceTypeService>().QueryAsync(new DeviceTypeDomainQuery { Tag = "Integration" });
Console.WriteLine($"Device types: {string.Join("; ", deviceTypes.Results.Select(e => $"{e.Id} {e.DeviceFamily}, {e.EventTypeIds.Count()} event, {e.StateTypeIds.Count()} state and {e.CommandTypeIds.Count()} command types"))}");
var eventTypes = await get.GetRequiredService<IEventTypeService>().QueryAsync(new EventTypeDomainQuery());
Console.WriteLine($"Event types: {string.Join("; ", eventTypes.Results.Select(e => $"{e.Id} {e.Name} [{string.Join(", ", e.Categories)}]"))}");
// Single throws unless exactly one command type comes back, so this line both reads and checks the
// result.
var commandTypes = await get.GetRequiredService<ICommandTypeService>().QueryAsync(new CommandTypeDomainQuery { Id = "MacActivateThreatLevel-01" });
Console.WriteLine($"Command type: {commandTypes.Results.Single().Id}: {commandTypes.Results.Single().Name}");
// The threat-level service returns a plain collection rather than a paged response, so the result
// is enumerated directly.
var threatLevels = await get.GetRequiredService<IThreatLevelService>().QueryAsync(new ThreatLevelDomainQuery { IsActive = true });
Console.WriteLine($"Active threat levels: {string.Join("; ", threatLevels.Select(e => $"{e.Number} {e.Name}"))}");
// The enum is cast from 1 to match the CardType the card was seeded with. The card's valid-from
// time is one day before the seeding moment.
var cards = await get.GetRequiredService<IOssSoCardService>().QueryAsync(new OssSoCardDomainQuery { CodeData = "C0FFEE", CardType = (Ixdalin.MessageBroker.Contracts.Enums.CardType)1 });
Console.WriteLine($"OSS-SO card C0FFEE: {cards.Results.Single().CardState}, holder {cards.Results.Single().CredentialHolderId}");
// The parameter dictionary is empty but not null. The result comes after the command has passed
// through the bus started above.
var result = await get.GetRequiredService<ICommandService>().ExecuteAsync("ReaderGrantAccessNormal", "R1", new CommandContext { Parameters = new Dictionary<string, string>() });
Console.WriteLine($"Command ReaderGrantAccessNormal on R1: success {result.Success}, {string.Join(", ", result.Payload)}");

var mapper = get.GetRequiredService<IMapper>();
var request = new DevicesRequest();
// Maps a request shaped the way the broker side sends it onto the domain query. The printed values
// show what the mapping made of its paging, its padded name and its granted divisions.
var query = mapper.Map<IDevicesRequest, DeviceDomainQuery>(request);
Console.WriteLine($"Broker request mapped: name '{query.Name}', limit {query.Limit}, cursor {query.Cursor}, divisions {string.Join(", ", query.DivisionIds)}");
// Maps the first service area back to the broker payload shape, including its domain id and
// properties.
var payload = mapper.Map<Ixdalin.MessageBroker.Contracts.Payloads.Area>(areas.Results.First());
Console.WriteLine($"Area payload: {payload.Id} from {payload.DomainId}, {string.Join(", ", payload.Properties)}");

await bus.StopAsync();

/// <summary>
/// A broker request for devices as the broker side would send it.
/// </summary>
class DevicesRequest : IDevicesRequest
{
    /// <summary>
    /// Each property builds a new object on every read, always with the same values.
    /// </summary>
    public PagingRequest PagingRequest => new PagingRequest { Limit = 10, Cursor = "UjE=" };
    public string DeviceId => null;
    /// <summary>
    /// The name has spaces on both sides, which the printed mapping shows inside quotes.
    /// </summary>
    public string DeviceName => " Vault ";
    public string DeviceTypeId => null;
    public bool? OnlyIntegration => true;
    /// <summary>
    /// GrantedDivisions maps division id to name. D1, the division of the seeded rows, is the only
    /// one granted.
    /// </summary>
    public UserContext UserContext => new UserContext("example", "127.0.0.1", null, null) { GrantedDivisions = new Dictionary<string, string> { ["D1"] = "Main" } };
}
