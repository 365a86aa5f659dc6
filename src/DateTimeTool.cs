using System;
using System.Globalization;

/// <summary>
/// The clock, and times written to and read from PlayerPrefs in one invariant format.
/// </summary>
public class DateTimeTool
{
	private const string FORMAT = "yyyy-MM-dd HH:mm:ss";

	/// <summary>
	/// The local time now.
	/// </summary>
	public static DateTime NowTime
	{
		get { return DateTime.Now; }
	}

	/// <summary>
	/// The time as "yyyy-MM-dd HH:mm:ss".
	/// </summary>
	public static string DateTimeToString(DateTime time)
	{
		return time.ToString(FORMAT, CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// Reads a time written by DateTimeToString.
	/// </summary>
	public static DateTime StringToDateTime(string text)
	{
		return DateTime.ParseExact(text, FORMAT, CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// to - from: negative once to has passed.
	/// </summary>
	public static TimeSpan TimeSpanForDateTime(DateTime from, DateTime to)
	{
		return to - from;
	}
}
