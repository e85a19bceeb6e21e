/*
 * Indexes 0 to 21 of system parameters, covering addresses, heartbeat and link rates, reflex
 * flags, firmware and board identity, Tea file capacity, Vm boot files and serial settings.
 */
namespace Bespoke.Robotics.BrainStem
{
	public enum SystemParameterType : int
	{
		ModuleIicAddress = 0,
		RouterIicAddress = 1,
		HearbeatRate = 2,
		IicBaudRate = 3,
		SerialBaudRate = 4,
		HeartbeatMode = 5,
		BootReflexFlag = 6,
		LinkDownReflexFlag = 7,
		FirmWareVersion = 8,
		BuildNumber = 9,
		BoardType = 10,
		FirstTwoSnBytes = 11,
		LastTwoSnBytes = 12,
		TeaFileSlots = 13,
		TeaFileBytes = 14,
		VmBootFile1 = 15,
		VmBootFile2 = 16,
		VmBootFile3 = 17,
		VmBootFile4 = 18,
		SerialRelayFlag = 19,
		QuietModeFlag = 20,
		SerialTimeout = 21
	}
}
