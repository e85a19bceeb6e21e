// Stand-in for the BrainStem module, a device that is not attached here: not the module's
// firmware, but a small program that answers the packets that CommandManager sends over a serial
// line, computing every answer from the state that it holds. stubs/start-device gives it one end
// of a pseudo-terminal pair and the programs the other.
using System;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Threading;

namespace Bespoke.Robotics.BrainStem.Stubs
{
    public static class Program
    {
        private const int DEVICE_ID_MASK = 0x3F;

        private static SerialPort mPort;
        private static string mHostPort;
        private static readonly object mWriteLock = new object();
        private static Timer mHeartbeatTimer;

        private static byte[] mServoPosition;
        private static byte[] mServoFlags = new byte[ 4 ];
        private static byte[] mServoZero = new byte[ 4 ];
        private static byte[] mServoResolution = { 0x10, 0x10, 0x10, 0x10 };
        private static byte[][] mSavedServo;
        private static byte[] mPinFlags;
        private static byte[] mPinLevel;
        private static int[] mA2d = new int[ 5 ];
        private static int[] mTimers = new int[ 4 ];
        private static int[] mParameters = { 2, 2, 1, 1, 2, 0, 0, 0, 1, 1, 1, 0x0102, 0x0304, 4, 64, 0xFF, 0xFF, 0xFF, 0xFF, 0, 0, 10 };
        private static int[] mSavedParameters = (int[])mParameters.Clone();

        /// <summary>
        /// Usage: BrainStemDevice port hostPort [--a2d v0,v1,...] [--timers t1,t2,...]
        /// </summary>
        public static void Main( string[] args )
        {
            mHostPort = args[ 1 ];
            for( int i = 2; i + 1 < args.Length; i += 2 )
            {
                int[] values = args[ i + 1 ].Split( ',' ).Select( int.Parse ).ToArray();
                Array.Copy( values, args[ i ] == "--a2d" ? mA2d : mTimers, values.Length );
            }

            SaveServos();
            PowerUp();

            mPort = new SerialPort( args[ 0 ], 9600, Parity.None, 8, StopBits.One );
            mPort.Open();
            Console.WriteLine( "BrainStem stand-in on {0}, module address {1}", args[ 0 ], mParameters[ 0 ] );

            mHeartbeatTimer = new Timer( delegate
            {
                if( HostIsListening() )
                {
                    Send( Packet.CommandCodeType.HeartBeat, (byte)HeartbeatType.StemToHostUp );
                }
            }, null, 1000, 1000 );

            while( true )
            {
                byte address = (byte)mPort.ReadByte();
                int length = mPort.ReadByte();
                byte[] body = new byte[ length ];
                for( int read = 0; read < length; )
                {
                    read += mPort.Read( body, read, length - read );
                }
                if( length == 0 || address != mParameters[ 0 ] )
                {
                    continue;
                }
                Packet.CommandCodeType command = (Packet.CommandCodeType)body[ 0 ];
                byte[] data = body.Skip( 1 ).ToArray();
                Console.WriteLine( "took {0} [{1}]", command, BitConverter.ToString( data ) );
                MessageCodeType? error = Take( command, data );
                if( error != null )
                {
                    Send( Packet.CommandCodeType.Message, (byte)error.Value );
                }
            }
        }

