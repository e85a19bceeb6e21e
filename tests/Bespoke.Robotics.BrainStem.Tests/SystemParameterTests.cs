/*
 * Checks system parameters: reading one, setting one by id with a single value byte, saving them,
 * and the validation that refuses a value before any byte is sent. Get asks under command 17, and
 * the module answers under command 130 with the id and the value bytes. Set uses command 18 and
 * takes a byte, a matching enum or a bool depending on the parameter, turning each into one byte.
 */
using System;
using System.Threading.Tasks;

using Xunit;

namespace Bespoke.Robotics.BrainStem.Tests
{
    public class SystemParameterTests : ModuleTest
    {
        [Fact]
        public async Task GetSystemParameterReturnsTheValueAsHexPairs()
        {
            var request = Answer( 4, new byte[] { 2, 4, 130, 11, 0x01, 0xAB } );
            // The value bytes come back as uppercase hex pairs joined by dashes.
            Assert.Equal( "01-AB", CommandManager.GetSystemParameter( ADDRESS, SystemParameterType.FirstTwoSnBytes ) );
            Assert.Equal( new byte[] { 2, 2, 17, 11 }, await request );
        }

        [Theory]
        [InlineData( SystemParameterType.ModuleIicAddress, (byte)4, 4 )]
        [InlineData( SystemParameterType.HearbeatRate, (byte)5, 5 )]
        [InlineData( SystemParameterType.IicBaudRate, IicBaudRateType.Mbps_1, 2 )]
        [InlineData( SystemParameterType.SerialBaudRate, SerialBaudRateType.bps_31250, 7 )]
        [InlineData( SystemParameterType.HeartbeatMode, HeartbeatModeType.Internal, 1 )]
        [InlineData( SystemParameterType.BootReflexFlag, BootReflexFlagType.Reflex_127, 1 )]
        [InlineData( SystemParameterType.LinkDownReflexFlag, LinkDownReflexFlagType.Reflex_126, 1 )]
        [InlineData( SystemParameterType.QuietModeFlag, true, 1 )]
        [InlineData( SystemParameterType.SerialRelayFlag, false, 0 )]
        public void SetSystemParameterSendsIdAndValueByte( SystemParameterType parameter, object value, byte sent )
        {
            // Enum values go out as their numeric value and bools as 1 or 0.
            CommandManager.SetSystemParameter( ADDRESS, parameter, value );
            Expect( 2, 3, 18, (byte)parameter, sent );
        }

        [Fact]
        public void SaveSystemParametersSendsSave()
        {
            CommandManager.SaveSystemParameters( ADDRESS );
            Expect( 2, 1, 19 );
        }

        [Fact]
        public void SetSystemParameterRefusesBadValuesBeforeSending()
        {
            // RouterIicAddress 3 and ModuleIicAddress 0 are out of range, as is a SerialTimeout of
            // 0.
            Assert.Throws<ArgumentOutOfRangeException>( () => CommandManager.SetSystemParameter( ADDRESS, SystemParameterType.RouterIicAddress, (byte)3 ) );
            Assert.Throws<ArgumentOutOfRangeException>( () => CommandManager.SetSystemParameter( ADDRESS, SystemParameterType.ModuleIicAddress, (byte)0 ) );
            Assert.Throws<ArgumentOutOfRangeException>( () => CommandManager.SetSystemParameter( ADDRESS, SystemParameterType.SerialTimeout, (byte)0 ) );
            // The value's type must match the parameter, so an int where a byte is expected, or a
            // byte where the IicBaudRateType enum is expected, is refused with a plain
            // ArgumentException.
            Assert.Throws<ArgumentException>( () => CommandManager.SetSystemParameter( ADDRESS, SystemParameterType.HearbeatRate, 5 ) );
            Assert.Throws<ArgumentException>( () => CommandManager.SetSystemParameter( ADDRESS, SystemParameterType.IicBaudRate, (byte)1 ) );
            // VmBootFile2 is refused as unsupported rather than as a bad value.
            Assert.Throws<NotSupportedException>( () => CommandManager.SetSystemParameter( ADDRESS, SystemParameterType.VmBootFile2, (byte)1 ) );
            // FirmWareVersion is refused, with the parameter itself named in ParamName rather than
            // the value.
            var e = Assert.Throws<ArgumentOutOfRangeException>( () => CommandManager.SetSystemParameter( ADDRESS, SystemParameterType.FirmWareVersion, (byte)1 ) );
            Assert.Equal( "systemParameter", e.ParamName );
            // None of the refused calls wrote to the module.
            ExpectNothing();
        }
    }
}
