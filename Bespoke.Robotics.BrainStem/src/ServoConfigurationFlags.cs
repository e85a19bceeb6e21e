/*
 * Bit masks for the top three bits of a servo configuration byte.
 */
using System;
namespace Bespoke.Robotics.BrainStem
{
	[Flags()]
	public enum ServoConfigurationFlags : int
	{
		Enabled = 0x80,
		Inverted = 0x40,
		DisabledState = 0x20
	}
}
