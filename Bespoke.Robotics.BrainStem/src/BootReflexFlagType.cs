/*
 * Boot reflex flag: 0 for no reflex, 1 for Reflex_127.
 */
namespace Bespoke.Robotics.BrainStem
{
	public enum BootReflexFlagType : int
	{
		NoReflex = 0,
		Reflex_127 = 1
	}
}
