/*
 * Analog-to-digital pin numbers 0 through 4, each value equal to its index.
 */
namespace Bespoke.Robotics.BrainStem
{
	public enum AnalogToDigitalIoPinType : int
	{
		Pin0 = 0,
		Pin1 = 1,
		Pin2 = 2,
		Pin3 = 3,
		Pin4 = 4
	}
}
