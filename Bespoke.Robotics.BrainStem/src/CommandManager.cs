using Bespoke.Robotics.BrainStem.Exceptions;
using Bespoke.Robotics.Common;
using System;
using System.Threading;

namespace Bespoke.Robotics.BrainStem
{
    /// <summary>
    /// Manages sending command requests and responses to the module or router device.
    /// </summary>
    public sealed class CommandManager
    {
        /// <summary>
        /// The amount of time in ms to sleep between checks for a reply.
        /// </summary>
        private const int REPLY_SLEEP_TIME = 10;

        /// <summary>
        /// Indicates the Maximum servo position zero.
        /// </summary>
        private const byte MAX_SERVO_POSITION_ZERO = 0x46;

        /// <summary>
        /// Indicates the minimum servo position resolution.
        /// </summary>
        private const byte MIN_SERVO_POSITION_RESOLUTION = 1;

        /// <summary>
        /// Indicates the maximum servo position resolution.
        /// </summary>
        private const byte MAX_SERVO_POSITION_RESOLUTION = 0x46;

        /// <summary>
        /// Indicates the Max A2D value.
        /// </summary>
        private const int MAX_A2D_VALUE = 1023;

        /// <summary>
        /// Indicates the singleton instance of the command manager.
        /// </summary>
        private static CommandManager sInstance;

        /// <summary>
        /// Indicates the command stream.
        /// </summary>
        private Stream mStream;

        /// <summary>
        /// Indicates the command response queue.  This queue stores command responses.
        /// </summary>
        private PacketCollection mPacketQueue;

        /// <summary>
        /// Indicates the command response error queue.  This queue stores command responses
        /// for the default controller when an error occurs outside a command response.
        /// </summary>
        private PacketCollection mErrorQueue;

        /// <summary>
        /// Indicates the command response message queue.  This queue stores command responses
        /// for the default controller when an message occurs outside a command response.
        /// </summary>
        private PacketCollection mMessageQueue;

        /// <summary>
        /// Indicates the amount of time in ms to wait for a command reply.
        /// </summary>
        private int mCommandReplyTimeout;

        /// <summary>
        /// Indicates if the command manager has been initialized.
        /// </summary>
        private bool mIsInitialized;

        /// <summary>
        /// Returns true if the command manager has been initialized; otherwise false.
        /// </summary>
        public static bool IsInitialized
        {
            get { return Instance.mIsInitialized; }
        }

        /// <summary>
        /// Configures the digital I/O pin for a module.
        /// </summary>
        /// <param name="iicAddress">The module I2C address.</param>
        /// <param name="configuration">
        /// The digital I/O pin configuration to set.
        /// </param>
        /// <remarks>
        /// If the I/O pin does not support a flag, the flag setting will be ignored.
        /// </remarks>
        public static void ConfigureDigitalIoPin(byte iicAddress, DigitalIoPinConfiguration configuration)
        {
            try
            {
                Assert.ParamIsNotNull(configuration);
                byte[] data = { (byte)configuration.DigitalIoPin, configuration.ToDataByte() };
                Packet commandPacket = new Packet(iicAddress, Packet.CommandCodeType.ConfigureDigitalIo, Packet.DirectionType.HostToStem, data);
                Instance.mStream.WritePacket(commandPacket);
                // This only sees error messages the receive handler has already queued by the time
                // WritePacket returns; no wait is made for a late error, and commands of this kind
                // return no reply value.
                if (Instance.mErrorQueue.Count != 0)
                    throw new CommandException(Packet.CommandCodeType.ConfigureDigitalIo, "Error configuring digital IO pin.", Instance.mErrorQueue[0]);
            }
            finally
            {
                // The queues are emptied on every exit, including exceptions, so that replies,
                // errors and messages left from this command cannot be matched by the next one.
                Instance.ClearPacketQueues();
            }
        }

        /// <summary>
        /// Configures the servo subsystem.
        /// </summary>
        /// <param name="iicAddress">The module I2C address.</param>
        /// <param name="configuration">
        /// The servo configuration to set.
        /// </param>
        /// <remarks>
        /// If the I/O pin does not support a flag, the flag setting will be ignored.
        /// </remarks>
        public static void ConfigureServo(byte iicAddress, ServoConfiguration configuration)
        {
            try
            {
                Assert.ParamIsNotNull(configuration);
                byte[] data = { (byte)configuration.ServoId, configuration.ToDataByte() };
                Packet commandPacket = new Packet(iicAddress, Packet.CommandCodeType.ConfigureServo, Packet.DirectionType.HostToStem, data);
                Instance.mStream.WritePacket(commandPacket);
                if (Instance.mErrorQueue.Count != 0)
                    throw new CommandException(Packet.CommandCodeType.ConfigureServo, "Error configuring servo.", Instance.mErrorQueue[0]);
            }
            finally
            {
                Instance.ClearPacketQueues();
            }
        }

        /// <summary>
        /// Configures the servo motion.  Specifically sets the servo position zero and resolution.
        /// </summary>
        /// <param name="iicAddress">The module I2C address.</param>
        /// <param name="servoId">The servo identifier.</param>
        /// <param name="positionZero">The servo position zero.</param>
        /// <param name="positionResolution">The servo position resolution.</param>
        public static void ConfigureServoMotion(byte iicAddress, ServoIdType servoId, byte positionZero, byte positionResolution)
        {
            try
            {
                // Position zero is limited to 0 to 0x46 and resolution to 1 to 0x46; both are
                // checked before anything is sent, so an out-of-range value never reaches the
                // board.
                if (positionZero > MAX_SERVO_POSITION_ZERO)
                    throw new ArgumentOutOfRangeException("positionZero", positionZero, string.Format("Valid range between 0-{0}", MAX_SERVO_POSITION_ZERO));
                // A resolution of 0 is rejected along with values above the maximum.
                if (positionResolution < MIN_SERVO_POSITION_RESOLUTION || positionResolution > MAX_SERVO_POSITION_RESOLUTION)
                    throw new ArgumentOutOfRangeException("positionResolution", positionResolution, string.Format("Valid range between {0}-{1}", MIN_SERVO_POSITION_RESOLUTION, MAX_SERVO_POSITION_RESOLUTION));
                // The payload order is servo id, position zero, resolution; GetServoMotion reads
                // the reply back in the same order.
                byte[] data = { (byte)servoId, positionZero, positionResolution };
                Packet commandPacket = new Packet(iicAddress, Packet.CommandCodeType.ConfigureServoMotion, Packet.DirectionType.HostToStem, data);
                Instance.mStream.WritePacket(commandPacket);
                if (Instance.mErrorQueue.Count != 0)
                    throw new CommandException(Packet.CommandCodeType.ConfigureServoMotion, "Error configuring servo motion.", Instance.mErrorQueue[0]);
            }
            finally
            {
                Instance.ClearPacketQueues();
            }
        }

