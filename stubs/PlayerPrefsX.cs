// Stand-in for the PlayerPrefsX helper script: the typed and array keys the game saves, stored as
// text over PlayerPrefs with an exact round trip. A missing key reads 0, "" or an empty array.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class PlayerPrefsX
{
	static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

	public static int GetInt(string key) { return PlayerPrefs.GetInt(key); }
	public static void SetInt(string key, int value) { PlayerPrefs.SetInt(key, value); }
	public static float GetFloat(string key) { return PlayerPrefs.GetFloat(key); }
	public static void SetFloat(string key, float value) { PlayerPrefs.SetFloat(key, value); }
	public static string GetString(string key) { return PlayerPrefs.GetString(key); }

	public static double GetDouble(string key)
	{
		string text = PlayerPrefs.GetString(key);
		return text == "" ? 0 : double.Parse(text, Inv);
	}

	public static void SetDouble(string key, double value) { PlayerPrefs.SetString(key, value.ToString("R", Inv)); }

	public static int[] GetIntArray(string key) { return Numbers(key).Select(n => (int)n).ToArray(); }
	public static void SetIntArray(string key, int[] value) { SetNumbers(key, value.Select(v => (double)v)); }
	public static float[] GetFloatArray(string key) { return Numbers(key).Select(n => (float)n).ToArray(); }
	public static void SetFloatArray(string key, float[] value) { SetNumbers(key, value.Select(v => (double)v)); }
	public static double[] GetDoubleArray(string key) { return Numbers(key); }
	public static void SetDoubleArray(string key, double[] value) { SetNumbers(key, value); }

	public static Vector3[] GetVector3Array(string key)
	{
		double[] n = Numbers(key);
		return Enumerable.Range(0, n.Length / 3).Select(i => new Vector3((float)n[3 * i], (float)n[3 * i + 1], (float)n[3 * i + 2])).ToArray();
	}

	public static void SetVector3Array(string key, Vector3[] value) { SetNumbers(key, value.SelectMany(v => new double[] { v.x, v.y, v.z })); }

	public static Vector4[] GetVector4Array(string key)
	{
		double[] n = Numbers(key);
		return Enumerable.Range(0, n.Length / 4).Select(i => new Vector4((float)n[4 * i], (float)n[4 * i + 1], (float)n[4 * i + 2], (float)n[4 * i + 3])).ToArray();
	}

	public static void SetVector4Array(string key, Vector4[] value) { SetNumbers(key, value.SelectMany(v => new double[] { v.x, v.y, v.z, v.w })); }

	static double[] Numbers(string key)
	{
		string text = PlayerPrefs.GetString(key);
		return text == "" ? new double[0] : text.Split('|').Select(s => double.Parse(s, Inv)).ToArray();
	}

	static void SetNumbers(string key, System.Collections.Generic.IEnumerable<double> values)
	{
		PlayerPrefs.SetString(key, string.Join("|", values.Select(v => v.ToString("R", Inv))));
	}
}
