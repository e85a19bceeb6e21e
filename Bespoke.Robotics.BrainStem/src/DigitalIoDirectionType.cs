/*
 * Digital pin direction encoded as 0 for input and 1 for output.
 */
namespace Bespoke.Robotics.BrainStem
{
	public enum DigitalIoDirectionType : int
	{
		Input = 0,
		Output = 1
	}
}
