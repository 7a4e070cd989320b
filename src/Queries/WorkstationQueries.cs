/*
 * Empty implementation, as IWorkstationQueries declares no members.
 */
namespace Ixdalin.Sybefen.Queries
{
    public class WorkstationQueries : IWorkstationQueries
    {
    }
}
