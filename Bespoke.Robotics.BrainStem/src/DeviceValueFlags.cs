/*
 * Bit flags 0x80 (Host) and 0x40 (Reflex), combinable into one value.
 */
using System;
namespace Bespoke.Robotics.BrainStem
{
	[Flags()]
	public enum DeviceValueFlags : int
	{
		Host = 128,
		Reflex = 64
	}
}
