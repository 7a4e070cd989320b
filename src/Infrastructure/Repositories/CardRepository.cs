/*
 * Exposes every card of SybefenContext as an untracked query. Callers add filters to it, and the
 * database runs them when the query is enumerated.
 */
using System;
using System.Linq;
using Ixdalin.Sybefen.Infrastructure.Models;
using Microsoft.EntityFrameworkCore;

namespace Ixdalin.Sybefen.Infrastructure.Repositories
{
    public class CardRepository : ICardRepository
    {
        private readonly SybefenContext _context;

        public CardRepository(SybefenContext context)
        {
            _context = context ?? throw new ArgumentNullException(nameof(context));
        }

        public IQueryable<Cards> All => _context.Cards.AsNoTracking();
    }
}
