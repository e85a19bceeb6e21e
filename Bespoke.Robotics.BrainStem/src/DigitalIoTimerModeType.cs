/*
 * Timer mode encoded as 0 for edge and 1 for width.
 */
namespace Bespoke.Robotics.BrainStem
{
	public enum DigitalIoTimerModeType : int
	{
		Edge = 0,
		Width = 1
	}
}
