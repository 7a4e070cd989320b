/*
 * Maps the store's person, card, photo, company and person-class tables and its configuration
 * records to entity sets, with keys and relationships set in OnModelCreating. The key/value
 * dictionaries of devices, device types and event types are each stored as one JSON text through a
 * shared converter and comparer.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using Ixdalin.Sybefen.Infrastructure.Models;
using Ixdalin.Sybefen.Queries.Models;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.ChangeTracking;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;

namespace Ixdalin.Sybefen.Infrastructure
{
    /// <summary>
    /// The store of the access-control configuration: the persons, cards and photos that the
    /// repositories read, and the configuration records that the queries read.
    /// </summary>
    public class SybefenContext : DbContext
    {
        public SybefenContext(DbContextOptions<SybefenContext> options) : base(options)
        {
        }

        public DbSet<Persons> Persons { get; set; }
        public DbSet<Cards> Cards { get; set; }
        public DbSet<Photos> Photos { get; set; }
        public DbSet<Companies> Companies { get; set; }
        public DbSet<Persclasses> Persclasses { get; set; }
        public DbSet<SybefenArea> Areas { get; set; }
        public DbSet<SybefenDevice> Devices { get; set; }
        public DbSet<SybefenDeviceType> DeviceTypes { get; set; }
        public DbSet<SybefenEventType> EventTypes { get; set; }
        public DbSet<SybefenThreatLevel> ThreatLevels { get; set; }
        public DbSet<SybefenOssSoCard> OssSoCards { get; set; }

        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
            modelBuilder.Entity<Persons>(entity =>
            {
                entity.HasKey(e => e.Persid);
                // Cards point back to their person through the nullable Persid, so a card may
                // exist without a person. Company and person class are optional in the same way,
                // through their nullable foreign keys.
                entity.HasMany(e => e.Cards).WithOne().HasForeignKey(e => e.Persid);
                entity.HasOne(e => e.Company).WithMany().HasForeignKey(e => e.Companyid);
                entity.HasOne(e => e.PersclassNavigation).WithMany().HasForeignKey(e => e.Persclass);
            });
            // Photos, areas, devices and threat levels get no explicit key here, so they take
            // their Id property as key by convention.
            modelBuilder.Entity<Cards>().HasKey(e => e.Cardid);
            modelBuilder.Entity<Companies>().HasKey(e => e.Companyid);
            modelBuilder.Entity<Persclasses>().HasKey(e => e.Persclassid);
            // Device types are keyed by their type text and event types by their number text. An
            // OSS-SO card is keyed by code data and card type together, so one code may appear
            // once per card type.
            modelBuilder.Entity<SybefenDeviceType>().HasKey(e => e.Type);
            modelBuilder.Entity<SybefenEventType>().HasKey(e => e.Number);
            modelBuilder.Entity<SybefenOssSoCard>().HasKey(e => new { e.CodeData, e.CardType });

            // The stored key/value properties of a record are kept as one JSON text column.
            var properties = new ValueConverter<Dictionary<string, string>, string>(
                value => JsonSerializer.Serialize(value, (JsonSerializerOptions)null),
                text => JsonSerializer.Deserialize<Dictionary<string, string>>(text, (JsonSerializerOptions)null));
            // The comparer lets change tracking see edits inside a dictionary. Two dictionaries
            // are equal when their counts match and every pair of one is in the other. The hash is
            // only the count, which holds because equal dictionaries always have equal counts. The
            // snapshot is a copy, so editing the live dictionary leaves it unchanged.
            var sameProperties = new ValueComparer<Dictionary<string, string>>(
                (left, right) => left.Count == right.Count && !left.Except(right).Any(),
                value => value.Count,
                value => new Dictionary<string, string>(value));
            modelBuilder.Entity<SybefenDevice>().Property(e => e.Properties).HasConversion(properties, sameProperties);
            modelBuilder.Entity<SybefenDeviceType>().Property(e => e.Properties).HasConversion(properties, sameProperties);
            modelBuilder.Entity<SybefenEventType>().Property(e => e.Properties).HasConversion(properties, sameProperties);
        }
    }
}
