/*
 * Covers the link beneath the commands: the raw debug and I2C commands, heartbeats the library
 * answers by itself, and the stream's packet and heartbeat events. It also checks how packets that
 * share one write are framed and how CommandManager refuses mismatched, late or error answers.
 * Further tests show that a failure on the port's reading thread loses only the packet involved,
 * that Shutdown detaches CommandManager from the stream so that a later Init can attach it again,
 * and what Init and WritePacket require. Each test starts from ModuleTest's freshly initialized
 * CommandManager and its own socat line.
 */
using System;
using System.Diagnostics;
using System.IO.Ports;
using System.Threading;
using System.Threading.Tasks;

using Bespoke.Robotics.BrainStem.Exceptions;
using Xunit;

namespace Bespoke.Robotics.BrainStem.Tests
{
    public class LinkTests : ModuleTest
    {
        [Fact]
        public async Task DebugReturnsTheModulesAnswer()
        {
            // The debug command 23 carries arbitrary bytes both ways, and the answer comes back
            // under the same command code, which Debug strips off to return only the data.
            var request = Answer( 6, new byte[] { 2, 4, 23, 9, 8, 7 } );
            Assert.Equal( new byte[] { 9, 8, 7 }, CommandManager.Debug( ADDRESS, new byte[] { 1, 2, 3 } ) );
            Assert.Equal( new byte[] { 2, 4, 23, 1, 2, 3 }, await request );
        }

        [Fact]
        public void WriteIicOutputSendsTheData()
        {
            CommandManager.WriteIicOutput( ADDRESS, new byte[] { 0x40, 5 } );
            Expect( 2, 3, 2, 0x40, 5 );
        }

        [Fact]
        public void TheModulesHeartbeatIsAnswered()
        {
            // Heartbeats use command 0 with one type byte, and each stem-to-host type is answered
            // with its host-to-stem counterpart, Up for Up and Down for Down, with no command in
            // progress.
            Send( 2, 2, 0, (byte)HeartbeatType.StemToHostUp );
            Expect( 2, 2, 0, (byte)HeartbeatType.HostToStemUp );
            Send( 2, 2, 0, (byte)HeartbeatType.SteamToHostDown );
            Expect( 2, 2, 0, (byte)HeartbeatType.HostToStemDown );
        }

        [Fact]
        public async Task StreamRaisesPacketAndHeartbeatEvents()
        {
            var packet = new TaskCompletionSource<Packet>();
            var heartbeat = new TaskCompletionSource<HeartbeatEventsArgs>();
            // TrySetResult ignores every event after the first, so a further packet or heartbeat
            // raised by the stream does not throw inside its handler.
            mStream.PacketReceived += ( sender, e ) => packet.TrySetResult( e.Packet );
            mStream.HeartbeatReceived += ( sender, e ) => heartbeat.TrySetResult( e );

            Send( 2, 3, 4, 0x81, 1 );
            Send( 2, 2, 0, (byte)HeartbeatType.SteamToHostDown );

            // WaitAsync bounds each wait at two seconds, so a missing event fails the test instead
            // of hanging it.
            Packet received = await packet.Task.WaitAsync( TimeSpan.FromSeconds( 2 ) );
            Assert.Equal( Packet.CommandCodeType.DeviceValue, received.CommandCode );
            Assert.Equal( Packet.DirectionType.StemToHost, received.Direction );
            Assert.Equal( new byte[] { 0x81, 1 }, received.Data );
            HeartbeatEventsArgs beat = await heartbeat.Task.WaitAsync( TimeSpan.FromSeconds( 2 ) );
            Assert.Equal( HeartbeatType.SteamToHostDown, beat.HeartbeatType );
            // The heartbeat event carries its whole packet, so handlers still see the sending
            // module's address 2.
            Assert.Equal( 2, beat.Packet.IicAddress );
        }

        [Fact]
        public async Task PacketsThatArriveTogetherAreAllRead()
        {
            // A heartbeat and the answer in one write: the answer must not wait for more bytes.
            var request = Answer( 4, new byte[] { 2, 2, 0, (byte)HeartbeatType.StemToHostUp, 2, 3, 33, 1, 77 } );
            Assert.Equal( 77, CommandManager.GetServoPosition( ADDRESS, ServoIdType.Servo1 ) );
            await request;
            // The heartbeat that came first in the same write is still answered, after the servo
            // position has been returned.
            Expect( 2, 2, 0, (byte)HeartbeatType.HostToStemUp );
        }

        [Fact]
        public void AFailureOnThePortsThreadDropsOnlyItsPacket()
        {
            // A packet cut short times out on the port's thread, then the module goes on.
            Send( 2, 5, 33, 1 );
            // The pause lets that timeout pass before the next request, so the answer that follows
            // is framed on its own.
            Thread.Sleep( 1000 );
            Answer( 4, new byte[] { 2, 3, 33, 0, 9 } );
            Assert.Equal( 9, CommandManager.GetServoPosition( ADDRESS, ServoIdType.Servo0 ) );

            // An error message outside a command makes the heartbeat's handler throw there.
            Send( 2, 2, 128, (byte)MessageCodeType.CommandInvalid );
            // Both heartbeats are answered, so the exception raised for the unsolicited message
            // left the reader and heartbeat handling working.
            Send( 2, 2, 0, (byte)HeartbeatType.StemToHostUp );
            Expect( 2, 2, 0, (byte)HeartbeatType.HostToStemUp );
            Send( 2, 2, 0, (byte)HeartbeatType.StemToHostUp );
            Expect( 2, 2, 0, (byte)HeartbeatType.HostToStemUp );

            // The program closes the stream while a packet is half read.
            Send( 2, 5, 33, 1 );
            // Closing in the middle of a packet must not bring down the reading thread, and the
            // short sleep gives it time to meet the close before Dispose runs.
            mStream.Close();
            Thread.Sleep( 50 );
        }