        /// <summary>
        /// Carries out one command from the host; returns the message to send back when it
        /// cannot be taken.
        /// </summary>
        private static MessageCodeType? Take( Packet.CommandCodeType command, byte[] data )
        {
            int n = data.Length;
            int id = ( n > 0 ) ? data[ 0 ] : -1;
            int device = id & DEVICE_ID_MASK;
            bool toHost = ( id & (int)DeviceValueFlags.Host ) != 0;

            switch( command )
            {
                case Packet.CommandCodeType.HeartBeat:
                    if( n != 1 ) break;
                    Console.WriteLine( "heartbeat from the host: {0}", (HeartbeatType)id );
                    return null;

                // IIC data is only printed here; the module itself would transmit it on its IIC
                // bus.
                case Packet.CommandCodeType.IicTransmit:
                    Console.WriteLine( "IIC transmit: {0}", BitConverter.ToString( data ) );
                    return null;

                case Packet.CommandCodeType.Debug:
                    Send( Packet.CommandCodeType.Debug, data );
                    return null;

                case Packet.CommandCodeType.GetSystemParameter:
                    if( n != 1 || id >= mParameters.Length ) break;
                    int value = mParameters[ id ];
                    bool serialNumber = id == (int)SystemParameterType.FirstTwoSnBytes || id == (int)SystemParameterType.LastTwoSnBytes;
                    Send( Packet.CommandCodeType.GetSystemParameterReply, serialNumber
                        ? new byte[] { (byte)id, (byte)( value >> 8 ), (byte)value }
                        : new byte[] { (byte)id, (byte)value } );
                    return null;

                case Packet.CommandCodeType.SetSystemParameter:
                    if( n != 2 || id >= mParameters.Length ) break;
                    mParameters[ id ] = data[ 1 ];
                    return null;

                case Packet.CommandCodeType.SaveSystemParameters:
                    if( n != 0 ) break;
                    mSavedParameters = (int[])mParameters.Clone();
                    return null;

                case Packet.CommandCodeType.SaveServoParameters:
                    if( n != 0 ) break;
                    SaveServos();
                    return null;

                case Packet.CommandCodeType.Reset:
                    if( n != 0 ) break;
                    PowerUp();
                    Send( Packet.CommandCodeType.Message, (byte)MessageCodeType.PowerUpReset );
                    return null;

                // A2D readings here are fixed values taken from --a2d, 0 by default, rather than
                // measured from a pin. The 10-bit reading goes out as its top eight bits and then
                // its low two bits, so 1023 is sent as 255 and 3.
                case Packet.CommandCodeType.ReadA2D:
                    if( n != 1 || device >= mA2d.Length ) break;
                    if( toHost )
                        Send( Packet.CommandCodeType.DeviceValue, (byte)id, (byte)( mA2d[ device ] >> 2 ), (byte)( mA2d[ device ] & 3 ) );
                    return null;

                case Packet.CommandCodeType.ReadDigitalIoTimer:
                    if( n != 1 || device < 1 || device > mTimers.Length ) break;
                    if( toHost )
                        Send( Packet.CommandCodeType.DeviceValue, (byte)id, (byte)( mTimers[ device - 1 ] >> 8 ), (byte)mTimers[ device - 1 ] );
                    return null;

                case Packet.CommandCodeType.DigitalIo:
                    if( n == 1 && device < mPinLevel.Length )
                    {
                        if( toHost )
                            Send( Packet.CommandCodeType.DeviceValue, (byte)id, mPinLevel[ device ] );
                        return null;
                    }
                    return Set( data, mPinLevel );

                case Packet.CommandCodeType.ConfigureDigitalIo:
                    return ( n == 1 ) ? Get( command, data, mPinFlags ) : Set( data, mPinFlags );

                case Packet.CommandCodeType.ResetDigitalIo:
                    if( n != 1 || id >= mPinFlags.Length ) break;
                    mPinFlags[ id ] = 0;
                    mPinLevel[ id ] = 0;
                    return null;

                case Packet.CommandCodeType.ConfigureServo:
                    return ( n == 1 ) ? Get( command, data, mServoFlags ) : Set( data, mServoFlags );

                case Packet.CommandCodeType.ConfigureServoMotion:
                    return ( n == 1 ) ? Get( command, data, mServoZero, mServoResolution ) : Set( data, mServoZero, mServoResolution );

                case Packet.CommandCodeType.PositionServoAbsolute:
                    return ( n == 1 ) ? Get( command, data, mServoPosition ) : Set( data, mServoPosition );

                case Packet.CommandCodeType.PositionServoRelative:
                    if( n != 3 || id >= mServoPosition.Length ) break;
                    int position = mServoPosition[ id ] + ( data[ 2 ] == (byte)ServoRelativeDirectionType.Positive ? data[ 1 ] : -data[ 1 ] );
                    mServoPosition[ id ] = (byte)Math.Max( 0, Math.Min( 255, position ) );
                    return null;

                // Stopping only checks the id, because positions here change at once and there is
                // no servo motion to halt.
                case Packet.CommandCodeType.StopServo:
                    if( n != 1 || id >= mServoPosition.Length ) break;
                    return null;

                default:
                    return MessageCodeType.CommandInvalid;
            }

            return MessageCodeType.CommandParamError;
        }

