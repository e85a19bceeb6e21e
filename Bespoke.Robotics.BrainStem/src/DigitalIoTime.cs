using Bespoke.Robotics.Common;

namespace Bespoke.Robotics.BrainStem
{
    /// <summary>
    /// Pairs a digital I/O timer with its raw two-byte reading as received.
    /// </summary>
    public class DigitalIoTime
    {
        private DigitalIoTimerId mDigitalIoTimerId;
        private byte[] mTime;

        /// <summary>
        /// Gets the digital IO timer ID.
        /// </summary>
        public DigitalIoTimerId DigitalIoTimerId
        {
            get
            {
                return mDigitalIoTimerId;
            } // get
        } // DigitalIoTimerId

        /// <summary>
        /// Gets the time.
        /// </summary>
        public byte[] Time
        {
            get
            {
                return mTime;
            } // get
        } // Time

        public DigitalIoTime( DigitalIoTimerId digitalIoTimerId, byte[] time )
        {
            // The reading must be exactly two bytes; the array is kept as passed.
            Assert.IsTrue( time.Length == 2 );

            mDigitalIoTimerId = digitalIoTimerId;
            mTime = time;
        } // DigitalIoTime

    } // DigitalIoTime

} // Bespoke.Robotics.BrainStem