        /// <summary>
        /// Sends a debug message and returns the message response.
        /// </summary>
        /// <param name="iicAddress">The module I2C address.</param>
        /// <param name="data">The debug message to send.</param>
        /// <returns>The debug response.</returns>
        /// <remarks>
        /// A debug message can be up to 32 bytes in length.
        /// </remarks>
        public static byte[] Debug(byte iicAddress, byte[] data)
        {
            try
            {
                Packet commandPacket = new Packet(iicAddress, Packet.CommandCodeType.Debug, Packet.DirectionType.HostToStem, data);
                Instance.mStream.WritePacket(commandPacket);
                // The payload goes out as given, and the reply is matched by the same Debug
                // command code; its data is returned unchecked.
                Packet replyPacket = Instance.GetPacketFromQueue(Packet.CommandCodeType.Debug);
                if (replyPacket == null)
                {
                    if (Instance.mErrorQueue.Count != 0)
                        throw new CommandException(Packet.CommandCodeType.Debug, Instance.mErrorQueue[0]);
                    else
                        throw new CommandException(Packet.CommandCodeType.Debug, "Expected debug message response.");
                }
                return replyPacket.Data;
            }
            finally
            {
                Instance.ClearPacketQueues();
            }
        }

        /// <summary>
        /// Reads the specified digital I/O pin configuration from the module.
        /// </summary>
        /// <param name="iicAddress">The module I2C address.</param>
        /// <param name="digitalIoPin">The digital I/O pin to read.</param>
        /// <returns>The specified digital I/O pin configuration.</returns>
        public static DigitalIoPinConfiguration GetDigitalIoPinConfiguration(byte iicAddress, DigitalIoPinType digitalIoPin)
        {
            try
            {
                byte[] data = { (byte)digitalIoPin };
                // Sending only the pin byte under the configure command makes it a read;
                // ConfigureDigitalIoPin sends the pin and a flags byte to write.
                Packet commandPacket = new Packet(iicAddress, Packet.CommandCodeType.ConfigureDigitalIo, Packet.DirectionType.HostToStem, data);
                Instance.mStream.WritePacket(commandPacket);
                Packet replyPacket = Instance.GetPacketFromQueue(Packet.CommandCodeType.ConfigureDigitalIo);
                if (replyPacket == null)
                {
                    if (Instance.mErrorQueue.Count != 0)
                        throw new CommandException(Packet.CommandCodeType.ConfigureDigitalIo, Instance.mErrorQueue[0]);
                    else
                        throw new CommandException(Packet.CommandCodeType.ConfigureDigitalIo, "Expected digital IO pin configuration response.");
                }
                // The reply must be exactly the pin byte followed by the configuration flags byte;
                // any other length is rejected before indexing.
                if (replyPacket.Data == null || replyPacket.Data.Length != 2)
                    throw new CommandException(Packet.CommandCodeType.ConfigureDigitalIo, "Invalid digital IO pin configuration response.");
                DigitalIoPinType pin = (DigitalIoPinType)replyPacket.Data[0];
                // The echoed pin is compared with the request, because a reply is matched only by
                // command code and could belong to another request.
                if (pin != digitalIoPin)
                    throw new CommandException(Packet.CommandCodeType.ConfigureDigitalIo, "Response pin did not match the requested pin.");
                DigitalIoPinConfigurationFlags configuration = (DigitalIoPinConfigurationFlags)replyPacket.Data[1];
                return new DigitalIoPinConfiguration(digitalIoPin, configuration);
            }
            finally
            {
                Instance.ClearPacketQueues();
            }
        }

        /// <summary>
        /// Reads the specified servo configuration from the module.
        /// </summary>
        /// <param name="iicAddress">The module I2C address.</param>
        /// <param name="servoId">The servo identifer to read.</param>
        /// <returns>The specified servo configuration.</returns>
        public static ServoConfiguration GetServoConfiguration(byte iicAddress, ServoIdType servoId)
        {
            try
            {
                byte[] data = { (byte)servoId };
                Packet commandPacket = new Packet(iicAddress, Packet.CommandCodeType.ConfigureServo, Packet.DirectionType.HostToStem, data);
                Instance.mStream.WritePacket(commandPacket);
                Packet replyPacket = Instance.GetPacketFromQueue(Packet.CommandCodeType.ConfigureServo);
                if (replyPacket == null)
                {
                    if (Instance.mErrorQueue.Count != 0)
                        throw new CommandException(Packet.CommandCodeType.ConfigureServo, Instance.mErrorQueue[0]);
                    else
                        throw new CommandException(Packet.CommandCodeType.ConfigureServo, "Expected servo configuration response.");
                }
                if (replyPacket.Data == null || replyPacket.Data.Length != 2)
                    throw new CommandException(Packet.CommandCodeType.ConfigureServo, "Invalid servo configuration response.");
                ServoIdType id = (ServoIdType)replyPacket.Data[0];
                if (id != servoId)
                    throw new CommandException(Packet.CommandCodeType.ConfigureServo, "Response ID did not match the requested ID.");
                ServoConfigurationFlags configuration = (ServoConfigurationFlags)replyPacket.Data[1];
                return new ServoConfiguration(servoId, configuration);
            }
            finally
            {
                Instance.ClearPacketQueues();
            }
        }

