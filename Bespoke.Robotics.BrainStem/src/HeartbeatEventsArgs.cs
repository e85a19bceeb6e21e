/*
 * Event data for a received heartbeat: the packet as it was read, and the heartbeat type that the
 * raising reader takes from the packet's first data byte.
 */
using System;

namespace Bespoke.Robotics.BrainStem
{
	public class HeartbeatEventsArgs : EventArgs 
	{
		private Packet mPacket;

		private HeartbeatType mHeartbeatType;

		public Packet Packet
		{
			get
			{
				return mPacket;
			} // get
		} // Packet

		public HeartbeatType HeartbeatType
		{
			get
			{
				return mHeartbeatType;
			} // get
		} // HeartbeatType

		public HeartbeatEventsArgs( Packet packet, HeartbeatType heartbeatType )
		{
			mPacket = packet;
			mHeartbeatType = heartbeatType;
		} // HeartbeatEventsArgs
	} // HeartbeatEventsArgs

} // Bespoke.Robotics.BrainStem
