using System;
namespace Bespoke.Robotics.BrainStem
{
	/// <summary>
	/// Delegate for Heartbeat received events
	/// </summary>
	public delegate void HeartbeatReceivedEventHandler(object sender, HeartbeatEventsArgs e);
}