        /// <summary>
        /// Reads the specified servo motion from the module.
        /// </summary>
        /// <param name="iicAddress">The module I2C address.</param>
        /// <param name="servoId">The servo identifier.</param>
        /// <param name="positionZero">The servo position zero.</param>
        /// <param name="positionResolution">The servo position resolution.</param>
        public static void GetServoMotion(byte iicAddress, ServoIdType servoId, out byte positionZero, out byte positionResolution)
        {
            try
            {
                byte[] data = { (byte)servoId };
                Packet commandPacket = new Packet(iicAddress, Packet.CommandCodeType.ConfigureServoMotion, Packet.DirectionType.HostToStem, data);
                Instance.mStream.WritePacket(commandPacket);
                Packet replyPacket = Instance.GetPacketFromQueue(Packet.CommandCodeType.ConfigureServoMotion);
                if (replyPacket == null)
                {
                    if (Instance.mErrorQueue.Count != 0)
                        throw new CommandException(Packet.CommandCodeType.ConfigureServoMotion, Instance.mErrorQueue[0]);
                    else
                        throw new CommandException(Packet.CommandCodeType.ConfigureServoMotion, "Expected servo motion response.");
                }
                // The reply must hold exactly the servo id, the position zero and the resolution,
                // in that order.
                if (replyPacket.Data == null || replyPacket.Data.Length != 3)
                    throw new CommandException(Packet.CommandCodeType.ConfigureServoMotion, "Invalid servo motion response.");
                ServoIdType id = (ServoIdType)replyPacket.Data[0];
                if (id != servoId)
                    throw new CommandException(Packet.CommandCodeType.ConfigureServoMotion, "Response ID did not match the requested ID.");
                positionZero = replyPacket.Data[1];
                positionResolution = replyPacket.Data[2];
            }
            finally
            {
                Instance.ClearPacketQueues();
            }
        }

        /// <summary>
        /// Returns the last command position (not necessarily the actual position) of the specfied servo
        /// controller connected to the module.
        /// </summary>
        /// <param name="iicAddress">The module I2C address.</param>
        /// <param name="servoId">The servo identifier to get the absolue servo position for.</param>
        /// <returns>The absolute servo position of the specified servo.</returns>
        public static byte GetServoPosition(byte iicAddress, ServoIdType servoId)
        {
            try
            {
                byte[] data = { (byte)servoId };
                Packet commandPacket = new Packet(iicAddress, Packet.CommandCodeType.PositionServoAbsolute, Packet.DirectionType.HostToStem, data);
                Instance.mStream.WritePacket(commandPacket);
                Packet replyPacket = Instance.GetPacketFromQueue(Packet.CommandCodeType.PositionServoAbsolute);
                if (replyPacket == null)
                {
                    if (Instance.mErrorQueue.Count != 0)
                        throw new CommandException(Packet.CommandCodeType.PositionServoAbsolute, Instance.mErrorQueue[0]);
                    else
                        throw new CommandException(Packet.CommandCodeType.PositionServoAbsolute, "Expected servo position response.");
                }
                // The reply carries the last commanded position, not a measured one, after the
                // echoed servo id.
                if (replyPacket.Data == null || replyPacket.Data.Length != 2)
                    throw new CommandException(Packet.CommandCodeType.PositionServoAbsolute, "Invalid servo position response.");
                ServoIdType id = (ServoIdType)replyPacket.Data[0];
                if (id != servoId)
                    throw new CommandException(Packet.CommandCodeType.PositionServoAbsolute, "Response ID did not match the requested ID.");
                return replyPacket.Data[1];
            }
            finally
            {
                Instance.ClearPacketQueues();
            }
        }

        /// <summary>
        /// Returns the value of the specified system parameter.
        /// </summary>
        /// <param name="iicAddress">The module I2C address.</param>
        /// <param name="systemParameter">The system parameter to get.</param>
        /// <returns>The value of the specified system parameter.</returns>
        public static string GetSystemParameter(byte iicAddress, SystemParameterType systemParameter)
        {
            try
            {
                byte[] data = { (byte)systemParameter };
                Packet commandPacket = new Packet(iicAddress, Packet.CommandCodeType.GetSystemParameter, Packet.DirectionType.HostToStem, data);
                Instance.mStream.WritePacket(commandPacket);
                Packet replyPacket = Instance.GetPacketFromQueue(Packet.CommandCodeType.GetSystemParameterReply);
                if (replyPacket == null)
                {
                    if (Instance.mErrorQueue.Count != 0)
                        throw new CommandException(Packet.CommandCodeType.GetSystemParameter, Instance.mErrorQueue[0]);
                    else
                        throw new CommandException(Packet.CommandCodeType.GetSystemParameter, "Expected system parameter response.");
                }
                // At least the parameter id byte and one value byte are required before the value
                // is copied out.
                if (replyPacket.Length < 3)
                    throw new CommandException(Packet.CommandCodeType.GetSystemParameter, "Invalid system parameter response.");
                SystemParameterType id = (SystemParameterType)replyPacket.Data[0];
                if (id != systemParameter)
                    throw new CommandException(Packet.CommandCodeType.GetSystemParameter, "Response parameter did not match the requested parameter.");
                // Every byte after the echoed parameter id is part of the value.
                int length = replyPacket.Data.Length - 1;
                byte[] value = new byte[length];
                Array.Copy(replyPacket.Data, 1, value, 0, length);
                // The value bytes are returned as hyphen-separated hex pairs, so bytes 0x01 and
                // 0xAB become "01-AB", not as a number or as text.
                return BitConverter.ToString(value);
            }
            finally
            {
                Instance.ClearPacketQueues();
            }
        }

