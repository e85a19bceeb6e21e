/*
 * Single-bit masks 0x01 to 0x10 for combining digital pin settings into one value.
 */
using System;
namespace Bespoke.Robotics.BrainStem
{
	[Flags()]
	public enum DigitalIoPinConfigurationFlags : int
	{
		Direction = 0x01,
		Enabled = 0x02,
		Trigger = 0x04,
		TargetState = 0x08,
		TimerMode = 0x10
	}
}
