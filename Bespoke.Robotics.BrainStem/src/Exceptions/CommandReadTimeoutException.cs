/*
 * Carries no message or data; the stream reader throws it when packet bytes arrive too slowly.
 */
using System;

namespace Bespoke.Robotics.BrainStem.Exceptions
{
	public class CommandReadTimeoutException : Exception
	{
		public CommandReadTimeoutException()
			: base()
		{
		} // CommandReadTimeoutException
	} // CommandReadTimeoutException

} // Bespoke.Robotics.BrainStem.Exceptions