        /// <summary>
        /// Initializes the command manager environment.
        /// </summary>
        /// <param name="stream">The command stream to set.</param>
        /// <param name="commandReplyTimeout">The amount of time to wait for a response.</param>
        public static void Init(Stream stream, int commandReplyTimeout)
        {
            // Init must run before any command, because every command writes through mStream,
            // which is unset until this point.
            Assert.ParamIsNotNull(stream);
            // A second Init is rejected instead of replacing the stream, so the handlers are never
            // subscribed twice on the same instance.
            if (Instance.mIsInitialized)
                throw new CommandManagerAlreadyInitializedException();
            if (!stream.IsOpen)
                throw new StreamClosedException();
            Instance.mStream = stream;
            // Subscribes to the input stream for heatbeat and packet events.
            Instance.mStream.HeartbeatReceived += new HeartbeatReceivedEventHandler(mStream_HeartbeatReceived);
            Instance.mStream.PacketReceived += new PacketReceivedEventHandler(mStream_PacketReceived);
            // This timeout, in ms, bounds how long GetPacketFromQueue polls for a reply; it is not
            // checked for range here.
            Instance.mCommandReplyTimeout = commandReplyTimeout;
            Instance.mIsInitialized = true;
        }

        /// <summary>
        /// Reads the analog voltage level from the specified input.
        /// </summary>
        /// <param name="iicAddress">The module I2C address.</param>
        /// <param name="a2dIoPin">The input to read.</param>
        /// <param name="sendReplyToHost">
        /// Indicates whether or not the A2D voltage level will be sent to the host.  If this parameter
        /// is false the vlaue returned will be zero, and a value of zero will be passed to an attached reflex.
        /// </param>
        /// <param name="sendReplyToReflex">
        /// Indicates whether or not the A2D value will be sent to an attached reflex.
        /// </param>
        /// <returns>The analog voltage level (0-1023).</returns>
        /// <remarks>
        /// The A2D value is 10-bit occupying the low 10-bits. The analog to digital converter A2D normally resolvess and integer from 0 to 255 for the range 0 to
        /// Vdd (approximately 3 volts).The BrainStem module extends the range internally to 0 - 1023 but effectively still has an 8 bit resolution when reading from the pin, because of noise (the last two bits are not used).
        /// </remarks>
        public static int ReadA2DInput(byte iicAddress, AnalogToDigitalIoPinType a2dIoPin, bool sendReplyToHost, bool sendReplyToReflex)
        {
            try
            {
                int value = 0;
                byte deviceCode = (byte)a2dIoPin;
                if (sendReplyToHost)
                    deviceCode |= (byte)DeviceValueFlags.Host;
                if (sendReplyToReflex)
                    deviceCode |= (byte)DeviceValueFlags.Reflex;
                byte[] data = { deviceCode };
                Packet commandPacket = new Packet(iicAddress, Packet.CommandCodeType.ReadA2D, Packet.DirectionType.HostToStem, data);
                Instance.mStream.WritePacket(commandPacket);
                // Without the host flag the board sends nothing back, so waiting would only run
                // into the timeout; the method returns 0 in that case.
                if (sendReplyToHost)
                {
                    Packet replyPacket = Instance.GetPacketFromQueue(Packet.CommandCodeType.DeviceValue);
                    if (replyPacket == null)
                    {
                        if (Instance.mErrorQueue.Count != 0)
                            throw new CommandException(Packet.CommandCodeType.ReadA2D, Instance.mErrorQueue[0]);
                        else
                            throw new CommandException(Packet.CommandCodeType.ReadA2D, "Expected A2D input response.");
                    }
                    if (replyPacket.Data == null || replyPacket.Data.Length != 3)
                        throw new CommandException(Packet.CommandCodeType.ReadA2D, "Invalid A2D input response.");
                    // Parse the input value.
                    byte deviceId;
                    bool replyToHost, replyToReflex;
                    Instance.ParseDeviceInputCode(replyPacket.Data[0], out deviceId, out replyToHost, out replyToReflex);
                    AnalogToDigitalIoPinType inputPin = (AnalogToDigitalIoPinType)deviceId;
                    if (inputPin != a2dIoPin)
                        throw new CommandException(Packet.CommandCodeType.ReadA2D, "Response ID did not match the requested ID.");
                    // The first data byte holds the high eight bits and the second is added as the
                    // low part, so 0xFF and 0x03 give 1020 + 3 = 1023; a second byte above 3 can
                    // push the sum past 1023 (255 << 2 + 10 = 1030), which the next check clamps
                    // back to 1023.
                    value = replyPacket.Data[1] << 2;
                    value += replyPacket.Data[2];
                    if (value > MAX_A2D_VALUE)
                        value = MAX_A2D_VALUE;
                }
                return value;
            }
            finally
            {
                Instance.ClearPacketQueues();
            }
        }

