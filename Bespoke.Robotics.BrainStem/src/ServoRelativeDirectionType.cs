/*
 * Relative servo direction encoded as 0 for negative and 1 for positive.
 */
namespace Bespoke.Robotics.BrainStem
{
	public enum ServoRelativeDirectionType : int
	{
		Negative = 0,
		Positive = 1
	}
}