        [Fact]
        public void ShutdownLeavesTheStreamAndInitAgainAnswersOnce()
        {
            CommandManager.Shutdown();
            Send( 2, 2, 0, (byte)HeartbeatType.StemToHostUp );
            // After Shutdown the heartbeat goes unanswered although the stream stays open, so
            // CommandManager no longer listens to it.
            ExpectNothing();

            CommandManager.Init( mStream, REPLY_TIMEOUT );
            Send( 2, 2, 0, (byte)HeartbeatType.StemToHostUp );
            Expect( 2, 2, 0, (byte)HeartbeatType.HostToStemUp );
            // Exactly one reply after the second Init shows that the handler from the first Init
            // is gone rather than attached twice.
            ExpectNothing();
        }

        [Theory]
        [InlineData( new byte[] { 2, 3, 33, 1, 5 }, "Response ID did not match the requested ID." )]
        [InlineData( new byte[] { 2, 2, 33, 0 }, "Invalid servo position response." )]
        public void AnAnswerWithAnotherIdOrLengthIsRefused( byte[] answer, string message )
        {
            // The first answer names Servo1 for a Servo0 request, and the second has length 2, so
            // it carries the id but no position byte.
            Answer( 4, answer );
            var e = Assert.Throws<CommandException>( () => CommandManager.GetServoPosition( ADDRESS, ServoIdType.Servo0 ) );
            Assert.Equal( message, e.Message );
        }

        [Fact]
        public void NoAnswerGivesACommandExceptionAfterTheTimeout()
        {
            Stopwatch watch = Stopwatch.StartNew();
            var e = Assert.Throws<CommandException>( () => CommandManager.GetServoConfiguration( ADDRESS, ServoIdType.Servo0 ) );
            // The call blocks for at least the 500 ms reply timeout that ModuleTest passed to
            // Init.
            Assert.True( watch.ElapsedMilliseconds >= REPLY_TIMEOUT );
            // The exception names the command of the failed request, ConfigureServo, which
            // GetServoConfiguration sends to ask for the settings, and it has no message packet
            // because nothing arrived.
            Assert.Equal( Packet.CommandCodeType.ConfigureServo, e.CommandCode );
            Assert.Null( e.MessagePacket );
        }

        [Theory]
        [InlineData( MessageCodeType.CommandInvalid, true )]
        [InlineData( MessageCodeType.PowerUpReset, false )]
        public void OnlyAnErrorMessageWhileACommandWaitsIsCarriedByItsException( MessageCodeType code, bool carried )
        {
            // Command 128 carries a one-byte message code. CommandInvalid, arriving while a
            // command waits, is attached to that command's exception, while PowerUpReset still
            // ends in a CommandException but with no message packet attached.
            Answer( 4, new byte[] { 2, 2, 128, (byte)code } );
            var e = Assert.Throws<CommandException>( () => CommandManager.GetServoPosition( ADDRESS, ServoIdType.Servo0 ) );
            Assert.Equal( carried, e.MessagePacket != null );
            if( carried )
            {
                Assert.Equal( new byte[] { (byte)code }, e.MessagePacket.Data );
            }

            // The message went with the command that it failed: the next command is not refused.
            CommandManager.StopServo( ADDRESS, ServoIdType.Servo0 );
            Expect( 2, 2, 36, 0 );
        }

        [Fact]
        public void InitIsRefusedTwiceAndOnAClosedStream()
        {
            // A second Init while the setup's Init is active is refused.
            Assert.Throws<CommandManagerAlreadyInitializedException>( () => CommandManager.Init( mStream, REPLY_TIMEOUT ) );
            CommandManager.Shutdown();
            // This Stream is never opened, so Init refuses it as closed.
            Assert.Throws<StreamClosedException>( () => CommandManager.Init( new Stream( "/tmp/none", 9600, Parity.None, 8, StopBits.One ), REPLY_TIMEOUT ) );
        }

        [Fact]
        public void WritePacketIsRefusedOnAClosedStreamAndInTheWrongDirection()
        {
            // Packets written by the host must be host-to-stem, and a stem-to-host packet is
            // refused even on an open stream.
            Assert.Throws<PacketDirectionException>( () => mStream.WritePacket( new Packet( ADDRESS, Packet.CommandCodeType.Reset, Packet.DirectionType.StemToHost ) ) );
            mStream.Close();
            Assert.Throws<StreamClosedException>( () => mStream.WritePacket( new Packet( ADDRESS, Packet.CommandCodeType.Reset, Packet.DirectionType.HostToStem ) ) );
            // Neither refused packet reached the module.
            ExpectNothing();
        }
    }
}
