/*
 * Heartbeat mode encoded as 0 for link dependent and 1 for internal.
 */
namespace Bespoke.Robotics.BrainStem
{
	public enum HeartbeatModeType : int
	{
		LinkDependent = 0,
		Internal = 1
	}
}
