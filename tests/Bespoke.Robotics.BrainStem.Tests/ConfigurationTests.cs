/*
 * Checks the configuration reader in two ways. It reads the shipped settings back through the
 * static Configuration's BrainStem and SerialPort sections, and it builds element constructors
 * from nodes of an in-memory XML document that lack an attribute, which makes them throw.
 */
using System;
using System.IO.Ports;
using System.Xml;

using Bespoke.Robotics.BrainStem.Configuration;
using Xunit;

namespace Bespoke.Robotics.BrainStem.Tests
{
    public class ConfigurationTests
    {
        [Fact]
        public void TheShippedConfigurationIsRead()
        {
            Configuration.Configuration.Clear();
            Assert.Equal( 2, Configuration.Configuration.BrainStem.ModuleAddress );
            Assert.Equal( 1000, Configuration.Configuration.BrainStem.CommandReplyTimeout );
            SerialPortElement serialPort = Configuration.Configuration.SerialPort;
            Assert.Equal( "/tmp/brainstem", serialPort.Port );
            Assert.Equal( 9600, serialPort.BaudRate );
            Assert.Equal( 8, serialPort.DataBits );
            Assert.Equal( Parity.None, serialPort.Parity );
            Assert.Equal( StopBits.One, serialPort.StopBits );
        }

        [Fact]
        public void AnElementMissingAnAttributeIsRefused()
        {
            XmlDocument document = new XmlDocument();
            // The brainStem node carries only moduleAddress, not the commandReplyTimeout that the
            // shipped configuration supplies.
            document.LoadXml( "<c><brainStem moduleAddress='2' /><serialPort port='/tmp/x' baudRate='9600' dataBits='8' parity='None' stopBits='One' /></c>" );
            // A missing attribute surfaces as a NullReferenceException from the element's
            // constructor, not as a dedicated configuration exception.
            Assert.Throws<NullReferenceException>( () => new BrainStemElement( document.DocumentElement.ChildNodes[ 0 ] ) );
            Assert.Throws<NullReferenceException>( () => new SerialPortElement( document.DocumentElement.ChildNodes[ 1 ] ) );
        }
    }
}
