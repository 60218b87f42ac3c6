namespace Zaltario.USpatial.Monitor
{
	/// Server interface for schema USpatial::Monitor, which has no remote operations.
	public interface Server
	{
	}
}
