using System;
using System.IO;
using System.IO.Ports;
using System.Threading;

using Bespoke.Robotics.BrainStem.Configuration;
using Bespoke.Robotics.BrainStem.Exceptions;

namespace Bespoke.Robotics.BrainStem
{
	/// <summary>
	/// Handles the BrainStem board serial port stream. 
	/// This class is wrapper class for managing the serial port handler.
	/// </summary>
    public sealed class Stream : IDisposable
    {
		/// <summary>
		/// WaitForBytes polls every 10 ms and gives up once more than 500 ms have passed, so a
		/// missing byte costs about 510 ms before the timeout exception.
		/// </summary>
		private const int WAIT_SLEEP_TIME = 10; // milliseconds
		private const int COMMAND_READ_TIMEOUT = 500; // milliseconds

		public event HeartbeatReceivedEventHandler HeartbeatReceived;
		public event PacketReceivedEventHandler PacketReceived;
		
        private SerialPort mSerialPort;
		
		public bool IsOpen
		{
			get
			{
				return ( mSerialPort == null ) ? false : mSerialPort.IsOpen;
			} // get
		} // IsOpen

        /// <summary>
        /// Reads port settings from the configuration file; throws if the file cannot be loaded,
        /// and fails if it has no serialPort element.
        /// </summary>
        public Stream()
        {
            SerialPortElement serialPortElement = Configuration.Configuration.SerialPort;
            mSerialPort = new SerialPort( serialPortElement.Port, 
                                          serialPortElement.BaudRate, 
                                          serialPortElement.Parity, 
                                          serialPortElement.DataBits, 
                                          serialPortElement.StopBits );
            // Handler runs on the serial port's own worker thread, so HeartbeatReceived and
            // PacketReceived are raised on that thread.
            mSerialPort.DataReceived += new SerialDataReceivedEventHandler( mSerialPort_DataReceived );
        } // Stream

        public Stream( string port, int baudRate, Parity parity, int dataBits, StopBits stopBits )
        {
            mSerialPort = new SerialPort( port, 
                                          baudRate, 
                                          parity, 
                                          dataBits, 
                                          stopBits );
			mSerialPort.DataReceived += new SerialDataReceivedEventHandler( mSerialPort_DataReceived );
        } // Stream

		public void Close()
		{
			if( mSerialPort.IsOpen )
			{
				mSerialPort.Close();
			} // if
        } // Close

        public void Dispose()
        {
            if( mSerialPort != null )
            {
                mSerialPort.Dispose();
            } // if
        } // Dispose

        public void Open()
        {
            if( mSerialPort.IsOpen )
            {
                throw new StreamAlreadyOpenException();
            } // if

            mSerialPort.Open();
        } // Open

		public void WritePacket( Packet packet )
		{
			if( !mSerialPort.IsOpen )
			{
				throw new StreamClosedException();
			}
			else if( packet.Direction != Packet.DirectionType.HostToStem )
			{
                throw new PacketDirectionException( "Outgoing packets must be marked with Packet.DirectionType.HostToStem." );
			} // if

			// Get byte array form of packet.
			byte[] output = packet.ToByteArray();

			// Send bytes to the module.
            mSerialPort.Write( output, 0, output.Length );
		} // WritePacket

		private void OnHeartbeatReceived( HeartbeatEventsArgs e )
		{
			if( HeartbeatReceived != null )
			{
				HeartbeatReceived( this, e );
			} // if
		} // OnHeartbeatReceived

		private void OnPacketReceived( PacketEventsArgs e )
		{
			if( PacketReceived != null )
			{
				PacketReceived( this, e );
			} // if
		} // OnPacketReceived

		/// <summary>
		/// Handle serial port received notifications.
		/// </summary>
		private void mSerialPort_DataReceived( object sender, SerialDataReceivedEventArgs e )
		{
			// One event can signal several packets, so packets are read until no byte is left.
			while( mSerialPort.IsOpen && mSerialPort.BytesToRead > 0 )
			{
				try
				{
					Packet packet = null;

					// Read the I2C address and the length.
		            byte stemAddress = (byte)mSerialPort.ReadByte();
		            // The length byte counts the command code, so a length of 1 means no payload and
		            // dataBytes stays null.
		            int bytesToRead = ReadByte() - 1; // Include the command code.
					Packet.CommandCodeType commandCode = ( Packet.CommandCodeType )ReadByte();
			
					// Read the data payload if available
		            byte[] dataBytes = null;
		            if( bytesToRead > 0 )
		            {
		                dataBytes = ReadBytes( bytesToRead );
		            } // if

					// See what we are dealing with.
					switch( commandCode )
					{
						// Get the heart beat data so we know that we are communicating.
						case Packet.CommandCodeType.HeartBeat :
						{
							// A heartbeat with no payload raises no event at all, since its type comes
							// from the first data byte.
							if( dataBytes != null )
							{
								packet = new Packet( stemAddress, 
								                     Packet.CommandCodeType.HeartBeat, 
								                     Packet.DirectionType.StemToHost, 
								                     dataBytes );

								OnHeartbeatReceived( new HeartbeatEventsArgs( packet, ( HeartbeatType )dataBytes[ 0 ] ) );
							} // if
							break;
						} // HeartBeat
						default :
						{
							packet = new Packet( stemAddress, 
								                 commandCode, 
		                                         Packet.DirectionType.StemToHost, 
		                                         dataBytes );

							OnPacketReceived( new PacketEventsArgs( packet ) );
							break;
						} // default
					} // switch
				} // try
				catch( CommandReadTimeoutException )
				{
					// The rest of the packet did not arrive in time: what came of it is dropped, so that
					// the next packet is read from its start. Thrown on, the exception would end the
					// process, as nothing on the port's thread catches it.
					mSerialPort.DiscardInBuffer();
				} // catch
				catch( CommandException )
				{
					// A command that a handler sends, such as the heartbeat's reply, has no caller on this
					// thread to take its failure either; the packets after it are still read.
				} // catch
				catch( InvalidOperationException )
				{
					// The port was closed while the packet was read, so nothing is left to read.
				} // catch
			} // while
		} // mSerialPort_DataReceived

        /// <summary>
        /// Waits up to the read timeout for one byte rather than blocking indefinitely in the
        /// port's own read.
        /// </summary>
        private byte ReadByte()
        {
            // If there are not enough bytes to read the header,
            // wait until there are enough bytes.
			if( mSerialPort.BytesToRead < 1 )
			{
				WaitForBytes( 1 );
			} // if

			return ( byte )mSerialPort.ReadByte();
        } // ReadByte

        private byte[] ReadBytes( int bytesToRead )
        {
            // Wait for enough of the packet to arrive.
            if( mSerialPort.BytesToRead < bytesToRead )
            {
                // Waits until the whole payload is buffered, so the single Read below gets every
                // byte.
                WaitForBytes( bytesToRead );
            } // if

            byte[] bytesRead = new byte[bytesToRead];
			mSerialPort.Read( bytesRead, 0, bytesToRead );

            return bytesRead;
        } // ReadBytes

		private void WaitForBytes( int bytesToRead )
		{
			int elapsedTime = 0;

			while( mSerialPort.BytesToRead < bytesToRead )
			{
				if( elapsedTime > COMMAND_READ_TIMEOUT )
				{
					throw new CommandReadTimeoutException();
				} // if

				elapsedTime += WAIT_SLEEP_TIME;
				Thread.Sleep( WAIT_SLEEP_TIME );
			} // while
		} // WaitForBytes

    } // Stream

} // Bespoke.Robotics.BrainStem
