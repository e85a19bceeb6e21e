/*
 * Checks the byte layout of each servo command, the decoding of the servo settings the module
 * reports, and the argument checks that refuse a request before anything is written. Commands that
 * only send are verified by reading their bytes on the module side. Queries are answered by a
 * concurrent Answer task, after which the captured request is compared. The codes seen here are 24
 * reset, 20 save, 31 configuration, 32 motion, 33 position, 34 relative move and 36 stop.
 */
using System;
using System.Threading.Tasks;

using Xunit;

namespace Bespoke.Robotics.BrainStem.Tests
{
    public class ServoTests : ModuleTest
    {
        [Fact]
        public void SoftwareResetSendsReset()
        {
            CommandManager.SoftwareReset( ADDRESS );
            // A command with no data has length 1, counting only the command code.
            Expect( 2, 1, 24 );
        }

        [Fact]
        public async Task GetServoPositionReturnsTheModulesAnswer()
        {
            var request = Answer( 4, new byte[] { 2, 3, 33, 1, 77 } );
            Assert.Equal( 77, CommandManager.GetServoPosition( ADDRESS, ServoIdType.Servo1 ) );
            Assert.Equal( new byte[] { 2, 2, 33, 1 }, await request );
        }

        [Fact]
        public void SetServoPositionAbsoluteSendsIdAndPosition()
        {
            CommandManager.SetServoPositionAbsolute( ADDRESS, ServoIdType.Servo2, 200 );
            Expect( 2, 3, 33, 2, 200 );
        }

        [Fact]
        public void SetServoPositionRelativeSendsIdOffsetAndDirection()
        {
            CommandManager.SetServoPositionRelative( ADDRESS, ServoIdType.Servo3, 10, ServoRelativeDirectionType.Positive );
            // After the servo id and the offset 10, the direction Positive is sent as 1.
            Expect( 2, 4, 34, 3, 10, 1 );
        }

        [Fact]
        public void StopServoSendsId()
        {
            CommandManager.StopServo( ADDRESS, ServoIdType.Servo1 );
            Expect( 2, 2, 36, 1 );
        }

        [Fact]
        public void SaveServoParametersSendsSave()
        {
            CommandManager.SaveServoParameters( ADDRESS );
            Expect( 2, 1, 20 );
        }

        [Fact]
        public async Task ConfigureServoWritesAndGetServoConfigurationReadsTheFlags()
        {
            CommandManager.ConfigureServo( ADDRESS, new ServoConfiguration( ServoIdType.Servo1, true, true, 5 ) );
            // Servo1 with both flags set and speed 5 packs as 0xC5, which is 0x80 and 0x40 for the
            // two flags plus the speed in the low four bits.
            Expect( 2, 3, 31, 1, 0xC5 );

            // 0x87 reads back as enabled, not inverted and speed 7, which fits 0x80 as the enabled
            // bit and 0x40 as the inverted bit.
            var request = Answer( 4, new byte[] { 2, 3, 31, 1, 0x87 } );
            ServoConfiguration configuration = CommandManager.GetServoConfiguration( ADDRESS, ServoIdType.Servo1 );
            Assert.Equal( new byte[] { 2, 2, 31, 1 }, await request );
            Assert.True( configuration.Enabled );
            Assert.False( configuration.Inverted );
            Assert.Equal( 7, configuration.Speed );
        }

        [Fact]
        public async Task ConfigureServoMotionWritesAndGetServoMotionReadsZeroAndResolution()
        {
            CommandManager.ConfigureServoMotion( ADDRESS, ServoIdType.Servo0, 0x46, 1 );
            // Zero and resolution go as separate bytes after the servo id, and a query's reply
            // returns them in the same order.
            Expect( 2, 4, 32, 0, 0x46, 1 );

            var request = Answer( 4, new byte[] { 2, 4, 32, 0, 5, 6 } );
            byte zero, resolution;
            CommandManager.GetServoMotion( ADDRESS, ServoIdType.Servo0, out zero, out resolution );
            Assert.Equal( new byte[] { 2, 2, 32, 0 }, await request );
            Assert.Equal( 5, zero );
            Assert.Equal( 6, resolution );
        }

        [Theory]
        [InlineData( 0x47, 1, "positionZero" )]
        [InlineData( 0, 0, "positionResolution" )]
        [InlineData( 0, 0x47, "positionResolution" )]
        public void ConfigureServoMotionRefusesValuesOutOfRangeBeforeSending( byte zero, byte resolution, string paramName )
        {
            // Zero 0x46 is accepted but 0x47 is refused, and resolution 0 and 0x47 are refused
            // while 1 is accepted. With zero 0 and resolution 0 the resolution is blamed, so zero
            // 0 is in range. ParamName tells which argument failed.
            var e = Assert.Throws<ArgumentOutOfRangeException>( () => CommandManager.ConfigureServoMotion( ADDRESS, ServoIdType.Servo0, zero, resolution ) );
            Assert.Equal( paramName, e.ParamName );
            // No byte reaches the module, so the range check runs before the packet is written.
            ExpectNothing();
        }

        [Fact]
        public void ServoConfigurationRefusesASpeedAbove15()
        {
            // A speed above 15, the largest value the four low bits of the flags byte hold, is
            // refused both by the constructor and by the setter.
            Assert.Throws<ArgumentOutOfRangeException>( () => new ServoConfiguration( ServoIdType.Servo0, true, false, 16 ) );
            Assert.Throws<ArgumentOutOfRangeException>( () => new ServoConfiguration( ServoIdType.Servo0 ).Speed = 16 );
        }

        [Fact]
        public void ANullConfigurationIsRefused()
        {
            // Null configurations are refused with ArgumentNullException, and nothing is written.
            Assert.Throws<ArgumentNullException>( () => CommandManager.ConfigureServo( ADDRESS, null ) );
            Assert.Throws<ArgumentNullException>( () => CommandManager.ConfigureDigitalIoPin( ADDRESS, null ) );
            ExpectNothing();
        }
    }
}
