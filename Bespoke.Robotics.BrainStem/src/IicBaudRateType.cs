/*
 * Iic rate selectors 0 to 2; the values are codes, not the rates themselves.
 */
namespace Bespoke.Robotics.BrainStem
{
	public enum IicBaudRateType : int
	{
		Kbps_100 = 0,
		Kbps_400 = 1,
		Mbps_1 = 2
	}
}
