/*
 * Exercises the analog and digital I/O commands against a module played over a pseudo-terminal by
 * ModuleTest. Each packet is laid out as module address, a count of the bytes that follow, a
 * command code and its data. Reads are answered under command 4, whose first data byte echoes the
 * request's pin or timer byte. Answer plays the module side on another task so the library's
 * blocking call and the reply can meet, and awaiting it afterwards yields the request exactly as
 * the library wrote it.
 */
using System;
using System.Threading.Tasks;
using System.Diagnostics;

using Xunit;

namespace Bespoke.Robotics.BrainStem.Tests
{
    public class IoTests : ModuleTest
    {
        [Fact]
        public async Task ReadA2DInputJoinsTheTwoValueBytes()
        {
            // The two value bytes are joined as the first shifted left two bits plus the second:
            // 0xAF is 175, 175 << 2 is 700, and adding 0x01 gives 701.
            var request = Answer( 4, new byte[] { 2, 4, 4, 0x82, 0xAF, 0x01 } );
            Assert.Equal( 701, CommandManager.ReadA2DInput( ADDRESS, AnalogToDigitalIoPinType.Pin2, true, false ) );
            // The pin byte 0x82 is pin 2 with 0x80 set by the first flag argument.
            Assert.Equal( new byte[] { 2, 2, 25, 0x82 }, await request );
        }

        [Fact]
        public void ReadA2DInputClampsTo1023()
        {
            // 0xFF << 2 is 1020 and adding 0x0A gives 1030, more than ten bits hold, so the result
            // is held at 1023.
            Answer( 4, new byte[] { 2, 4, 4, 0x80, 0xFF, 0x0A } );
            Assert.Equal( 1023, CommandManager.ReadA2DInput( ADDRESS, AnalogToDigitalIoPinType.Pin0, true, false ) );
        }

        [Fact]
        public void ReadsWaitForNothingWithoutTheHostFlag()
        {
            // With the first flag false and the second true, each read sends its request and
            // returns a default (0, false, null) without waiting for a reply, so all three finish
            // within one reply timeout.
            Stopwatch watch = Stopwatch.StartNew();
            Assert.Equal( 0, CommandManager.ReadA2DInput( ADDRESS, AnalogToDigitalIoPinType.Pin1, false, true ) );
            Assert.False( CommandManager.ReadDigitalInput( ADDRESS, DigitalIoPinType.Pin2, false, true ) );
            Assert.Null( CommandManager.ReadDigitalIoTimer( ADDRESS, DigitalIoTimerId.Three, false, true ) );
            Assert.True( watch.ElapsedMilliseconds < REPLY_TIMEOUT );
            // The second flag sets 0x40 in each request's pin or timer byte, as in 0x41 for pin 1
            // and 0x43 for timer Three.
            Expect( 2, 2, 25, 0x41, 2, 2, 27, 0x42, 2, 2, 29, 0x43 );
        }

        [Fact]
        public async Task ReadDigitalInputReturnsTheLevel()
        {
            var request = Answer( 4, new byte[] { 2, 3, 4, 0x83, 1 } );
            Assert.True( CommandManager.ReadDigitalInput( ADDRESS, DigitalIoPinType.Pin3, true, false ) );
            Assert.Equal( new byte[] { 2, 2, 27, 0x83 }, await request );
        }

        [Fact]
        public void WriteDigitalOutputSendsPinAndLevel()
        {
            CommandManager.WriteDigitalOutput( ADDRESS, DigitalIoPinType.Pin1, true );
            Expect( 2, 3, 27, 1, 1 );
        }

        [Fact]
        public async Task ConfigureDigitalIoPinWritesAndGetDigitalIoPinConfigurationReadsTheFlags()
        {
            CommandManager.ConfigureDigitalIoPin( ADDRESS, new DigitalIoPinConfiguration( DigitalIoPinType.Pin4,
                DigitalIoDirectionType.Output, true, false, true, DigitalIoTimerModeType.Width ) );
            // Configuring sends the pin and one packed flags byte under command 26, and the same
            // command with only the pin asks for the configuration back.
            Expect( 2, 3, 26, 4, 0x1B );

            // The flags byte 0x06 in the reply decodes to an enabled, triggered input with target
            // state false and edge timer mode.
            var request = Answer( 4, new byte[] { 2, 3, 26, 4, 0x06 } );
            DigitalIoPinConfiguration configuration = CommandManager.GetDigitalIoPinConfiguration( ADDRESS, DigitalIoPinType.Pin4 );
            Assert.Equal( new byte[] { 2, 2, 26, 4 }, await request );
            Assert.Equal( DigitalIoDirectionType.Input, configuration.Direction );
            Assert.True( configuration.Enabled );
            Assert.True( configuration.Trigger );
            Assert.False( configuration.TargetState );
            Assert.Equal( DigitalIoTimerModeType.Edge, configuration.TimerMode );
        }

        [Fact]
        public void ResetDigitalIoPinSendsPin()
        {
            CommandManager.ResetDigitalIoPin( ADDRESS, DigitalIoPinType.Pin2 );
            Expect( 2, 2, 28, 2 );
        }

        [Fact]
        public async Task ReadDigitalIoTimerReturnsTheTimerAndItsTwoBytes()
        {
            // The timer's two bytes are returned as they arrive, not joined into a number as the
            // analog reading is.
            var request = Answer( 4, new byte[] { 2, 4, 4, 0x81, 0x12, 0x34 } );
            DigitalIoTime time = CommandManager.ReadDigitalIoTimer( ADDRESS, DigitalIoTimerId.One, true, false );
            Assert.Equal( new byte[] { 2, 2, 29, 0x81 }, await request );
            Assert.Equal( DigitalIoTimerId.One, time.DigitalIoTimerId );
            Assert.Equal( new byte[] { 0x12, 0x34 }, time.Time );
        }
    }
}
