/*
 * Servo identifiers 0 through 3, each value equal to its index.
 */
namespace Bespoke.Robotics.BrainStem
{
	public enum ServoIdType : int
	{
		Servo0 = 0,
		Servo1 = 1,
		Servo2 = 2,
		Servo3 = 3
	}
}
