/*
 * An exception tied to one command code, which can also carry the packet involved and a message.
 */
using System;

namespace Bespoke.Robotics.BrainStem.Exceptions
{
	public class CommandException : Exception
	{
		private Packet.CommandCodeType mCommandCode;
		private Packet mMessagePacket;

		public Packet.CommandCodeType CommandCode
		{
			get
			{
				return mCommandCode;
			} // get
		} // CommandCode

		public Packet MessagePacket
		{
			get
			{
				return mMessagePacket;
			} // get
		} // MessagePacket

		/// <summary>
		/// Used when only a text is known; MessagePacket stays null.
		/// </summary>
		public CommandException( Packet.CommandCodeType commandCode, string message )
			: this( commandCode, message, null )
		{
		} // CommandException

		/// <summary>
		/// Used when the packet says enough on its own; Message is the empty string passed to the
		/// base.
		/// </summary>
		public CommandException( Packet.CommandCodeType commandCode, Packet messagePacket )
			: this( commandCode, string.Empty, messagePacket )
		{
		} // CommandException

		public CommandException( Packet.CommandCodeType commandCode, string message, Packet messagePacket )
            : base( message )
		{
			mCommandCode = commandCode;
			mMessagePacket = messagePacket;
		} // CommandException
	} // CommandException

} // Bespoke.Robotics.BrainStem.Exceptions
