using System;
using System.Xml;
using System.Diagnostics;


namespace Bespoke.Robotics.BrainStem.Configuration
{
	/// <summary>
	/// Module settings from the brainStem element; defaults are address 2 and 1000 ms.
	/// </summary>
	public class BrainStemElement
	{
		public const string ELEMENT_NAME = "brainStem";
		private const string MODULEADDRESS_ATTRIBUTE = "moduleAddress";
		private const string COMMANDREPLYTIMEOUT_ATTRIBUTE = "commandReplyTimeout";

		private byte mModuleAddress;
		private int mCommandReplyTimeout;

        /// <summary>
        /// Gets the IIC address of the module.  
        /// It is default to 0x02.
        /// </summary>
		public byte ModuleAddress
		{
			get
			{
				return mModuleAddress;
			} // get
		} // ModuleAddress

		/// <summary>
		/// The value in milliseconds to wait for command replies.
		/// </summary>
		public int CommandReplyTimeout
		{
			get
			{
				return mCommandReplyTimeout;
			} // get
		} // CommandReplyTimeout

		public BrainStemElement( XmlNode configNode )
		{
			Clear();
			ParseConfig( configNode );
		} // BrainStemElement

		public void Clear()
		{
			mModuleAddress = 0x02;
			mCommandReplyTimeout = 1000;
		} // Clear

		private void ParseConfig( XmlNode configNode )
		{
			try
			{
				// Both attributes are required: a missing attribute or a non-numeric value throws,
				// and the address must fit 0 to 255 in decimal.
				mModuleAddress = byte.Parse( configNode.Attributes[ MODULEADDRESS_ATTRIBUTE ].Value.Trim() );
				mCommandReplyTimeout = int.Parse( configNode.Attributes[ COMMANDREPLYTIMEOUT_ATTRIBUTE ].Value.Trim() );
			} // try 
			catch( Exception exception )
			{
				// Restores defaults before rethrowing so the object never holds one parsed and one
				// default value.
				Clear();
				Trace.WriteLine( exception.Message );
				throw exception;
			} // catch
		} // ParseConfig
	} // BrainStemElement

} // Bespoke.Robotics.BrainStem.Configuration
