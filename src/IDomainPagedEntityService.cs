using System.Threading.Tasks;
using Ixdalin.Sybefen.Services.Models;

namespace Ixdalin.Sybefen.Services
{
    /// <summary>
    /// Provides method for querying domain entities.
    /// </summary>
    /// <typeparam name="TEntity">Entity to which query is performed in the repository.</typeparam>
    /// <typeparam name="TQuery">Query which will be converted into a remote query.</typeparam>
    /// <typeparam name="TResponse">Remote query response.</typeparam>
    public interface IDomainPagedEntityService<TEntity, in TQuery, TResponse>
        where TEntity : class
        where TQuery : DomainPagedQuery
        where TResponse : DomainPagedResponse<TEntity>
    {
        /// <summary>
        /// Queries for entities.
        /// </summary>
        /// <remarks>
        /// Use this method to asynchronously query for entities.
        /// </remarks>
        /// <param name="query">All parameters that user might use to make his query. Should contain all data needed to convert it into a remote Query.</param>
        /// <returns>Query postcondition. May contain entities, paging info or error.</returns>
        Task<TResponse> QueryAsync(TQuery query);
    }
}