        /// <summary>
        /// Reads the binary voltage level from the specified input.
        /// </summary>
        /// <param name="iicAddress">The module I2C address.</param>
        /// <param name="digitalIoPin">The input to read.</param>
        /// <param name="sendReplyToHost">
        /// Indicates whether or not the digital value will be sent to the host.  If this parameter
        /// is false the value returned will be FALSE, and a value of false will be passed to an attached reflex.
        /// </param>
        /// <param name="sendReplyToReflex">
        /// Indicates whether or not the digital value will be sent to an attached reflex.
        /// </param>
        /// <returns>The binary voltage level (True or False).</returns>
        /// <remarks>
        /// Returns the value of the specified digital input pin.  Any pin may be read, if it has no digital
        /// output functionality an understand failure will return as 'False'.  Pin functionality is defined
        /// as per the Spec erratum and not as indicated on the silk screen of the BrainStem module.  Pins
        /// B5 & F0 are special in this command as they map to the on-board LEDs.  Under this change they
        /// return the current state of their respecive LED drivers.
        /// </remarks>
        public static bool ReadDigitalInput(byte iicAddress, DigitalIoPinType digitalIoPin, bool sendReplyToHost, bool sendReplyToReflex)
        {
            try
            {
                bool value = false;
                byte deviceCode = (byte)digitalIoPin;
                if (sendReplyToHost)
                    deviceCode |= (byte)DeviceValueFlags.Host;
                if (sendReplyToReflex)
                    deviceCode |= (byte)DeviceValueFlags.Reflex;
                byte[] data = { deviceCode };
                Packet commandPacket = new Packet(iicAddress, Packet.CommandCodeType.DigitalIo, Packet.DirectionType.HostToStem, data);
                Instance.mStream.WritePacket(commandPacket);
                if (sendReplyToHost)
                {
                    Packet replyPacket = Instance.GetPacketFromQueue(Packet.CommandCodeType.DeviceValue);
                    if (replyPacket == null)
                    {
                        if (Instance.mErrorQueue.Count != 0)
                            throw new CommandException(Packet.CommandCodeType.DigitalIo, Instance.mErrorQueue[0]);
                        else
                            throw new CommandException(Packet.CommandCodeType.DigitalIo, "Expected digital input response.");
                    }
                    // A digital reply is the device code byte followed by one value byte; any
                    // nonzero value byte reads as true.
                    if (replyPacket.Data == null || replyPacket.Data.Length != 2)
                        throw new CommandException(Packet.CommandCodeType.DigitalIo, "Invalid digital input response.");
                    // Parse the input value.
                    byte deviceId;
                    bool replyToHost, replyToReflex;
                    Instance.ParseDeviceInputCode(replyPacket.Data[0], out deviceId, out replyToHost, out replyToReflex);
                    DigitalIoPinType inputPin = (DigitalIoPinType)deviceId;
                    if (inputPin != digitalIoPin)
                        throw new CommandException(Packet.CommandCodeType.DigitalIo, "Response ID did not match the requested ID.");
                    // Convert.ToBoolean maps 0 to false and any other byte to true.
                    value = Convert.ToBoolean(replyPacket.Data[1]);
                }
                return value;
            }
            finally
            {
                Instance.ClearPacketQueues();
            }
        }

        /// <summary>
        /// Reads the specified digital I/O timer value.
        /// </summary>
        /// <param name="iicAddress">The module I2C address.</param>
        /// <param name="digitalIoTimerId">The digital I/O timer identifier.</param>
        /// <param name="sendReplyToHost">
        /// Indicates whether or not the timer value will be sent to the host.  If this parameter
        /// is false null will be returned, and a timer value of all zeros will be passed to an attached reflex.
        /// </param>
        /// <param name="sendReplyToReflex">
        /// Indicates whether or not the timer value will be sent to an attached reflex.
        /// </param>
        /// <returns>The digital I/O timer.</returns>
        public static DigitalIoTime ReadDigitalIoTimer(byte iicAddress, DigitalIoTimerId digitalIoTimerId, bool sendReplyToHost, bool sendReplyToReflex)
        {
            try
            {
                // Without the host flag no reply is awaited and null is returned.
                DigitalIoTime time = null;
                byte deviceCode = (byte)digitalIoTimerId;
                if (sendReplyToHost)
                    deviceCode |= (byte)DeviceValueFlags.Host;
                if (sendReplyToReflex)
                    deviceCode |= (byte)DeviceValueFlags.Reflex;
                byte[] data = { deviceCode };
                Packet commandPacket = new Packet(iicAddress, Packet.CommandCodeType.ReadDigitalIoTimer, Packet.DirectionType.HostToStem, data);
                Instance.mStream.WritePacket(commandPacket);
                if (sendReplyToHost)
                {
                    Packet replyPacket = Instance.GetPacketFromQueue(Packet.CommandCodeType.DeviceValue);
                    if (replyPacket == null)
                    {
                        if (Instance.mErrorQueue.Count != 0)
                            throw new CommandException(Packet.CommandCodeType.DigitalIo, Instance.mErrorQueue[0]);
                        else
                            throw new CommandException(Packet.CommandCodeType.DigitalIo, "Expected digital I/O timer response.");
                    }
                    // A timer reply must be exactly three bytes: the device code, then the high and
                    // low bytes of the time.
                    if (replyPacket.Data == null || replyPacket.Data.Length != 3)
                        throw new CommandException(Packet.CommandCodeType.DigitalIo, "Invalid digital I/O timer response.");
                    // Parse the input value.
                    byte deviceId;
                    bool replyToHost, replyToReflex;
                    Instance.ParseDeviceInputCode(replyPacket.Data[0], out deviceId, out replyToHost, out replyToReflex);
                    byte[] timerData = { replyPacket.Data[1], replyPacket.Data[2] };
                    time = new DigitalIoTime((DigitalIoTimerId)deviceId, timerData);
                }
                return time;
            }
            finally
            {
                Instance.ClearPacketQueues();
            }
        }

        /// <summary>
        /// Resets the specified digital I/O pin back to its original configuration.
        /// </summary>
        /// <param name="iicAddress">The module I2C address.</param>
        /// <param name="digitalIoPin">The digital I/O pin to reset.</param>
        public static void ResetDigitalIoPin(byte iicAddress, DigitalIoPinType digitalIoPin)
        {
            try
            {
                byte[] data = { (byte)digitalIoPin };
                Packet commandPacket = new Packet(iicAddress, Packet.CommandCodeType.ResetDigitalIo, Packet.DirectionType.HostToStem, data);
                Instance.mStream.WritePacket(commandPacket);
                if (Instance.mErrorQueue.Count != 0)
                    throw new CommandException(Packet.CommandCodeType.ResetDigitalIo, Instance.mErrorQueue[0]);
            }
            finally
            {
                Instance.ClearPacketQueues();
            }
        }

        /// <summary>
        /// Saves the servo parameters of the module.
        /// </summary>
        /// <param name="iicAddress">The module I2C address.</param>
        public static void SaveServoParameters(byte iicAddress)
        {
            try
            {
                Packet commandPacket = new Packet(iicAddress, Packet.CommandCodeType.SaveServoParameters, Packet.DirectionType.HostToStem);
                Instance.mStream.WritePacket(commandPacket);
                if (Instance.mErrorQueue.Count != 0)
                    throw new CommandException(Packet.CommandCodeType.SaveServoParameters, Instance.mErrorQueue[0]);
            }
            finally
            {
                Instance.ClearPacketQueues();
            }
        }

