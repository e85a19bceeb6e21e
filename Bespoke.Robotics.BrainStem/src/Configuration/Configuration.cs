/*
 * Reads the BrainStem and serial port settings from one XML file on first use and keeps them in
 * static fields shared by every caller. Either property getter starts the parse while no parse has
 * succeeded. Each top-level child element is matched by its name and handed to its element class.
 * A failed parse resets all state and rethrows, so the next access tries the file again.
 */
#define TRACE

using System;
using System.Xml;
using System.Diagnostics;

namespace Bespoke.Robotics.BrainStem.Configuration
{
	public class Configuration
	{
		private static string CONFIG_FILENAME = "Bespoke.Robotics.BrainStem.config";

		private static bool mIsInitialized;
		private static BrainStemElement mBrainStemElement;
		private static SerialPortElement mSerialPortElement;

		public static BrainStemElement BrainStem
		{
			get
			{
				if( !mIsInitialized )
				{
					ParseConfig();
				} // if

				return mBrainStemElement;
			} // get
		} // BrainStem

		public static SerialPortElement SerialPort
		{
			get
			{
				if( !mIsInitialized )
				{
					ParseConfig();
				} // if

				return mSerialPortElement;
			} // get
		} // SerialPort

		public static void Clear()
		{
			mBrainStemElement = null;
			mSerialPortElement = null;		
			mIsInitialized = false;
		} // Clear

		private static void ParseConfig()
		{
			try
			{
				XmlDocument configDocument = new XmlDocument();
				configDocument.Load( CONFIG_FILENAME );

				// Unknown child names are skipped, a repeated name replaces the earlier element,
				// and a missing one leaves its property null.
				foreach( XmlNode node in configDocument.DocumentElement.ChildNodes )
				{
					switch( node.Name )
					{
						case BrainStemElement.ELEMENT_NAME :
							mBrainStemElement = new BrainStemElement( node );
							break;

						case SerialPortElement.ELEMENT_NAME :
							mSerialPortElement = new SerialPortElement( node );
							break;
					} // switch
				} // foreach

				mIsInitialized = true;
			} /* try */
			catch( Exception exception )
			{
				Clear();
				Trace.WriteLine( exception.Message );
				throw exception;
			} // catch
		} // ParseConfig
	} // Configuration

} // Bespoke.Robotics.BrainStem.Configuration