        /// <summary>
        /// A request of one byte, the id, is answered with the id and its values under the same
        /// command.
        /// </summary>
        private static MessageCodeType? Get( Packet.CommandCodeType command, byte[] data, params byte[][] values )
        {
            if( data[ 0 ] >= values[ 0 ].Length )
            {
                return MessageCodeType.CommandParamError;
            }
            Send( command, new[] { data[ 0 ] }.Concat( values.Select( v => v[ data[ 0 ] ] ) ).ToArray() );
            return null;
        }

        /// <summary>
        /// A packet of the id and its values sets them.
        /// </summary>
        private static MessageCodeType? Set( byte[] data, params byte[][] values )
        {
            if( data.Length != values.Length + 1 || data[ 0 ] >= values[ 0 ].Length )
            {
                return MessageCodeType.CommandParamError;
            }
            for( int i = 0; i < values.Length; i++ )
            {
                values[ i ][ data[ 0 ] ] = data[ i + 1 ];
            }
            return null;
        }

        /// <summary>
        /// True while a program other than socat holds the host's end open. A serial line loses
        /// what is sent while nobody listens, where the pseudo-terminal keeps it for the next
        /// program; and Stream reads one packet for each DataReceived event, so heartbeats kept
        /// from before it opened would stand before every answer.
        /// </summary>
        private static bool HostIsListening()
        {
            string terminal = File.ResolveLinkTarget( mHostPort, true ).FullName;
            foreach( string process in Directory.GetDirectories( "/proc" ) )
            {
                try
                {
                    if( File.ReadAllText( process + "/comm" ).Trim() != "socat" &&
                        Directory.GetFiles( process + "/fd" ).Any( fd => File.ResolveLinkTarget( fd, false )?.FullName == terminal ) )
                    {
                        return true;
                    }
                }
                catch( Exception )
                {
                    // Not a process, gone already, or not ours to read.
                }
            }
            return false;
        }

        private static void SaveServos()
        {
            mSavedServo = new[] { (byte[])mServoFlags.Clone(), (byte[])mServoZero.Clone(), (byte[])mServoResolution.Clone() };
        }

        /// <summary>
        /// The state after a power-up: the saved parameters, servos at 128 and pins cleared.
        /// </summary>
        private static void PowerUp()
        {
            mParameters = (int[])mSavedParameters.Clone();
            mServoFlags = (byte[])mSavedServo[ 0 ].Clone();
            mServoZero = (byte[])mSavedServo[ 1 ].Clone();
            mServoResolution = (byte[])mSavedServo[ 2 ].Clone();
            mServoPosition = Enumerable.Repeat( (byte)128, 4 ).ToArray();
            mPinFlags = new byte[ 5 ];
            mPinLevel = new byte[ 5 ];
        }

        /// <summary>
        /// Writes one packet and waits 10 ms, as a 9600 baud line spaces them: the host's Stream
        /// reads one packet for each DataReceived event.
        /// </summary>
        private static void Send( Packet.CommandCodeType command, params byte[] data )
        {
            byte[] bytes = new Packet( (byte)mParameters[ 0 ], command, Packet.DirectionType.StemToHost, data ).ToByteArray();
            lock( mWriteLock )
            {
                mPort.Write( bytes, 0, bytes.Length );
                Console.WriteLine( "sent {0} [{1}]", command, BitConverter.ToString( data ) );
                Thread.Sleep( 10 );
            }
        }
    }
}
