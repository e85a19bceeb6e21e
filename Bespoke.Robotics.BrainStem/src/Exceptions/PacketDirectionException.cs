/*
 * Exception type whose only constructor passes a caller-supplied message to the base class.
 */
using System;
namespace Bespoke.Robotics.BrainStem.Exceptions
{
	public class PacketDirectionException : Exception
	{
		public PacketDirectionException(string message) : 
			base(message)
		{
		}
	}
}
