/*
 * Holds one servo's enabled, inverted and speed settings and packs them into a single byte. Speed
 * sits in the low four bits (0 to 15), Enabled is 0x80 and Inverted is 0x40. The flags constructor
 * unpacks such a byte, so it and ToDataByte round-trip. The DisabledState bit 0x20 is neither read
 * nor written. Speed is range-checked by its setter and by the four-argument constructor.
 */
using System;
namespace Bespoke.Robotics.BrainStem
{
	public class ServoConfiguration
	{
		public const byte MIN_SERVO_SPEED = 0;
		public const byte MAX_SERVO_SPEED = 15;

		private ServoIdType mServoId;
		private bool mEnabled;
		private bool mInverted;
		private byte mSpeed;

		public ServoIdType ServoId
		{
			get { return mServoId; }
			set { mServoId = value; }
		}

		public bool Enabled
		{
			get { return mEnabled; }
			set { mEnabled = value; }
		}

		public bool Inverted
		{
			get { return mInverted; }
			set { mInverted = value; }
		}

		public byte Speed
		{
			get { return mSpeed; }
			set
			{
				if (value < ServoConfiguration.MIN_SERVO_SPEED || value > ServoConfiguration.MAX_SERVO_SPEED)
				{
					throw new ArgumentOutOfRangeException(
						"value",
						value,
						string.Format(
							"Valid range between {0}-{1}",
							ServoConfiguration.MIN_SERVO_SPEED,
							ServoConfiguration.MAX_SERVO_SPEED));
				}

				mSpeed = value;
			}
		}

		public ServoConfiguration(ServoIdType servoId)
		{
			mServoId = servoId;
			mEnabled = false;
			mInverted = false;
			mSpeed = ServoConfiguration.MIN_SERVO_SPEED;
		}

		public ServoConfiguration(ServoIdType servoId, bool enabled, bool inverted, byte speed)
		{
			if (speed < ServoConfiguration.MIN_SERVO_SPEED || speed > ServoConfiguration.MAX_SERVO_SPEED)
			{
				throw new ArgumentOutOfRangeException(
					"speed",
					speed,
					string.Format("Valid range between {0}-{1}", ServoConfiguration.MIN_SERVO_SPEED, ServoConfiguration.MAX_SERVO_SPEED));
			}

			mServoId = servoId;
			mEnabled = enabled;
			mInverted = inverted;
			mSpeed = speed;
		}

		public ServoConfiguration(ServoIdType servoId, ServoConfigurationFlags configurationFlags)
		{
			mServoId = servoId;
			mEnabled = IsFlagOn(configurationFlags, ServoConfigurationFlags.Enabled);
			mInverted = IsFlagOn(configurationFlags, ServoConfigurationFlags.Inverted);
			// The flags value is cut to its low byte and masked with 0x0F, so speed always lands
			// in 0 to 15 without a range check; for 0xC5 this yields enabled, inverted and speed
			// 5.
			mSpeed = (byte)((byte)configurationFlags & 0x0F);
		}

		public byte ToDataByte()
		{
			// Starts from the speed in the low four bits; for speed 7, enabled and not inverted,
			// the result is 0x87.
			byte dataByte = mSpeed;

			if (mEnabled == true)
				dataByte |= (byte)ServoConfigurationFlags.Enabled;

			if (mInverted == true)
				dataByte |= (byte)ServoConfigurationFlags.Inverted;

			return dataByte;
		}

		public static bool IsFlagOn(ServoConfigurationFlags flags, ServoConfigurationFlags flagToTest)
		{
			return ((flags & flagToTest) == 0) ? false : true;
		}
	}
}
