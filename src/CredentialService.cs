/*
 * Pages card records for the caller's divisions as one EF Core query. CredentialId and
 * CredentialNo are substring filters, while CredentialHolderId must match exactly. Results are
 * sorted by Cardid descending, Limit + 1 rows are read to find the next cursor, and the page is
 * mapped with AutoMapper.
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

namespace Ixdalin.Sybefen.Services
{
    public class CredentialService : ICredentialService
    {
        private readonly ICardRepository _cardRepository;
        private readonly IMapper _mapper;

        public CredentialService(ICardRepository cardRepository, IMapper mapper)
        {
            _cardRepository = cardRepository ?? throw new ArgumentNullException(nameof(cardRepository));
            _mapper = mapper ?? throw new ArgumentNullException(nameof(mapper));
        }

        public async Task<CredentialDomainQueryResponse> QueryAsync(CredentialDomainQuery query)
        {
            if (query == null)
            {
                throw new ArgumentNullException(nameof(query));
            }
            var records = _cardRepository.All.Where(p => query.DivisionIds.Contains(p.Clientid));
            if (!string.IsNullOrEmpty(query.CredentialId))
            {
                // A substring match, so "12" selects Cardids such as 120 and 312.
                records = records.Where(e => e.Cardid.Contains(query.CredentialId));
            }
            if (!string.IsNullOrEmpty(query.CredentialHolderId))
            {
                records = records.Where(e => e.Persid.Equals(query.CredentialHolderId));
            }
            if (!string.IsNullOrEmpty(query.CredentialNo))
            {
                records = records.Where(e => e.Cardno.Contains(query.CredentialNo));
            }
            if (!string.IsNullOrEmpty(query.Cursor))
            {
                // Inclusive cursor: it is the Cardid of the first row of the next page, so rows at
                // or below it remain.
                records = records.Where(e => string.Compare(e.Cardid, query.Cursor) <= 0);
            }

            records = records.OrderByDescending(e => e.Cardid);
            // With Limit 20 up to 21 rows are read. If there is a 21st row, its Cardid becomes
            // NextCursor and it is left out of Results.
            var page = await records.Take(query.Limit + 1).ToListAsync();

            return new CredentialDomainQueryResponse()
            {
                Results = _mapper.Map<IEnumerable<Cards>, List<Credential>>(page.Take(query.Limit)),
                NextCursor = page.Count > query.Limit ? page[query.Limit].Cardid : null
            };
        }
    }
}
