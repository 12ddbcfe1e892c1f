using System;
using System.Globalization;

public static class Utility
{
	// The suffixes of GameStatic's power-of-thousand constants, K = 1E3 up to ZZ = 1E90.
	static readonly string[] Suffix = {
		"K", "M", "B", "T", "AA", "BB", "CC", "DD", "EE", "FF", "GG", "HH", "II", "JJ", "KK",
		"LL", "MM", "NN", "OO", "PP", "QQ", "RR", "SS", "TT", "UU", "VV", "WW", "XX", "YY", "ZZ"
	};

	/// <summary>
	/// Below 1000 the whole number; above, two decimals and the suffix of the largest power of 1000
	/// reached, e.g. 1234567 gives "1.23M"; from 1E93 on, past ZZ, e-notation such as "1.26e96".
	/// </summary>
	public static string FormatNumber(double value)
	{
		if (value < 1000)
			return Math.Floor(value).ToString("0", CultureInfo.InvariantCulture);
		if (value >= 1E93)
			return value.ToString("0.00e0", CultureInfo.InvariantCulture);
		int power = (int)Math.Floor(Math.Log10(value) / 3);
		// Log10 can land a hair below an exact power of 1000.
		if (Math.Pow(1000, power + 1) <= value)
			power++;
		power = Math.Min(power, Suffix.Length);
		return (value / Math.Pow(1000, power)).ToString("0.00", CultureInfo.InvariantCulture) + Suffix[power - 1];
	}

	/// <summary>
	/// Total minutes and seconds as mm:ss, so an hour shows "60:00".
	/// </summary>
	public static string FormatTimeMinutes(TimeSpan time)
	{
		return ((int)time.TotalMinutes).ToString("00") + ":" + time.Seconds.ToString("00");
	}
}
