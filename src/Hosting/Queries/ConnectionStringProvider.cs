/*
 * Implements IConnectionStringProvider, adding no members of its own.
 */
using Ixdalin.Sybefen.Core.Queries;

namespace Ixdalin.Sybefen.Hosting.Queries
{
    public class ConnectionStringProvider : IConnectionStringProvider
    {
    }
}
