/*
 * Event arguments carrying one Packet, set at construction and exposed read-only.
 */
namespace Bespoke.Robotics.BrainStem
{
	using System;
	using Exceptions;
	public class PacketEventsArgs : System.EventArgs
	{
		private Packet mPacket = null;

		public Packet Packet
		{
			get { return mPacket; }
		}

		public PacketEventsArgs(Packet packet)
		{
			mPacket = packet;
		}
	}
}
