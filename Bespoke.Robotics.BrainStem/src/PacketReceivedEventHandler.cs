using System;
namespace Bespoke.Robotics.BrainStem
{
	/// <summary>
	/// Delegate for Packet received events
	/// </summary>
	public delegate void PacketReceivedEventHandler(object sender, PacketEventsArgs e);
}
