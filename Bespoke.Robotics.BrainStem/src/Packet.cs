/*
 * Models one message exchanged with the module: a target address, a command code, a direction and
 * an optional data payload. ToByteArray lays it out as the bytes written to the port. Send passes
 * the packet to a Stream, which writes only packets marked HostToStem, and the reader in Stream
 * builds StemToHost packets from the same layout.
 */
using System;

using Bespoke.Robotics.BrainStem.Exceptions;

namespace Bespoke.Robotics.BrainStem
{
	public class Packet
	{
		public const int MAX_DATA_BYTES = 7;

		protected byte mIicAddress;
		protected CommandCodeType mCommandCode;
        protected DirectionType mDirection;
        
        /// <summary>
        /// Null when the packet has no payload; the array passed in is stored as it is, not copied.
        /// </summary>
        protected byte[] mData;

        public enum CommandCodeType
        {			
			// System
			HeartBeat = 0,
			Route = 1,
			IicTransmit = 2,
			DeviceValue = 4,
			GetSystemParameter = 17,
			SetSystemParameter = 18,
			SaveSystemParameters = 19,
			SaveServoParameters = 20,
			VmRun = 21,
			VmKill = 22,
			Debug = 23,
			Reset = 24,
			
			// I/O
			ReadA2D = 25,
			ConfigureDigitalIo = 26,
			DigitalIo = 27,
            ResetDigitalIo = 28,
            ReadDigitalIoTimer = 29,
			ReadGP2D02 = 30,
			
			// Servos
        	ConfigureServo = 31,
        	ConfigureServoMotion = 32,
        	PositionServoAbsolute = 33,
        	PositionServoRelative = 34,
        	SetServoReflex = 35,
        	StopServo = 36,
			
			// I2C
			IicMasterRead = 37,
			
			// Serial
			SerialRelay = 59,
			
			// Virtual Machine
			Message = 128,
			GetSystemParameterReply = 130,
        } // CommandCodeType

        public enum DirectionType
        {
            HostToStem,
            StemToHost,
            ModuleToRouter
        } // DirectionType

        public byte IicAddress
        {
            get
            {
                return mIicAddress;
            } // get
        } // IicAddress

		public int Length
		{
			get
			{
				// Counts the command code byte plus the payload, so no data gives 1 and three data
				// bytes give 4.
				return ( mData == null ) ? 1 : ( mData.Length + 1 );
			} // get
		} // Length

		public CommandCodeType CommandCode
		{
			get
			{
				return mCommandCode;
			} // get
		} // CommandCode

        public DirectionType Direction
        {
            get
            {
                return mDirection;
            } // get
        } // Direction

		public byte[] Data
		{
			get
			{
				return mData;
			} // get
		} // Data

		public Packet(	byte iicAddress, 
						CommandCodeType commandCode, 
						DirectionType direction )
		{
            mIicAddress = iicAddress;
			mCommandCode = commandCode;
			mDirection = direction;
		} // Packet

		public Packet(	byte iicAddress, 
						CommandCodeType commandCode, 
						DirectionType direction,  
						byte[] data )
            : this( iicAddress, commandCode, direction )
		{
			mData = data;
		} // Packet

		public virtual void Send( Stream stream )
		{
			stream.WritePacket( this );
		} // Send

		/// <summary>
		/// The array is Length + 2 bytes: the address, the length, the command code, then the
		/// payload from index 3. For two data bytes d0 and d1 this yields five bytes: address, 3,
		/// code, d0, d1.
		/// </summary>
		public byte[] ToByteArray()
		{
			byte[] bytes = new byte[ Length + 2 ];

			bytes[ 0 ] = mIicAddress;
			bytes[ 1 ] = ( byte )Length;
			bytes[ 2 ] = ( byte )mCommandCode;

			if( mData != null )
			{
				Array.Copy( mData, 0, bytes, 3, mData.Length );
			} // if

			return bytes;
		} // ToByteArray

	} // Packet

} // Bespoke.Robotics.BrainStem
