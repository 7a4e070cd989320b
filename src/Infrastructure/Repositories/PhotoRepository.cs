/*
 * Looks up one person's photo, but only if that person belongs to one of the allowed divisions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Ixdalin.Sybefen.Infrastructure.Models;
using Microsoft.EntityFrameworkCore;

namespace Ixdalin.Sybefen.Infrastructure.Repositories
{
    public class PhotoRepository : IPhotoRepository
    {
        private readonly SybefenContext _context;

        public PhotoRepository(SybefenContext context)
        {
            _context = context ?? throw new ArgumentNullException(nameof(context));
        }

        public Task<Photos> GetAsync(string credentialHolderId, List<string> allowedDivisionIds)
        {
            // The division check is a subquery on Persons inside the same SQL. A photo whose
            // Persid has no person row, or whose person is outside the list, yields null. If there
            // are several photos, the first row the database returns wins.
            return _context.Photos.AsNoTracking()
                .Where(photo => photo.Persid == credentialHolderId &&
                    _context.Persons.Any(person => person.Persid == photo.Persid && allowedDivisionIds.Contains(person.Clientid)))
                .FirstOrDefaultAsync();
        }
    }
}
