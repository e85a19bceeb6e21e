using System;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Threading;
using System.Threading.Tasks;

using Xunit;

// CommandManager is one static instance: its tests run one at a time.
[assembly: CollectionBehavior( DisableTestParallelization = true )]

namespace Bespoke.Robotics.BrainStem.Tests
{
    /// <summary>
    /// Opens a Stream on one end of a socat pseudo-terminal pair of its own, with CommandManager
    /// initialized on it, and plays the module on the other end.
    /// </summary>
    public abstract class ModuleTest : IDisposable
    {
        protected const byte ADDRESS = 2;
        protected const int REPLY_TIMEOUT = 500;

        private static int sLineCount;

        private string mLink;
        private Process mSocat;
        private SerialPort mModule;
        protected Stream mStream;

        /// <summary>
        /// The stream's events run on the thread pool, which a command waiting for its answer and
        /// the serial ports' own loops hold: with the pool's few threads an answer could wait
        /// longer than the reply timeout.
        /// </summary>
        static ModuleTest()
        {
            ThreadPool.SetMinThreads( 16, 16 );
        }

        protected ModuleTest()
        {
            mLink = string.Format( "/tmp/brainstem-test-{0}-{1}", Environment.ProcessId, Interlocked.Increment( ref sLineCount ) );
            mSocat = Process.Start( "socat", string.Format( "pty,raw,echo=0,link={0}-host pty,raw,echo=0,link={0}-module", mLink ) );
            for( int wait = 0; !( File.Exists( mLink + "-host" ) && File.Exists( mLink + "-module" ) ); wait += 10 )
            {
                Assert.True( wait < 5000, "socat made no pseudo-terminals" );
                Thread.Sleep( 10 );
            }
            mModule = new SerialPort( mLink + "-module", 9600, Parity.None, 8, StopBits.One );
            mModule.ReadTimeout = 2000;
            mModule.Open();
            mStream = new Stream( mLink + "-host", 9600, Parity.None, 8, StopBits.One );
            mStream.Open();
            CommandManager.Init( mStream, REPLY_TIMEOUT );
        }

        public void Dispose()
        {
            try
            {
                CommandManager.Shutdown();
                mStream.Close();
                mStream.Dispose();
                mModule.Close();
            }
            finally
            {
                // Killed, socat leaves its links behind.
                mSocat.Kill();
                mSocat.WaitForExit();
                File.Delete( mLink + "-host" );
                File.Delete( mLink + "-module" );
            }
        }

        /// <summary>
        /// Reads what the library wrote to the module and checks it.
        /// </summary>
        protected void Expect( params byte[] bytes )
        {
            Assert.Equal( bytes, Read( bytes.Length ) );
        }

        protected void ExpectNothing()
        {
            Thread.Sleep( 50 );
            Assert.Equal( 0, mModule.BytesToRead );
        }

        /// <summary>
        /// Writes one packet as the module, then pauses, as the line spaces packets.
        /// </summary>
        protected void Send( params byte[] packet )
        {
            mModule.Write( packet, 0, packet.Length );
            Thread.Sleep( 20 );
        }

        /// <summary>
        /// Reads a request of the given length, answers it with the packets given and returns the
        /// request.
        /// </summary>
        protected Task<byte[]> Answer( int requestLength, params byte[][] answers )
        {
            return Task.Run( () =>
            {
                byte[] request = Read( requestLength );
                foreach( byte[] answer in answers )
                {
                    Send( answer );
                }
                return request;
            } );
        }

        private byte[] Read( int count )
        {
            byte[] bytes = new byte[ count ];
            for( int read = 0; read < count; )
            {
                read += mModule.Read( bytes, read, count - read );
            }
            return bytes;
        }
    }
}
