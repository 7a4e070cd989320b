/*
 * Exposes every person as an untracked query that loads their cards, company and person class
 * along with them. Callers can therefore read those navigations without further lookups.
 */
using System;
using System.Linq;
using Ixdalin.Sybefen.Infrastructure.Models;
using Microsoft.EntityFrameworkCore;

namespace Ixdalin.Sybefen.Infrastructure.Repositories
{
    public class PersonRepository : IPersonRepository
    {
        private readonly SybefenContext _context;

        public PersonRepository(SybefenContext context)
        {
            _context = context ?? throw new ArgumentNullException(nameof(context));
        }

        public IQueryable<Persons> All => _context.Persons
            .Include(e => e.Cards)
            .Include(e => e.Company)
            .Include(e => e.PersclassNavigation)
            .AsNoTracking();
    }
}
