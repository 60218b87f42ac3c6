namespace Zaltario.UServiceAdmin.DeploymentState
{
	/// Server interface for schema UServiceAdmin::DeploymentState, which has no remote operations.
	public interface Server
	{
	}
}