        /// <summary>
        /// Saves the system parameters of the module.
        /// </summary>
        /// <param name="iicAddress">The module I2C address.</param>
        public static void SaveSystemParameters(byte iicAddress)
        {
            try
            {
                Packet commandPacket = new Packet(iicAddress, Packet.CommandCodeType.SaveSystemParameters, Packet.DirectionType.HostToStem);
                Instance.mStream.WritePacket(commandPacket);
                if (Instance.mErrorQueue.Count != 0)
                    throw new CommandException(Packet.CommandCodeType.SaveSystemParameters, Instance.mErrorQueue[0]);
            }
            finally
            {
                Instance.ClearPacketQueues();
            }
        }

        /// <summary>
        /// Positions the specified servo to the given absolute position.
        /// </summary>
        /// <param name="iicAddress">The module I2C address.</param>
        /// <param name="servoId">The servo identifier.</param>
        /// <param name="absolutePosition">The absolute position.</param>
        public static void SetServoPositionAbsolute(byte iicAddress, ServoIdType servoId, byte absolutePosition)
        {
            try
            {
                // Setting a position uses the same command code as reading it; the two-byte
                // payload of id and position makes it a write, while GetServoPosition sends only
                // the id.
                byte[] data = { (byte)servoId, absolutePosition };
                Packet commandPacket = new Packet(iicAddress, Packet.CommandCodeType.PositionServoAbsolute, Packet.DirectionType.HostToStem, data);
                Instance.mStream.WritePacket(commandPacket);
                if (Instance.mErrorQueue.Count != 0)
                    throw new CommandException(Packet.CommandCodeType.PositionServoAbsolute, Instance.mErrorQueue[0]);
            }
            finally
            {
                Instance.ClearPacketQueues();
            }
        }

        /// <summary>
        /// Positions the specified servo relative to its current position.
        /// </summary>
        /// <param name="iicAddress">The module I2C address.</param>
        /// <param name="servoId">The servo identifier.</param>
        /// <param name="relativeOffset">The relative offset.</param>
        /// <param name="direction">The relative direction.</param>
        public static void SetServoPositionRelative(byte iicAddress, ServoIdType servoId, byte relativeOffset, ServoRelativeDirectionType direction)
        {
            try
            {
                byte[] data = { (byte)servoId, relativeOffset, (byte)direction };
                Packet commandPacket = new Packet(iicAddress, Packet.CommandCodeType.PositionServoRelative, Packet.DirectionType.HostToStem, data);
                Instance.mStream.WritePacket(commandPacket);
                if (Instance.mErrorQueue.Count != 0)
                    throw new CommandException(Packet.CommandCodeType.PositionServoRelative, Instance.mErrorQueue[0]);
            }
            finally
            {
                Instance.ClearPacketQueues();
            }
        }

        /// <summary>
        /// Sets the specified system parameter.
        /// </summary>
        /// <param name="iicAddress">The module I2C address.</param>
        /// <param name="systemParameter">The system parameter.</param>
        /// <param name="value">The value to set.</param>
        public static void SetSystemParameter(byte iicAddress, SystemParameterType systemParameter, object value)
        {
            try
            {
                byte systemParameterValue;
                switch (systemParameter)
                {
                    case SystemParameterType.ModuleIicAddress:
                    case SystemParameterType.RouterIicAddress:
                        // Module and router addresses must be even numbers from 2 to 254, so 2 and
                        // 254 pass while 1, 3 and 255 fail.
                        if (!(value is byte))
                            throw new ArgumentException(string.Format("The type {0} is invalid for the system parameter {1}.", value.GetType(), systemParameter), "value");
                        systemParameterValue = (byte)value;
                        if (systemParameterValue < 2 || systemParameterValue > 254 || (systemParameterValue % 2) != 0)
                            throw new ArgumentOutOfRangeException("value", value, "Valid range between 2-254 (must be an even number).");
                        break;
                    case SystemParameterType.HearbeatRate:
                    case SystemParameterType.SerialTimeout:
                        if (!(value is byte))
                            throw new ArgumentException(string.Format("The type {0} is invalid for the system parameter {1}.", value.GetType(), systemParameter), "value");
                        systemParameterValue = (byte)value;
                        // Heartbeat rate and serial timeout accept any byte but 0, which is the
                        // only value below 1.
                        if (systemParameterValue < 1)
                            throw new ArgumentOutOfRangeException("value", value, "Valid range between 1-255.");
                        break;
                    case SystemParameterType.IicBaudRate:
                        if (!(value is IicBaudRateType))
                            throw new ArgumentException(string.Format("The type {0} is invalid for the system parameter {1}.", value.GetType(), systemParameter), "value");
                        // Enumerated settings are sent as the byte value of the enum member, and
                        // the runtime type must match exactly; a plain byte is refused here.
                        systemParameterValue = (byte)(IicBaudRateType)value;
                        break;
                    case SystemParameterType.SerialBaudRate:
                        if (!(value is SerialBaudRateType))
                            throw new ArgumentException(string.Format("The type {0} is invalid for the system parameter {1}.", value.GetType(), systemParameter), "value");
                        systemParameterValue = (byte)(SerialBaudRateType)value;
                        break;
                    case SystemParameterType.HeartbeatMode:
                        if (!(value is HeartbeatModeType))
                            throw new ArgumentException(string.Format("The type {0} is invalid for the system parameter {1}.", value.GetType(), systemParameter), "value");
                        systemParameterValue = (byte)(HeartbeatModeType)value;
                        break;
                    case SystemParameterType.BootReflexFlag:
                        if (!(value is BootReflexFlagType))
                            throw new ArgumentException(string.Format("The type {0} is invalid for the system parameter {1}.", value.GetType(), systemParameter), "value");
                        systemParameterValue = (byte)(BootReflexFlagType)value;
                        break;
                    case SystemParameterType.LinkDownReflexFlag:
                        if (!(value is LinkDownReflexFlagType))
                            throw new ArgumentException(string.Format("The type {0} is invalid for the system parameter {1}.", value.GetType(), systemParameter), "value");
                        systemParameterValue = (byte)(LinkDownReflexFlagType)value;
                        break;
                    case SystemParameterType.VmBootFile1:
                    case SystemParameterType.VmBootFile2:
                    case SystemParameterType.VmBootFile3:
                    case SystemParameterType.VmBootFile4:
                        // Boot file parameters are refused before anything is sent to the board.
                        throw new NotSupportedException();
                    case SystemParameterType.SerialRelayFlag:
                    case SystemParameterType.QuietModeFlag:
                        if (!(value is bool))
                            throw new ArgumentException(string.Format("The type {0} is invalid for the system parameter {1}.", value.GetType(), systemParameter), "value");
                        // Flag settings are sent as 1 for true and 0 for false.
                        systemParameterValue = Convert.ToByte((bool)value);
                        break;
                    default:
                        // Every parameter not listed above is treated as read-only and refused
                        // before sending.
                        throw new ArgumentOutOfRangeException("systemParameter", systemParameter, "The specified system parameter is readonly.");
                }
                // The payload is always two bytes: the parameter id followed by the single encoded
                // value byte.
                byte[] data = { (byte)systemParameter, systemParameterValue };
                Packet commandPacket = new Packet(iicAddress, Packet.CommandCodeType.SetSystemParameter, Packet.DirectionType.HostToStem, data);
                Instance.mStream.WritePacket(commandPacket);
                if (Instance.mErrorQueue.Count != 0)
                    throw new CommandException(Packet.CommandCodeType.SetSystemParameter, Instance.mErrorQueue[0]);
            }
            finally
            {
                Instance.ClearPacketQueues();
            }
        }

