/*
 * Codes 0 to 7 select serial rates; 31250 is code 7, out of ascending order.
 */
namespace Bespoke.Robotics.BrainStem
{
	public enum SerialBaudRateType : int
	{
		bps_2400 = 0,
		bps_4800 = 1,
		bps_9600 = 2,
		bps_19200 = 3,
		bps_38400 = 4,
		bps_57600 = 5,
		bps_115200 = 6,
		bps_31250 = 7
	}
}
