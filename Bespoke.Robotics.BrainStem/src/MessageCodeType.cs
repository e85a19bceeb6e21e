/*
 * Numeric message codes grouped by area: Iic transfers, power-up reset, memory, command handling
 * and queues, timers, files, message length, and further Iic, Vm and serial conditions. The values
 * run consecutively from 0 to 28, so each code matches its position.
 */
namespace Bespoke.Robotics.BrainStem
{
	public enum MessageCodeType : int
	{
		IicNoAck = 0,
		NotIicWriteAddress = 1,
		IicQueueOverflow = 2,
		IicQueueUnderflow = 3,

		PowerUpReset = 4,

		MemoryNoAck = 5,
		MemoryReadTooLong = 6,
		MemoryAddressError = 7,

		CommandInvalid = 8,
		CommandTooLong = 9,
		CommandIndexError = 10,
		CommandParamError = 11,
		CommandQueueOverflow = 12,
		CommandQueueUnderflow = 13,
		LinkQueueOverflow = 14,

		TimerConflict = 15,

		FileInitError = 16,
		FileModeError = 17,
		FileCloseError = 18,
		FileSizeError = 19,

		MessageTooLong = 20,

		CommandBadRawInput = 21,
		IicBufferOverflow = 22,
		IicCommandQueueOverflow = 23,
		IicCommandQueueUnderflow = 24,
		VmNotFree = 25,
		VmExit = 26,

		CommandTooShort = 27,
		SerialError = 28
	}
}
