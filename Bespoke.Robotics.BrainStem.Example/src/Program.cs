/*
 * Runs a console demo against one BrainStem module: it reads the module address and reply timeout
 * from configuration, opens a stream and hands it to CommandManager. It then resets the module,
 * waits, and reads a servo position and an A2D input. Any exception is reported by its message,
 * and the program still waits for a key before exiting.
 */
using System;
using System.Threading;

using Bespoke.Robotics.BrainStem;
using Bespoke.Robotics.BrainStem.Configuration;

namespace Bespoke.Robotics.BrainStem.Example
{
    public class Program
    {
        private static byte      mModuleAddress;
        private static Stream    mStream;

        private static void Main( string[] args )
        {
            try
            {
                mModuleAddress = Configuration.Configuration.BrainStem.ModuleAddress;
            
                mStream = new Stream();
                mStream.Open();

                // The commands below name only the module address, so the opened stream and the
                // reply timeout are given here once.
                CommandManager.Init( mStream, Configuration.Configuration.BrainStem.CommandReplyTimeout );
                
                // Example: Software Reset        
                CommandManager.SoftwareReset( mModuleAddress );

                Thread.Sleep( 1000 ); 	// Allow time for our module to power up and reboot.
                
                // Example: Get Servo Position
                byte position = CommandManager.GetServoPosition( mModuleAddress, ServoIdType.Servo0 );
                Console.WriteLine( "Servo Position: {0}", position );

                // Example: Get A2D value
                bool sendReplyToHost = true;
                bool sendReplyToReflex = false;
                int analogValue = CommandManager.ReadA2DInput( mModuleAddress, AnalogToDigitalIoPinType.Pin0, sendReplyToHost, sendReplyToReflex );
                Console.WriteLine( "Analog Value: {0} ", analogValue ); 
            }
            catch( Exception e )
            {
                // Only the message is printed, and control falls through to the exit prompt.
                Console.WriteLine( "Caught Exception: {0}", e.Message );
            }

            Console.WriteLine( "\nPress any key to exit." );
            Console.ReadKey();
        }
    }
}
