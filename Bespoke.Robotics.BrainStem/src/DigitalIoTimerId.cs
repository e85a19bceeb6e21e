namespace Bespoke.Robotics.BrainStem
{
	/// <summary>
	/// Settings for timers
	/// </summary>
	public enum DigitalIoTimerId : int
	{
		/// <summary>
		/// Numbering starts at 1, unlike the pin enums, which start at 0.
		/// </summary>
		One = 1,
		Two = 2,
		Three = 3,
		Four = 4
	}
}
