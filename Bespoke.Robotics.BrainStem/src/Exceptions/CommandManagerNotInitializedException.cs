/*
 * Exception type with only a parameterless constructor, so it carries the default message.
 */
using System;
namespace Bespoke.Robotics.BrainStem.Exceptions
{
	public class CommandManagerNotInitializedException : Exception
	{
		public CommandManagerNotInitializedException()
		{}
	}
}
