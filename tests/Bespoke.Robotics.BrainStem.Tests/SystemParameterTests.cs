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
            Assert.Equal( "01-AB", CommandManager.GetSystemParameter( ADDRESS, SystemParameterType.FirstTwoSnBytes ) );
            Assert.Equal( new byte[] { 2, 2, 17, 11 }, await request );
        }

        [Fact]
        public void SetSystemParameterSendsIdAndValue()
        {
            CommandManager.SetSystemParameter( ADDRESS, SystemParameterType.HeartbeatMode, HeartbeatModeType.Internal );
            Expect( 2, 3, 18, 5, 1 );
        }

        [Fact]
        public void SaveSystemParametersSendsSave()
        {
            CommandManager.SaveSystemParameters( ADDRESS );
            Expect( 2, 1, 19 );
        }

        [Fact]
        public void SetSystemParameterSendsAnEvenAddressAndFlagsAsOneOrZero()
        {
            CommandManager.SetSystemParameter( ADDRESS, SystemParameterType.ModuleIicAddress, (byte)4 );
            Expect( 2, 3, 18, 0, 4 );
            CommandManager.SetSystemParameter( ADDRESS, SystemParameterType.QuietModeFlag, true );
            Expect( 2, 3, 18, 20, 1 );
            CommandManager.SetSystemParameter( ADDRESS, SystemParameterType.SerialRelayFlag, false );
            Expect( 2, 3, 18, 19, 0 );
        }

        [Fact]
        public void SetSystemParameterRefusesBadValuesBeforeSending()
        {
            Assert.Throws<ArgumentOutOfRangeException>( () => CommandManager.SetSystemParameter( ADDRESS, SystemParameterType.RouterIicAddress, (byte)3 ) );
            Assert.Throws<ArgumentOutOfRangeException>( () => CommandManager.SetSystemParameter( ADDRESS, SystemParameterType.ModuleIicAddress, (byte)0 ) );
            Assert.Throws<ArgumentOutOfRangeException>( () => CommandManager.SetSystemParameter( ADDRESS, SystemParameterType.SerialTimeout, (byte)0 ) );
            Assert.Throws<ArgumentException>( () => CommandManager.SetSystemParameter( ADDRESS, SystemParameterType.HearbeatRate, 5 ) );
            Assert.Throws<ArgumentException>( () => CommandManager.SetSystemParameter( ADDRESS, SystemParameterType.IicBaudRate, (byte)1 ) );
            Assert.Throws<NotSupportedException>( () => CommandManager.SetSystemParameter( ADDRESS, SystemParameterType.VmBootFile2, (byte)1 ) );
            var e = Assert.Throws<ArgumentOutOfRangeException>( () => CommandManager.SetSystemParameter( ADDRESS, SystemParameterType.FirmWareVersion, (byte)1 ) );
            Assert.Equal( "systemParameter", e.ParamName );
            ExpectNothing();
        }
    }
}
