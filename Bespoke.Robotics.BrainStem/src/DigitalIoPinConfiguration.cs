/*
 * Holds the settings of one digital I/O pin and converts them to and from the single byte of flags
 * used for the pin. The flag constructor decodes such a byte and ToDataByte encodes one, and both
 * map the same five flags, so decoding and re-encoding keep those five bits. Direction and timer
 * mode each have two values carried by one flag: a set flag means Output or Width, and a clear
 * flag means Input or Edge.
 */
namespace Bespoke.Robotics.BrainStem
{
    public class DigitalIoPinConfiguration
    {
        /// <summary>
        /// The pin these settings belong to; every constructor sets it, and the property can
        /// reassign it later.
        /// </summary>
        private DigitalIoPinType mDigitalIoPin;
        private DigitalIoDirectionType mDirection;
        private bool mEnabled;
        private bool mTrigger;
        private bool mTargetState;
        private DigitalIoTimerModeType mTimerMode;

        public DigitalIoPinType DigitalIoPin
        {
            get
            {
                return mDigitalIoPin;
            } // get

            set
            {
                mDigitalIoPin = value;
            } // set
        } // DigitalIoPin

        public DigitalIoDirectionType Direction
        {
            get
            {
                return mDirection;
            } // get

            set
            {
                mDirection = value;
            } // set
        } // Direction

        public bool Enabled
        {
            get
            {
                return mEnabled;
            } // get

            set
            {
                mEnabled = value;
            } // set
        } // Enabled

        public bool Trigger
        {
            get
            {
                return mTrigger;
            } // get

            set
            {
                mTrigger = value;
            } // set
        } // Trigger

        public bool TargetState
        {
            get
            {
                return mTargetState;
            } // get

            set
            {
                mTargetState = value;
            } // set
        } // TargetState

        public DigitalIoTimerModeType TimerMode
        {
            get
            {
                return mTimerMode;
            } // get

            set
            {
                mTimerMode = value;
            } // set
        } // TimerMode

        /// <summary>
        /// The defaults match an all-clear flag byte: an input pin, disabled, with trigger and
        /// target state false and edge timing.
        /// </summary>
        public DigitalIoPinConfiguration( DigitalIoPinType digitalIoPin )
        {
            mDigitalIoPin = digitalIoPin;
            mDirection = DigitalIoDirectionType.Input;
            mEnabled = false;
            mTrigger = false;
            mTargetState = false;
            mTimerMode = DigitalIoTimerModeType.Edge;
        } // DigitalIoPinConfiguration

        public DigitalIoPinConfiguration( DigitalIoPinType digitalIoPin, DigitalIoDirectionType direction, bool enabled, bool trigger, bool targetState, DigitalIoTimerModeType timerMode )
        {
            mDigitalIoPin = digitalIoPin;
            mDirection = direction;
            mEnabled = enabled;
            mTrigger = trigger;
            mTargetState = targetState;
            mTimerMode = timerMode;
        } // DigitalIoPinConfiguration

        /// <summary>
        /// Decodes a flag byte and ignores any bits besides the five tested here. For example, a
        /// byte with only the Direction and Enabled flags set gives an enabled output pin with
        /// trigger and target state false and edge timing.
        /// </summary>
        public DigitalIoPinConfiguration( DigitalIoPinType digitalIoPin, DigitalIoPinConfigurationFlags configurationFlags )
        {
            mDigitalIoPin = digitalIoPin;

            if( IsFlagOn( configurationFlags, DigitalIoPinConfigurationFlags.Direction ) )
            {
                mDirection = DigitalIoDirectionType.Output;
            } // if
            else
            {
                mDirection = DigitalIoDirectionType.Input;
            } // else

            mEnabled = IsFlagOn( configurationFlags, DigitalIoPinConfigurationFlags.Enabled );
            mTrigger = IsFlagOn( configurationFlags, DigitalIoPinConfigurationFlags.Trigger );
            mTargetState = IsFlagOn( configurationFlags, DigitalIoPinConfigurationFlags.TargetState );

            if( IsFlagOn( configurationFlags, DigitalIoPinConfigurationFlags.TimerMode ) )
            {
                mTimerMode = DigitalIoTimerModeType.Width;
            } // if
            else
            {
                mTimerMode = DigitalIoTimerModeType.Edge;
            } // else
        } // DigitalIoPinConfiguration

        /// <summary>
        /// Starts from zero and ORs in one flag for each setting that differs from the default. The
        /// default constructor therefore yields 0, and the decoding example above yields Direction
        /// | Enabled again.
        /// </summary>
        public byte ToDataByte()
        {
            byte dataByte = 0;

            if( mDirection == DigitalIoDirectionType.Output )
            {
                dataByte |= ( byte )DigitalIoPinConfigurationFlags.Direction;
            } // if

            if( mEnabled )
            {
                dataByte |= ( byte )DigitalIoPinConfigurationFlags.Enabled;
            } // if

            if( mTrigger )
            {
                dataByte |= ( byte )DigitalIoPinConfigurationFlags.Trigger;
            } // if

            if( mTargetState )
            {
                dataByte |= ( byte )DigitalIoPinConfigurationFlags.TargetState;
            } // if

            if( mTimerMode == DigitalIoTimerModeType.Width )
            {
                dataByte |= ( byte )DigitalIoPinConfigurationFlags.TimerMode;
            } // if

            return dataByte;
        } // ToDataByte

        /// <summary>
        /// A flag counts as on when any of its bits is present in flags, so if flagToTest combines
        /// several flags, one set bit is enough to return true.
        /// </summary>
        public static bool IsFlagOn( DigitalIoPinConfigurationFlags flags, DigitalIoPinConfigurationFlags flagToTest )
        {
            return ( ( flags & flagToTest ) != 0 ) ? true : false;
        } // IsFlagOn

    } // DigitalIoPinConfiguration

} // Bespoke.Robotics.BrainStem
