/*
 * Reads serial port settings from the attributes of one XML node and exposes them read-only. The
 * constructor first resets every field to its default (9600 baud, 8 data bits, no parity, one stop
 * bit, empty port and timeout) and then parses. All six attributes are required. A missing
 * attribute, a non-numeric rate or bit count, an unknown enum name, or an empty port or
 * readTimeout throws; the fields are then reset and the message is written to the trace before the
 * exception propagates.
 */
using System;
using System.Xml;
using System.Diagnostics;
using System.IO.Ports;
using System.Configuration;
using Bespoke.Robotics.Common;
namespace Bespoke.Robotics.BrainStem.Configuration
{
	/// <summary>
	/// Settings for serial controlled implementation of BrainStem
	/// </summary>
	public class SerialPortElement
	{
		public const string ELEMENT_NAME = "serialPort";

		private const string PORT_ATTRIBUTE = "port";
		private const string BAUDRATE_ATTRIBUTE = "baudRate";
		private const string DATABITS_ATTRIBUTE = "dataBits";
		private const string PARITY_ATTRIBUTE = "parity";
		private const string STOPBITS_ATTRIBUTE = "stopBits";
		private const string READTIMEOUT_ATTRIBUTE = "readTimeout";

		private string mPort = string.Empty;
		private int mBaudRate = 9600;
		private int mDataBits = 8;
		private Parity mParity = Parity.None;
		private StopBits mStopBits = StopBits.One;
		/// <summary>
		/// Kept as trimmed text; nothing here converts it to a number.
		/// </summary>
		private string mReadTimeout = string.Empty;

		public string Port
		{
			get { return mPort; }
		}

		public int BaudRate
		{
			get { return mBaudRate; }
		}

		public int DataBits
		{
			get { return mDataBits; }
		}

		public Parity Parity
		{
			get { return mParity; }
		}

		public StopBits StopBits
		{
			get { return mStopBits; }
		}

		public string ReadTimeout
		{
			get { return mReadTimeout; }
		}

		public SerialPortElement(XmlNode configNode)
		{
			Clear();
			ParseConfig(configNode);
		}

		/// <summary>
		/// Reset to default constructor values
		/// </summary>
		public void Clear()
		{
			mPort = string.Empty;
			mBaudRate = 9600;
			mDataBits = 8;
			mParity = Parity.None;
			mStopBits = StopBits.One;
			mReadTimeout = string.Empty;
		}


		private void ParseConfig(XmlNode configNode)
		{
			try
			{
				// get the attributes
				mPort = configNode.Attributes[PORT_ATTRIBUTE].Value.Trim();
				mBaudRate = int.Parse(configNode.Attributes[BAUDRATE_ATTRIBUTE].Value.Trim());
				mDataBits = int.Parse(configNode.Attributes[DATABITS_ATTRIBUTE].Value.Trim());
				// Enum.Parse here is case-sensitive and also accepts a numeric string in place of
				// a name.
				mParity = (Parity)Enum.Parse(typeof(Parity), configNode.Attributes[PARITY_ATTRIBUTE].Value.Trim());
				mStopBits = (StopBits)Enum.Parse(typeof(StopBits), configNode.Attributes[STOPBITS_ATTRIBUTE].Value.Trim());
				mReadTimeout = configNode.Attributes[READTIMEOUT_ATTRIBUTE].Value.Trim();
				// Rejects the element when either port or readTimeout is empty.
				if ((mPort == string.Empty) || (mReadTimeout == String.Empty)) 
					throw new Exception("Malformed serialPort element.");
			}
			catch(Exception ex)
			{
				// Resets before rethrowing so no mix of parsed and default values remains.
				Clear();
				Trace.WriteLine(ex.Message);
				throw ex;
			}
		}
	}
}
