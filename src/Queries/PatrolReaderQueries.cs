/*
 * Empty implementation, as IPatrolReaderQueries declares no members.
 */
namespace Ixdalin.Sybefen.Queries
{
    public class PatrolReaderQueries : IPatrolReaderQueries
    {
    }
}
