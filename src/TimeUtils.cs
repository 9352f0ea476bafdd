/*
 * Static helpers that convert between DateTime values and second counts from the Unix epoch, and
 * format durations as clock strings with whole days folded into the hour field. Day0 goes through
 * ConvertUTCSecondToDateTime and then ConvertDateTimeToUTC. No state is shared.
 */
using System;

public class TimeUtils
{
	public const long DayInSeconds = 24 * 60 * 60;

	public const int SeceondType = 99;

	public const int MinuteType = 12;

	public const int HourType = 44;

	public const int DayType = 22;

	public static long GetCurrentUTSeconds()
	{
		return (long)(DateTime.UtcNow.Subtract(new DateTime(1970, 1, 1))).TotalSeconds;
	}

	public static string GetTimeFormat(double _time)
	{
		// Negative input is clamped, so -5 gives 00:00:00, and days fold into hours, so 90061
		// seconds gives 25:01:01.
		if(_time < 0)
		{
			_time = 0;
		}
		
		TimeSpan span = TimeSpan.FromSeconds(_time);    
		return String.Format("{0:D2}:{1:D2}:{2:D2}", span.Days * 24 + span.Hours, span.Minutes, span.Seconds);
	}

	

	public static string GetTimeFormat(TimeSpan t)
	{
		string _result = string.Empty;
		// Under an hour only minutes and seconds show, so 125 seconds gives 02:05.
		if(t.Days > 0 || t.Hours > 0)
		{
			_result = String.Format("{0:D2}:{1:D2}:{2:D2}", t.Days * 24 + t.Hours, t.Minutes, t.Seconds);
		}
		else
		{
			_result = String.Format("{0:D2}:{1:D2}",  t.Minutes, t.Seconds);
		}
		return _result;
	}

	public static string GetRemainTimeString(double _time)
	{
		TimeSpan span = TimeSpan.FromSeconds(_time);    
		string time = string.Empty;
		if(span.Days > 0 || span.Hours > 0)
		{
			time  = String.Format("{0:D2}:{1:D2}:{2:D2}", span.Days * 24 + span.Hours, span.Minutes, span.Seconds);
		}
		else
		{
			time  = String.Format("{0:D2}:{1:D2}",  span.Minutes, span.Seconds);
		}
		return time;
	}

	public static string getTime(double _time)
	{
		// Only the minute and second components are kept, so 3725 seconds gives 02:05.
		TimeSpan span = TimeSpan.FromSeconds(_time);    
		return String.Format("{0:D2}:{1:D2}",  span.Minutes, span.Seconds);
	}

	public static bool isSameDay(double day1, double day2)
	{
		TimeSpan span1 = TimeSpan.FromSeconds(day1);
		TimeSpan span2 = TimeSpan.FromSeconds(day2);

		// Days truncates toward zero, so this is true whenever the two values lie less than 86400
		// seconds apart, in either order.
		TimeSpan ss = span2 - span1;

		if(ss.Days == 0)
		{
			return true;
		}

		return false;
	}

	public static int DiffDay(double day1, double day2)
	{
		TimeSpan span1 = TimeSpan.FromSeconds(day1);
		TimeSpan span2 = TimeSpan.FromSeconds(day2);

		TimeSpan ss = span2 - span1;

		// Counts whole days from day1 to day2, truncated toward zero: 1.5 days gives 1, and an
		// earlier day2 gives a negative count.
		return ss.Days;
	}

	public static long Day0(long utcSeconds)
	{
		// Cuts the value back to midnight of its date, so 90061 gives 86400.
		DateTime dt = ConvertUTCSecondToDateTime(utcSeconds);
		DateTime tmp = new DateTime(dt.Year, dt.Month, dt.Day);
		return ConvertDateTimeToUTC(tmp);
	}
	

	public static long ConvertDateTimeToUTC(DateTime time)
	{
		return (long)(time.Subtract(new DateTime(1970, 1, 1))).TotalSeconds;
	}

	public static bool isNewDay(DateTime day)
	{
		DateTime now = DateTime.Now;

		// Only the time of day is compared, hour then minute then second, and the result is true
		// when now is later, e.g. now 10:05 against 09:59 gives true.
		int s = now.Hour - day.Hour;
		if(s == 0)
		{
			//分
			s = now.Minute - day.Minute;
			if(s == 0)
			{
				s = now.Second - day.Second;
				return s > 0;
			}
			return s > 0;
		}

		return s > 0;
	}

	public static DateTime ConvertUTCSecondToDateTime(long utcSeconds)
	{
		return new DateTime(1970, 1, 1).AddSeconds(utcSeconds);
	}

	public static long GetCurrentUTCMilliSeconds()
	{
		DateTime start = System.TimeZone.CurrentTimeZone.ToLocalTime(DateTime.Now);
		DateTime utcStart = System.TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
		return (long)(start - utcStart).TotalMilliseconds;
	}

	public static string Parse2FloatSecond(TimeSpan _timeSpan)
	{
		// Minutes and above are dropped, so 62.5 seconds gives 2.50 followed by a double-quote
		// mark.
		float _tempSeconds = _timeSpan.Seconds + (_timeSpan.Milliseconds/1000f);
		string sect = Convert.ToDecimal(_tempSeconds).ToString("0.00");
		return string.Format("{0}\"", sect);
	}

	/// <summary>
	/// 获取从1/1/1970到现在的秒数
	/// </summary>
	/// <param name="inSeconds">If set to <c>true</c>, seconds.</param>
	public static long GetTimeStamp(bool inSeconds = false)
	{
		System.TimeSpan ts = System.DateTime.UtcNow - new DateTime(1970, 1, 1);
		long ret;
		// Convert.ToInt64 rounds to the nearest value instead of truncating, and milliseconds are
		// the default unit.
		if (inSeconds)
			ret = Convert.ToInt64(ts.TotalSeconds);
		else
			ret = Convert.ToInt64(ts.TotalMilliseconds);
		return ret;
	}

}