        /// <summary>
        /// Shutdown the command manager's environment.
        /// </summary>
        public static void Shutdown()
        {
            // The handlers leave the stream first, so that a heartbeat after Shutdown is not
            // answered through the fresh manager's unset stream, and a second Init subscribes
            // them once.
            if (Instance.mStream != null)
            {
                Instance.mStream.HeartbeatReceived -= new HeartbeatReceivedEventHandler(mStream_HeartbeatReceived);
                Instance.mStream.PacketReceived -= new PacketReceivedEventHandler(mStream_PacketReceived);
            }
            // After the field is cleared, the Instance getter builds a fresh manager with empty
            // queues and no stream, so the flag reset below applies to that new instance.
            sInstance = null;
            Instance.mIsInitialized = false;
        }

        /// <summary>
        /// Software resets the module.
        /// </summary>
        /// <param name="iicAddress">The module I2C address.</param>
        public static void SoftwareReset(byte iicAddress)
        {
            try
            {
                Packet commandPacket = new Packet(iicAddress, Packet.CommandCodeType.Reset, Packet.DirectionType.HostToStem);
                Instance.mStream.WritePacket(commandPacket);
                if (Instance.mErrorQueue.Count != 0)
                    throw new CommandException(Packet.CommandCodeType.Reset, Instance.mErrorQueue[0]);
            }
            finally
            {
                Instance.ClearPacketQueues();
            }
        }

        /// <summary>
        /// Stops the specified servo.
        /// </summary>
        /// <param name="iicAddress">The module I2C address.</param>
        /// <param name="servoId">The servo identifier to stop.</param>
        public static void StopServo(byte iicAddress, ServoIdType servoId)
        {
            try
            {
                byte[] data = { (byte)servoId };
                Packet commandPacket = new Packet(iicAddress, Packet.CommandCodeType.StopServo, Packet.DirectionType.HostToStem, data);
                Instance.mStream.WritePacket(commandPacket);
                if (Instance.mErrorQueue.Count != 0)
                    throw new CommandException(Packet.CommandCodeType.StopServo, Instance.mErrorQueue[0]);
            }
            finally
            {
                Instance.ClearPacketQueues();
            }
        }

        /// <summary>
        /// Writes the binary voltage level on the specified output.
        /// </summary>
        /// <param name="iicAddress">The module I2C address.</param>
        /// <param name="digitalIoPin">The digital I/O pin to write.</param>
        /// <param name="value">The value True or False.</param>
        public static void WriteDigitalOutput(byte iicAddress, DigitalIoPinType digitalIoPin, bool value)
        {
            try
            {
                // The same DigitalIo command code serves reads and writes; a write carries the pin
                // and a value byte of 1 or 0, a read only the device code.
                byte[] data = { (byte)digitalIoPin, Convert.ToByte(value) };
                Packet commandPacket = new Packet(iicAddress, Packet.CommandCodeType.DigitalIo, Packet.DirectionType.HostToStem, data);
                Instance.mStream.WritePacket(commandPacket);
                if (Instance.mErrorQueue.Count != 0)
                    throw new CommandException(Packet.CommandCodeType.DigitalIo, Instance.mErrorQueue[0]);
            }
            finally
            {
                Instance.ClearPacketQueues();
            }
        }

        /// <summary>
        /// Writes the specified data to the attached IIC device.
        /// </summary>
        /// <param name="iicAddress">The module I2C address.</param>
        /// <param name="data">The 1-16 bytes to send to the attached IIC device.</param>
        public static void WriteIicOutput(byte iicAddress, byte[] data)
        {
            try
            {
                // The data array is passed to the packet as given, without a length check here.
                Packet commandPacket = new Packet(iicAddress, Packet.CommandCodeType.IicTransmit, Packet.DirectionType.HostToStem, data);
                Instance.mStream.WritePacket(commandPacket);
                if (Instance.mErrorQueue.Count != 0)
                    throw new CommandException(Packet.CommandCodeType.IicTransmit, Instance.mErrorQueue[0]);
            }
            finally
            {
                Instance.ClearPacketQueues();
            }
        }

