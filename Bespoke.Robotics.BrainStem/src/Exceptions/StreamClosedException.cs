/*
 * Carries no message or data; thrown when a packet is written while the port is closed.
 */
using System;

namespace Bespoke.Robotics.BrainStem.Exceptions
{
	public class StreamClosedException : Exception
	{
		public StreamClosedException()
			: base()
		{
		} // StreamClosedException
	} // StreamClosedException

} // Bespoke.Robotics.BrainStem.Exceptions
