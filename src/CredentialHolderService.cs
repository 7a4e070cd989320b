/*
 * Searches person records and loads their photos. QueryAsync composes a single EF Core query: rows
 * in the caller's divisions, then optional filters, sorted by Persid descending. It fetches Limit
 * + 1 rows to decide the next cursor and maps the page with AutoMapper. GetPhotoAsync hands the id
 * and allowed divisions to the photo repository and maps what it finds, returning null when there
 * is no photo.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using AutoMapper;
using Ixdalin.Sybefen.Infrastructure.Models;
using Ixdalin.Sybefen.Infrastructure.Repositories;
using Ixdalin.Sybefen.Services.Credentials;
using Ixdalin.Sybefen.Services.Models.Credentials;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;

namespace Ixdalin.Sybefen.Services
{
    public class CredentialHolderService : ICredentialHolderService
    {
        private readonly ILogger<CredentialHolderService> _logger;
        private readonly IPersonRepository _personRepository;
        private readonly IPhotoRepository _photoRepository;
        private readonly IMapper _mapper;

        public CredentialHolderService(ILogger<CredentialHolderService> logger,
                                        IPersonRepository personRepository,
                                        IPhotoRepository photoRepository,
                                        IMapper mapper)
        {
            _logger = logger ?? throw new ArgumentNullException(nameof(logger));
            _personRepository = personRepository ?? throw new ArgumentNullException(nameof(personRepository));
            _photoRepository = photoRepository ?? throw new ArgumentNullException(nameof(photoRepository));
            _mapper = mapper ?? throw new ArgumentNullException(nameof(mapper));
        }

        public async Task<CredentialHolderDomainQueryResponse> QueryAsync(CredentialHolderDomainQuery query)
        {
            if (query == null)
            {
                throw new ArgumentNullException(nameof(query));
            }
            //Query from Persons columns
            var records = _personRepository.All.Where(p => query.DivisionIds.Contains(p.Clientid));

            // Filters are added to the IQueryable and run in the database only when the list is
            // materialized below. The holder id and company name must match exactly, while last
            // and first names are substring matches.
            if (!string.IsNullOrEmpty(query.CredentialHolderId))
            {
                records = records.Where(e => e.Persid == query.CredentialHolderId);
            }
            if (!string.IsNullOrEmpty(query.LastName))
            {
                records = records.Where(e => e.Lastname.Contains(query.LastName));
            }
            if (!string.IsNullOrEmpty(query.FirstName))
            {
                records = records.Where(e => e.Firstname.Contains(query.FirstName));
            }
            if (!string.IsNullOrEmpty(query.CompanyName))
            {
                records = records.Where(e => e.Company.Name.Equals(query.CompanyName));
            }
            if (!string.IsNullOrEmpty(query.Cursor))
            {
                // The cursor is inclusive: it is the Persid of the first row of the next page, so
                // rows at or below it stay.
                records = records.Where(e => string.Compare(e.Persid, query.Cursor) <= 0);
            }

            records = records.OrderByDescending(e => e.Persid);
            // For example, with Limit 50 up to 51 rows are read. If 51 come back, the 51st row's
            // Persid becomes NextCursor and only the first 50 are mapped.
            var page = await records.Take(query.Limit + 1).ToListAsync();

            return new CredentialHolderDomainQueryResponse()
            {
                Results = _mapper.Map<IEnumerable<Persons>, List<CredentialHolder>>(page.Take(query.Limit)),
                NextCursor = page.Count > query.Limit ? page[query.Limit].Persid : null
            };
        }

        /// <summary>
        /// allowedDivisionIds is copied to a list before the repository call, so a null list throws
        /// ArgumentNullException there.
        /// </summary>
        public async Task<CredentialHolderPhoto> GetPhotoAsync(string credentialHolderId,
                                                                IReadOnlyList<string> allowedDivisionIds)
        {
            if (string.IsNullOrEmpty(credentialHolderId))
            {
                throw new ArgumentNullException(nameof(credentialHolderId));
            }

            var photoResult = await _photoRepository.GetAsync(credentialHolderId, allowedDivisionIds.ToList());

            // A missing photo is not an error: it is logged at debug level and returned as null.
            if (photoResult == null)
            {
                _logger.LogDebug("No photo found for request");
                return null;
            }
            return _mapper.Map<Photos, CredentialHolderPhoto>(photoResult);
        }
    }
}
