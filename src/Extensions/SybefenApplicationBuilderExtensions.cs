/*
 * Registers the Sybefen repositories, the SQL Server context, the domain services, the AutoMapper
 * profile and the query classes in a dependency injection container in one call. AddSybefen checks
 * both arguments first, then adds its registrations and returns the same collection, so further
 * calls can be chained. Nearly everything is transient, so each resolution builds a new instance.
 * The connection string provider is a singleton, so one instance is shared across all scopes.
 */
using Ixdalin.Sybefen.Hosting.Queries;
using Ixdalin.Sybefen.Infrastructure;
using Ixdalin.Sybefen.Infrastructure.Repositories;
using Ixdalin.Sybefen.Queries;
using Ixdalin.Sybefen.Services.Commands;
using Ixdalin.Sybefen.Services.Configurations;
using Ixdalin.Sybefen.Services.Credentials;
using Ixdalin.Sybefen.Services.Events;
using Microsoft.AspNetCore.Builder;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using System;
using SqlQuery = Ixdalin.Sybefen.Queries;
using QueryAbstraction = Ixdalin.Sybefen.Core.Queries;

namespace Ixdalin.Sybefen.Services.Extensions
{
    /// <summary>
    /// Contains extensions for <see cref="IServiceCollection"/>
    /// </summary>
    public static class SybefenApplicationBuilderExtensions
    {
        /// <summary>
        /// Null services or null dbOptions throws ArgumentNullException before any registration is
        /// added, so a failed call leaves the collection untouched.
        /// </summary>
        public static IServiceCollection AddSybefen(this IServiceCollection services, DatabaseOptions dbOptions)
        {
            if (services == null)
            {
                throw new ArgumentNullException(nameof(services));
            }

            if (dbOptions == null)
            {
                throw new ArgumentNullException(nameof(dbOptions));
            }

            services.AddTransient<IPersonRepository, PersonRepository>();
            services.AddTransient<ICardRepository, CardRepository>();
            services.AddTransient<IPhotoRepository, PhotoRepository>();

            // SybefenContext uses the AddDbContext default lifetime, which is scoped. Consumers of the
            // context share one instance per scope.
            services.AddEntityFrameworkSqlServer().AddDbContext<SybefenContext>(options =>
            {
                // The lambda captures dbOptions and runs when the context options are built, not
                // here. The connection string is therefore read at that later point.
                options.UseSqlServer(dbOptions.ConnectionString,
                    sqlOptions =>
                    {
                        // Transient SQL failures are retried up to 10 times, with at most 30
                        // seconds between attempts. Passing null adds no error numbers beyond the
                        // provider's default transient list. With retries on, a transaction the
                        // caller opens itself must run inside the execution strategy, or EF Core
                        // throws.
                        sqlOptions.EnableRetryOnFailure(10, TimeSpan.FromSeconds(30), null);
                    });
            });                
            services.AddTransient<IDeviceService, DeviceService>();
            services.AddTransient<IDeviceTypeService, DeviceTypeService>();
            services.AddTransient<ICommandTypeService, CommandTypeService>();
            services.AddTransient<IEventTypeService, EventTypeService>();
            services.AddTransient<IAreaService, AreaService>();
            services.AddTransient<IThreatLevelService, ThreatLevelService>();
            services.AddTransient<IOssSoCardService, OssSoCardService>();
            services.AddTransient<ICredentialHolderService, CredentialHolderService>();
            services.AddTransient<ICredentialService, CredentialService>();
            services.AddTransient<IEventTypeAdapter, EventTypeAdapter>();
            services.AddTransient<ICommandService, CommandService>();
            // Only SybefenProfile's mappings are added to the mapper configuration.
            services.AddAutoMapper(cfg => cfg.AddProfile<SybefenProfile>());

            services.AddTransient<ICursorTransform, Base64CursorTransform>();


            // This is a singleton, so it must not depend on scoped services such as
            // SybefenContext.
            services.AddSingleton<QueryAbstraction.IConnectionStringProvider, ConnectionStringProvider>();
            // The query classes are registered apart from the services above. Any service that
            // takes one of them receives its own transient instance.
            services.AddTransient<IEventTypeQueries, EventTypeQueries>();
            services.AddTransient<IDeviceTypeQueries, DeviceTypeQueries>();
            services.AddTransient<IDeviceQueries, DeviceQueries>();
            services.AddTransient<IPatrolReaderQueries, PatrolReaderQueries>();
            services.AddTransient<IAreaQueries, AreaQueries>();
            services.AddTransient<IThreatLevelQueries, ThreatLevelQueries>();
            services.AddTransient<IWorkstationQueries, WorkstationQueries>();
            services.AddTransient<IOssSoCardQueries, OssSoCardQueries>();

            return services;
        }
    }
}
