// Stand-in for the platform's site controller (not this project's): UServiceAdmin DeploymentState, served with its
// table. It has no operations; the SiteConfig stand-in writes the last desired deployments into it.
using Zaltario.UServiceAdmin.DeploymentState;

namespace Zaltario.Platform
{
    internal sealed class UServiceAdminDeploymentStateService : Server
    {
        /// Serves DeploymentState and hands out its schema for SiteConfig to write in.
        internal static Hosted Start(out Schema schema)
        {
            var served = new Schema(false);
            served.ConnectAsServer(new UServiceAdminDeploymentStateService(), true, 1, 0);
            schema = served;
            return new Hosted(served.Dispatch, served);
        }
    }
}