        /// <summary>
        /// Gets the command manager singleton instance.
        /// </summary>
        private static CommandManager Instance
        {
            get
            {
                // The instance is created lazily on first access; the check and the assignment are
                // not synchronized.
                if (sInstance == null)
                    sInstance = new CommandManager();
                return sInstance;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CommandManager"/> class.
        /// </summary>
        private CommandManager()
        {
            // All three queues exist from construction, so the receive handler and
            // ClearPacketQueues never meet a null queue.
            mPacketQueue = new PacketCollection();
            mMessageQueue = new PacketCollection();
            mErrorQueue = new PacketCollection();
        }

        /// <summary>
        /// Handles the HeartbeatReceived event of the stream.  Replies to the heartbeat.
        /// </summary>
        /// <param name="sender">The sender (stream).</param>
        /// <param name="e">The <see cref="HeartbeatEventsArgs"/> instance containing the event data.</param>
        private static void mStream_HeartbeatReceived(object sender, HeartbeatEventsArgs e)
        {
            HeartbeatType replyHeartbeat = HeartbeatType.HostToStemUp;
            bool sendHeartbeat;
            // The reply mirrors the received link state: an up heartbeat from the board is
            // answered with an up heartbeat from the host, a down heartbeat with a down heartbeat.
            // Unknown heartbeat types get no reply.
            switch (e.HeartbeatType)
            {
                case HeartbeatType.StemToHostUp:
                    sendHeartbeat = true;
                    replyHeartbeat = HeartbeatType.HostToStemUp;
                    break;
                case HeartbeatType.SteamToHostDown:
                    sendHeartbeat = true;
                    replyHeartbeat = HeartbeatType.HostToStemDown;
                    break;
                default:
                    // Don't know what to do so well just ignore.
                    sendHeartbeat = false;
                    break;
            }
            if (sendHeartbeat)
            {
                byte[] data = { (byte)replyHeartbeat };
                // The reply goes to the address the heartbeat came from, not to a fixed module
                // address.
                Packet commandPacket = new Packet(e.Packet.IicAddress, Packet.CommandCodeType.HeartBeat, Packet.DirectionType.HostToStem, data);
                Instance.mStream.WritePacket(commandPacket);
                // An exception thrown here is raised inside the stream's heartbeat event, not in a
                // caller's command.
                if (Instance.mErrorQueue.Count != 0)
                    throw new CommandException(Packet.CommandCodeType.HeartBeat, "Error processing Heartbeat.", Instance.mErrorQueue[0]);
            }
        }

        /// <summary>
        /// Handles the PacketReceived event of the stream.  Directs the received packet
        /// to the matching packet queue.
        /// </summary>
        /// <param name="sender">The sender (stream).</param>
        /// <param name="e">The <see cref="PacketEventsArgs"/> instance containing the event data.</param>
        private static void mStream_PacketReceived(object sender, PacketEventsArgs e)
        {
            // Replies are sorted by command code: message packets go to the message or error queue
            // depending on their first data byte, and every other packet becomes a candidate reply
            // for GetPacketFromQueue.
            switch (e.Packet.CommandCode)
            {
                case Packet.CommandCodeType.Message:
                    {
                        // A message packet with no data is dropped, since its message code cannot
                        // be read.
                        if (e.Packet.Data != null)
                        {
                            switch ((MessageCodeType)e.Packet.Data[0])
                            {
                                // Only power-up reset and VM exit messages are treated as
                                // informational; any other message code is queued as an error and
                                // makes the pending command throw.
                                case MessageCodeType.PowerUpReset:
                                case MessageCodeType.VmExit:
                                    Instance.mMessageQueue.Add(e.Packet);
                                    break;
                                default:
                                    Instance.mErrorQueue.Add(e.Packet);
                                    break;
                            }
                        }
                    }
                    break;
                default:
                    Instance.mPacketQueue.Add(e.Packet);
                    break;
            }
        }

        /// <summary>
        /// Gets the packet from queue.
        /// </summary>
        /// <param name="commandCode">The command code.</param>
        /// <returns>The command response.</returns>
        private Packet GetPacketFromQueue(Packet.CommandCodeType commandCode)
        {
            // Wait until a response is received.
            int timeCount = 0;
            // The reply is matched only by command code, not by address or request, so any queued
            // packet with that code is taken as the answer. The packet is left in the queue and is
            // removed by ClearPacketQueues when the calling command finishes.
            int packetIndex = Instance.mPacketQueue.IndexOf(commandCode);
            // The queue is checked once before any sleep and then every 10 ms while the elapsed
            // count is no more than the timeout, so a timeout of 100 allows up to eleven sleeps
            // (about 110 ms), a timeout of 0 still allows one sleep, and a negative timeout gives
            // a single check with no wait.
            while (packetIndex == -1 && timeCount <= Instance.mCommandReplyTimeout)
            {
                timeCount += REPLY_SLEEP_TIME;
                Thread.Sleep(REPLY_SLEEP_TIME);
                packetIndex = Instance.mPacketQueue.IndexOf(commandCode);
            }
            if (packetIndex == -1)
                return null;
            else
                return Instance.mPacketQueue[packetIndex];
        }

        /// <summary>
        /// Clears the command packet queues.
        /// </summary>
        private void ClearPacketQueues()
        {
            Instance.mPacketQueue.Clear();
            Instance.mMessageQueue.Clear();
            Instance.mErrorQueue.Clear();
        }

        /// <summary>
        /// Parses the device input code.
        /// </summary>
        /// <param name="deviceInputCode">The device input code to parse.</param>
        /// <param name="deviceId">The device identifier.</param>
        /// <param name="sendReplyToHost">if set to <c>true</c> [send reply to host].</param>
        /// <param name="sendReplyToReflex">if set to <c>true</c> [send reply to reflex].</param>
        private void ParseDeviceInputCode(byte deviceInputCode, out byte deviceId, out bool sendReplyToHost, out bool sendReplyToReflex)
        {
            // This reverses the flag packing used when a read request is sent: bit 7 is the host
            // flag, bit 6 the reflex flag, and the low six bits are the device identifier, so 0xC5
            // parses to device 5 with both flags set.
            const byte DEVICE_ID_MASK = 0x3F;
            sendReplyToHost = ((deviceInputCode & (int)DeviceValueFlags.Host) != 0);
            sendReplyToReflex = ((deviceInputCode & (int)DeviceValueFlags.Reflex) != 0);
            deviceId = (byte)(deviceInputCode & DEVICE_ID_MASK);
        }
    }
}
