using UnityEngine;


namespace AudioVisualizer
{
	/// <summary>
	/// Frequency ranges for vizualizing spectrum.	
	/// </summary>
	public enum FrequencyRange
	{
		/// <summary>
		/// Explicit values 0 to 7 keep each member's integer fixed if the order changes or the
		/// value is stored.
		/// </summary>
		SubBase = 00,
		Bass = 01,
		LowMidrange = 02,
		Midrange = 03,
		UpperMidrange = 04,
		High = 05,
		VeryHigh = 06,
		Decibal = 07,
	}

}
