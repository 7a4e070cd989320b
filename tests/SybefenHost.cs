using System;
using System.Linq;
using Ixdalin.Sybefen.Infrastructure;
using Ixdalin.Sybefen.Services.Extensions;
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.Extensions.DependencyInjection;

namespace Ixdalin.Sybefen.Services.Tests
{
    /// <summary>
    /// The container as a host builds it: logging, then AddSybefen. Only the database provider is
    /// replaced, by SQLite in memory, whose schema comes from SybefenContext.
    /// </summary>
    public sealed class SybefenHost : IDisposable
    {
        private readonly SqliteConnection _connection = new SqliteConnection("Data Source=:memory:");
        private readonly ServiceProvider _provider;
        private readonly AsyncServiceScope _scope;

        public SybefenHost(Action<IServiceCollection> configure = null)
        {
            _connection.Open();
            var services = new ServiceCollection();
            services.AddLogging();
            services.AddSybefen(new DatabaseOptions { ConnectionString = "Server=localhost;Database=Sybefen" });
            foreach (var descriptor in services.Where(e => e.ServiceType == typeof(IDbContextOptionsConfiguration<SybefenContext>)).ToList())
            {
                services.Remove(descriptor);
            }
            services.ConfigureDbContext<SybefenContext>(options => options.UseSqlite(_connection));
            configure?.Invoke(services);
            _provider = services.BuildServiceProvider();
            _scope = _provider.CreateAsyncScope();
            Context.Database.EnsureCreated();
        }

        public SybefenContext Context => Get<SybefenContext>();

        public T Get<T>() => _scope.ServiceProvider.GetRequiredService<T>();

        /// <summary>
        /// Writes the rows and forgets them, so that the services read them back from the store.
        /// </summary>
        public void Add(params object[] rows)
        {
            Context.AddRange(rows);
            Context.SaveChanges();
            Context.ChangeTracker.Clear();
        }

        public void Dispose()
        {
            // MassTransit's services may only be disposed asynchronously.
            _scope.DisposeAsync().AsTask().GetAwaiter().GetResult();
            _provider.DisposeAsync().AsTask().GetAwaiter().GetResult();
            _connection.Dispose();
        }
    }
}
