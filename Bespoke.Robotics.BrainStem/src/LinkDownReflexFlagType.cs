/*
 * Link-down reflex flag: 0 for no reflex, 1 for Reflex_126.
 */
namespace Bespoke.Robotics.BrainStem
{
	public enum LinkDownReflexFlagType : int
	{
		NoReflex = 0,
		Reflex_126 = 1
	}
}
