/*
 * Six heartbeat kinds, paired per direction: even values are up, odd values down.
 */
namespace Bespoke.Robotics.BrainStem
{
	public enum HeartbeatType : int
	{
		StemToHostUp = 0,
		SteamToHostDown = 1,
		HostToStemUp = 2,
		HostToStemDown = 3,
		ModuleToRouterUp = 4,
		ModuleToRouterDown = 5
	}
}
