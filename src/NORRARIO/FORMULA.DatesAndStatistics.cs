using System;
using System.Globalization;
using System.Linq;

using static System.Math;


namespace NORRARIO
{
	// FORMULA
	public static partial class FORMULA
	{

		#region Funcs --- Date-Time -- TimeSpan

		// DATEVALUE
		/// <summary>
		/// Converts a date in the form of text to a serial number
		/// </summary>
		/// <param name="date_text"></param>
		/// <returns></returns>
		public static double DATEVALUE(string date_text)
		{
			DateTime rDate;
			// TryParse uses the current culture, so the same text can give different dates on
			// different machines.
			if (!DateTime.TryParse(date_text, out rDate)) throw new Exception("Invalid date or time suplied into DATEVALUE function");
			return rDate.ToOADate();
		}

		public static double DATEVALUE(object date_text)
		{
			DateTime rDate;
			if (!DateTime.TryParse(date_text.ToString(), out rDate)) throw new Exception("Invalid date or time suplied into DATEVALUE function");
			return rDate.ToOADate();
		}
		// DAY

		/// <summary>
		/// Converts a serial number to a day of the month
		/// </summary>
		/// <param name="serial_number"></param>
		/// <returns></returns>
		public static int DAY(double serial_number)
		{
			return DateTime.FromOADate(serial_number).Day;
		}
		public static int DAY(DateTime date)
		{
			return date.Day;
		}

		public static object DAY(object serial_number)
		{



			return DateTime.FromOADate(Convert.ToDouble(serial_number)).Day;
		}


		public static object DAYS360(object start_date, object end_date, bool method = false)
		{
			return Days360(Convert.ToDateTime(start_date), Convert.ToDateTime(end_date), method);
		}



		/// <summary>
		/// Returns the number of days between two dates based on a 360-day year.
		/// </summary>
		/// <param name="start_date">Is the start date</param>
		/// <param name="end_date">Is the end date</param>
		/// <param name="method">
		/// Is an optional argument that specifies whether to use the U.S. or European method in the calculation.
		/// Default value is False which is the u.S.method: If the starting date is the last day of a month, it becomes equal to the 30th of the same month.If the ending date is the last day of a month and the starting date is earlier than the 30th of a month, the ending date becomes equal to the first day of the next month; otherwise the ending date becomes equal to the 30th of the same month.
		/// The European method: Starting dates and ending dates that occur on the 31st of a month become equal to the 30th of the same month.
		/// </param>
		/// <returns></returns>
		public static double Days360(DateTime start_date, DateTime end_date, bool method = false)
		{
			int start_day, end_day, DY, DM;
			DateTime start_adjusted = start_date;
			DateTime end_adjusted = end_date;

			start_day = start_date.Day;
			end_day = end_date.Day;

			// A day of 31 is moved back one day to the 30th. The month and year are read after
			// this adjustment. In the US method the last day of a shorter month counts as the 30th.
			if (start_day > 30) // ->  adjusted start_date
			{
				start_adjusted = start_date.AddDays(-1);
			}
			else if (!method && start_date.AddDays(1).Day == 1)
			{
				start_day = 30;
			}

			if (method && end_day > 30) // European method
			{
				end_adjusted = end_date.AddDays(-1);
			}
			else if (!method && end_day == 31 && start_day < 30) // US method
			{
				end_adjusted = end_date.AddDays(1);
			}
			else if (!method && end_day == 31)
			{
				end_adjusted = end_date.AddDays(-1);
			}

			start_day = Math.Min(start_day, 30);
			end_day = end_adjusted.Day;
			// Month and year are taken from the adjusted dates, so a shift made above that crosses
			// a month boundary changes the result.
			DM = (end_adjusted.Month - start_adjusted.Month);
			DY = (end_adjusted.Year - start_adjusted.Year);
			// Each month counts as 30 days and each year as 360. For example, 2024-01-15 to
			// 2024-03-15 gives 30*2 + 0 = 60.
			return 360 * DY + 30 * DM + (end_day - start_day); //days
		}

		//EDATE
		/// <summary>
		/// Returns the serial number of the date that is the indicated number of months before or after the start date.
		/// Use EDATE to calculate maturity dates or due dates that fall on the same day of the month as the date of issue.
		/// </summary>
		/// <param name="start_date"></param>
		/// <param name="months"></param>
		/// <returns></returns>
		public static DateTime EDATE(DateTime start_date, int months)
		{
			return start_date.AddMonths(months);
		}
		public static double EDATE(string start_date, int months)
		{
			DateTime rDate;
			if (!DateTime.TryParse(start_date, out rDate)) throw new Exception("Invalid date or time suplied into DATEVALUE function");
			return rDate.AddMonths(months).ToOADate();
		}

		public static object EDATE(object start_date, int months)
		{
			DateTime rDate = Convert.ToDateTime(start_date);

			return rDate.AddMonths(months).ToOADate();
		}
		// EOMONTH
		/// <summary>
		/// Returns the serial number for the last day of the month that is the indicated number of months before or after start_date. 
		/// Use EOMONTH to calculate maturity dates or due dates that fall on the last day of the month.
		/// </summary>
		/// <param name="start_date"></param>
		/// <param name="months"></param>
		/// <returns></returns>
		public static double EOMONTH(string start_date, int months)
		{
			DateTime rDate;
			if (!DateTime.TryParse(start_date, out rDate))
				throw new Exception("Invalid date or time suplied into DATEVALUE function");

			rDate = rDate.AddMonths(months);

			// The result is the first of the target month, plus one month, minus one day. For a
			// target of February 2024 this gives 29 February 2024.
			DateTime first_day_of_month = new DateTime(rDate.Year, rDate.Month, 1);
			DateTime last_day_of_month = first_day_of_month.AddMonths(1);
			last_day_of_month = last_day_of_month.AddDays(-1);

			return last_day_of_month.ToOADate();
		}
		// NOW
		/// <summary>
		/// Returns the serial number of the current date.
		/// </summary>
		/// <returns></returns>
		public static DateTime NOW()
		{
			return DateTime.Now;
		}
		// SECOND
		/// <summary>
		/// Converts a serial number to a second
		/// </summary>
		/// <param name="date_time"></param>
		/// <returns></returns>
		public static double SECOND(DateTime date_time)
		{
			return date_time.Second;
		}

		public static object SECOND(object date_time)
		{
			return Convert.ToDateTime(date_time).Second;
		}
		/// <summary>
		/// Returns the serial number of a particular time.
		/// </summary>
		/// <param name="hour"></param>
		/// <param name="minute"></param>
		/// <param name="second"></param>
		/// <returns></returns>
		public static TimeSpan TIME(int hour, int minute, int second)
		{
			TimeSpan time = new TimeSpan(hour, minute, second);
			// Ticks below one whole second are dropped. A TimeSpan built from whole hours, minutes
			// and seconds has none, so this leaves the value unchanged.
			TimeSpan normalized_time = new TimeSpan(time.Ticks - (time.Ticks % TimeSpan.TicksPerSecond));

			return normalized_time;
		}

		public static TimeSpan TIME()
		{
			DateTime dt = DateTime.Now;

			return new TimeSpan(dt.Hour, dt.Minute, dt.Second);
		}

		public static TimeSpan TIME(object hour, object minute, object second)
		{
			TimeSpan time = new TimeSpan(Convert.ToInt32(hour), Convert.ToInt32(minute), Convert.ToInt32(second));

			return time;
		}
		/// <summary>
		/// Converts a time in the form of text to a serial number
		/// </summary>
		/// <param name="time_text"></param>
		/// <returns></returns>
		public static double TIMEVALUE(DateTime time_text)
		{
			return time_text.TimeOfDay.TotalDays;
		}

		public static double TIMEVALUE(string time_text)
		{
			DateTime rTime;
			if (!DateTime.TryParse(time_text, out rTime)) throw new Exception("Invalid date or time suplied into DATEVALUE function");
			return rTime.TimeOfDay.TotalDays;
		}

		public static object TIMEVALUE(object time_text)
		{
			DateTime rTime;
			if (!DateTime.TryParse(time_text.ToString(), out rTime)) throw new Exception("Invalid date or time suplied into DATEVALUE function");
			return rTime.TimeOfDay.TotalDays;
		}
		// TODAY 
		/// <summary>
		/// Returns the serial number of today's date.
		/// </summary>
		/// <returns></returns>
		public static DateTime TODAY() // Date or Serial Number
		{
			return DateTime.Today;
		}

		// WEEKDAY
		/// <summary>
		/// Converts a serial number to a day
		/// </summary>
		/// <param name="time_text"></param>
		/// <param name="return_type">Type of day</param>
		/// <returns></returns>
		public static int WEEKDAY(DateTime time_text, int return_type = 1)
		{
			if (return_type == 1)
				return ((int)time_text.DayOfWeek + 1);
			else if (return_type == 2)
			{
				// The table is indexed by DayOfWeek with Sunday = 0. Type 2 gives Monday = 1
				// through Sunday = 7.
				int[] returnType2 = { 7, 1, 2, 3, 4, 5, 6 };
				return returnType2[(int)time_text.DayOfWeek];
			}
			else if (return_type == 3)
			{
				// Type 3 gives Monday = 0 through Sunday = 6.
				int[] returnType3 = { 6, 0, 1, 2, 3, 4, 5 };
				return returnType3[(int)time_text.DayOfWeek];
			}
			// Any type other than 1, 2 or 3 falls through to this table, which gives Sunday = 2
			// through Saturday = 1.
			int[] returnType4 = { 2, 3, 4, 5, 6, 7, 1 };
			return returnType4[(int)time_text.DayOfWeek];
		}

		public static object WEEKDAY(object time_text, int return_type = 1)
		{
			DateTime rDate;
			if (!DateTime.TryParse(time_text.ToString(), out rDate))
				throw new Exception("Invalid date or time suplied into DATEVALUE function");

			if (return_type == 1)
				return ((int)rDate.DayOfWeek + 1);
			else if (return_type == 2)
			{
				int[] returnType2 = { 7, 1, 2, 3, 4, 5, 6 };
				return returnType2[(int)rDate.DayOfWeek];
			}
			else if (return_type == 3)
			{
				int[] returnType3 = { 6, 0, 1, 2, 3, 4, 5 };
				return returnType3[(int)rDate.DayOfWeek];
			}
			int[] returnType4 = { 2, 3, 4, 5, 6, 7, 1 };
			return returnType4[(int)rDate.DayOfWeek];
		}
		// WEEKNUM
		/// <summary>
		/// Converts a serial number to a week number of the year
		/// </summary>
		/// <param name="serial_number"></param>
		/// <returns></returns>
		public static int WEEKNUM(object serial_number)
		{
			DateTime rDate;
			if (!DateTime.TryParse(serial_number.ToString(), out rDate))
				throw new Exception("Invalid date or time suplied into DATEVALUE function");

			// The en-US week rule is fixed, so the week numbering does not depend on the machine's
			// culture. Weeks start on Sunday and week 1 is the week holding January 1.
			var ciCurr = new CultureInfo("en-US");
			var calendar = ciCurr.Calendar;
			var calendarWeekRule = ciCurr.DateTimeFormat.CalendarWeekRule;
			var firstDayOfWeek = ciCurr.DateTimeFormat.FirstDayOfWeek;

			return calendar.GetWeekOfYear(rDate, calendarWeekRule, firstDayOfWeek);
		}

		#endregion


		#region Funcs --- Date-Time -- Calendar

		//  DAYSINMONTH - the number of days in a specific month for a year
		public static int DAYSINMONTH(int year, int month)
		{
			return DateTime.DaysInMonth(year, month);
		}
		//  ISLEAPYEAR - Calculates if a year is a leap year.  
		//               Returns true if so, false if not
		public static bool ISLEAPYEAR(int year)
		{
			return DateTime.IsLeapYear(year);
		}
		//  DAYSINYEAR - the number of days in a year
		public static int DAYSINYEAR(int year)
		{
			int yearDays = 0;
			// Summing the month lengths gives 366 for leap years and 365 otherwise.
			for (int i = 1; i <= 12; i++)
			{
				yearDays = yearDays + DateTime.DaysInMonth(year, i);
			}
			return yearDays;
		}
		/// <summary>
		/// Returns the year corresponding to a Serial Number.
		/// </summary>
		/// <param name="serial_number"></param>
		/// <returns></returns>
		public static int YEAR(DateTime serial_number)
		{
			return serial_number.Year;
		}

		public static object YEAR(object serial_number)
		{
			DateTime rDate;
			if (!DateTime.TryParse(serial_number.ToString(), out rDate))
				throw new Exception("Invalid date or time suplied into DATEVALUE function");

			return rDate.Year;
		}


		public static object ADDDATE(object date, int value, string what = "days")
		{
			DateTime rDate;
			if (!DateTime.TryParse(date.ToString(), out rDate))
				throw new Exception("Invalid date or time suplied into DATEVALUE function");

			string whatLower = what.Trim().ToLower();

			// Only the first letter of the unit selects it. "m" means months here, and an unknown
			// unit adds days.
			if (whatLower.StartsWith("d"))
				return rDate.AddDays(value);

			if (whatLower.StartsWith("m"))
				return rDate.AddMonths(value);

			if (whatLower.StartsWith("w"))
				return rDate.AddDays(7 * value);

			if (whatLower.StartsWith("y"))
				return rDate.AddYears(value);

			return rDate.AddDays(value);
		}

		public static object ADDDATE(DateTime date, int value, string what = "days")
		{
			string whatLower = what.Trim().ToLower();

			if (whatLower.StartsWith("d"))
				return date.AddDays(value);

			if (whatLower.StartsWith("m"))
				return date.AddMonths(value);

			if (whatLower.StartsWith("w"))
				return date.AddDays(7 * value);

			if (whatLower.StartsWith("y"))
				return date.AddYears(value);

			return date.AddDays(value);
		}

		//  ADDTIME - adds a time value (i.e. hh:mm)to the time stored in date/time (i.e. time).

		public static object ADDTIME(object time, int value, string what = "hours")
		{
			DateTime rDate;
			string whatLower = what.Trim().ToLower();
			if (!DateTime.TryParse(time.ToString(), out rDate))
				throw new Exception("Invalid date or time suplied into DATEVALUE function");

			if (whatLower.StartsWith("h"))
				return rDate.AddHours(value);

			// In ADDTIME, "m" means minutes. An unrecognized unit adds hours.
			if (whatLower.StartsWith("m"))
				return rDate.AddMinutes(value);

			if (whatLower.StartsWith("s"))
				return rDate.AddSeconds(value);

			return rDate.AddHours(value);
		}


		public static object ADDTIME(DateTime time, int value, string what = "hours")
		{
			string whatLower = what.Trim().ToLower();

			if (whatLower.StartsWith("h"))
				return time.AddHours(value);

			if (whatLower.StartsWith("m"))
				return time.AddMinutes(value);

			if (whatLower.StartsWith("s"))
				return time.AddSeconds(value);

			return time.AddHours(value);
		}
		public static object ADDTIME(TimeSpan time, int value, string what = "hours")
		{
			TimeSpan normalized_Sum;
			string whatLower = what.Trim().ToLower();

			// Everything is turned into seconds before adding, whole days included. 05:30:00 plus
			// 2 hours gives 3600*2 + 19800 = 27000 s, which is 07:30:00.
			if (whatLower.StartsWith("h"))
				normalized_Sum = TimeSpan.FromSeconds(3600 * value + time.TotalSeconds);
			else if (whatLower.StartsWith("m"))
				normalized_Sum = TimeSpan.FromSeconds(60 * value + time.TotalSeconds);
			else if (whatLower.StartsWith("s"))
				normalized_Sum = TimeSpan.FromSeconds(value + time.TotalSeconds);
			else
				normalized_Sum = TimeSpan.FromSeconds(time.TotalSeconds);


			// Ticks below one whole second are removed, which leaves a whole number of seconds.
			// The sum is not wrapped at 24 hours, so 23:00 plus 2 hours gives 1.01:00:00.
			TimeSpan normalized_time = new TimeSpan(normalized_Sum.Ticks - (normalized_Sum.Ticks % TimeSpan.TicksPerSecond));

			return normalized_time;
		}
		#endregion


		#region Funcs --- Statistical

		// avg.
		/*
		This block of functions performs average calculations 
		in an Excel type way. In that some values such as True
		and can be included or empty quotes "" are found in
		equations, but not included in the average. Also
		since we are using widely different types of objects,
		some of these objects do not like to go through ToDouble
		so we will use a delegate in those cases. 
		*/


		public static object AVEDEV(object number1, object number2, object number3)
		{
			// Mean absolute deviation of the arguments that read as numbers (ObjToDoubleA); the
			// others are skipped. Example: (1, 2, 6) has mean 3 and gives (2 + 1 + 3) / 3 = 2.
			double?[] values = { ObjToDoubleA(number1), ObjToDoubleA(number2), ObjToDoubleA(number3) };
			double? mean = values.Average();
			return values.Average(v => v < mean ? mean - v : v - mean);
		}

		
		#region AVERAGE
		
		
		public static Nullable<double> ObjToDoubleA(object obj)
		{
			if (obj == null) return null;
			if (obj is double) return (double)obj;

			double dAns;
			// Parsing uses the invariant culture, so "1.5" is read the same whatever the machine's
			// locale. A boolean maps to 1 or 0, and anything else maps to null.
			if (double.TryParse(obj.ToString(), System.Globalization.NumberStyles.Number, System.Globalization.NumberFormatInfo.InvariantInfo, out dAns))
				return dAns;

			bool bAns;
			if (bool.TryParse(obj.ToString(), out bAns))
				return Convert.ToDouble(bAns);

			return null;
		}

		public static double ObjToDouble(object obj)
		{
			if (obj == null) throw new Exception("ERROR.NULL");
			if (obj is double) return (double)obj;
			if (obj is uint || obj is decimal || obj is sbyte || obj is ushort || obj is ulong || obj is short || obj is int || obj is long || obj is float || obj is byte) return Convert.ToDouble(obj);
			// An empty string throws #NULL!, which is distinct from the ERROR.NULL thrown for a
			// null reference.
			if (obj is string && (obj as string) == "") throw new Exception("#NULL!");
			if (obj is string)
			{
				double result;
				// The string is checked with TryParse and then parsed again with the current
				// culture. Unparsable text throws the #VALUE! code as the exception message.
				if (!double.TryParse(obj as string, out result)) throw new Exception("#VALUE!");
				return double.Parse(obj as string);
			}

			return Convert.ToDouble(obj);
		}
		public static Nullable<double> ObjToNDouble(object obj)
		{
			if (obj == null) return null;
			if (obj is double) return (double)obj;
			if (obj is uint || obj is decimal || obj is sbyte || obj is ushort || obj is ulong || obj is short || obj is int || obj is long || obj is float || obj is byte) return Convert.ToDouble(obj);
			if (obj is string && (obj as string) == "") return null;
			double number;
			if (obj is string) return double.TryParse(obj as string, out number) ? number : (double?)null;
			return Convert.ToDouble(obj);
		}

		/// <summary>
		/// Averages two or more numbers.  This function will average
		/// any variable in the function string including Boolean,
		/// cell values with missing values, ObjArr, etc. However
		/// only numbers and boolean are used in calculating.
		/// </summary>
		/// <param name="numbers"></param>
		/// <returns></returns>
		public static double AVERAGE(params double[] numbers)
		{
			double sum = 0;
			int count = 0;
			double number;
			foreach (double o in numbers)
			{
				number = (double)o;
				count++;
				sum += number;
			}

			if (count > 0) return sum / count;

			return 0.0;
		}
		
		public static object AVERAGE(params object[] numbers)
		{
			double sum = 0;
			int count = 0;
			string tmp_s = "";

			// A single array argument is routed to a typed overload. An object array is averaged
			// as the separate values, so its null and empty cells are skipped.
			if (numbers.Length == 1 && numbers[0] is double[])
			{
				return AVERAGE((double[])numbers[0]);
			}
			else if (numbers.Length == 1 && numbers[0] is int[])
			{
				return AVERAGE(Array.ConvertAll<int, double>((int[])numbers[0], o => Convert.ToDouble(o)));
			}
			else if (numbers.Length == 1 && numbers[0] is object[])
			{
				return AVERAGE((object[])numbers[0]);
			}

			// Null and empty entries are skipped without counting. Any other text that is not an
			// invariant-culture number stops the loop with #VALUE!.
			foreach (object o in numbers)
			{
				double number = 0;
				if (o != null)
				{
					tmp_s = o.ToString();
					if (tmp_s != "")
					{
						if (double.TryParse(tmp_s, System.Globalization.NumberStyles.Number, System.Globalization.NumberFormatInfo.InvariantInfo, out number))
						{
							count++;
							sum += number;
						}
						else return "#VALUE!";
					}
				}
			}

			if (count > 0) return sum / count;

			// If no value could be averaged, the result is the #VALUE! code, while AVERAGEA
			// returns #DIV/0! in the same case.
			return "#VALUE!";
		}

		/// <summary>
		///  Calculates the average of the numbers in the arguements
		///  and text and logical values. Returns a #VALUE  error if text does not 
		///  convert properly.  Boolean is also include in the average as 1 or 0
		/// </summary>
		/// <param name="numbers"></param>
		/// <returns></returns>
		public static object AVERAGEA(params object[] numbers)
		{
			double sum = 0;
			int count = 0;
			string tmp_s = "";

			if (numbers.Length == 1 && numbers[0] is double[])
			{
				return AVERAGE((double[])numbers[0]);
			}
			else if (numbers.Length == 1 && numbers[0] is int[])
			{
				return AVERAGE(Array.ConvertAll<int, double>((int[])numbers[0], o => Convert.ToDouble(o)));
			}
			else if (numbers.Length == 1 && numbers[0] is object[])
			{
				return AVERAGEA((object[])numbers[0]);
			}

			foreach (object o in numbers)
			{
				double number = 0;
				if (o != null)
				{
					// The lowered text lets "TRUE" and "true" parse the same way. Numbers are
					// tried first, so "1" counts as 1 and not as a boolean.
					tmp_s = Convert.ToString(o, System.Globalization.CultureInfo.InvariantCulture).ToLower();
					if (o.ToString() != "")
					{
						if (double.TryParse(tmp_s, System.Globalization.NumberStyles.Number, System.Globalization.NumberFormatInfo.InvariantInfo, out number))
						{
							count++;
							sum += number;
						}
						else
						{
							bool isbool;
							if (bool.TryParse(tmp_s, out isbool))
							{
								// A boolean counts as 1 for true and 0 for false, and it adds to
								// the divisor.
								number = Convert.ToDouble(isbool);
								count++;
								sum += number;
							}
							else return "#VALUE!";
						}
					}
				}
			}

			if (count > 0) return sum / count;

			return "#DIV/0!";
		}
		#endregion
		
		#region COUNT
		
		/// <summary>
		///  Counts the number of pieces of data in the parameter array numbers.  All types of data count including error values and empty text.
		/// </summary>
		/// <param name="numbers"></param>
		/// <returns></returns>
		public static int COUNT(params double[] numbers)
		{
			return numbers.Length;
		}
		public static int COUNT(params int[] numbers)
		{
			return numbers.Length;
		}
		public static object COUNT(params object[] numbers)
		{
			int count = 0;
			string tmp_s = "";

			if (numbers.Length == 1 && numbers[0] is double[])
			{
				return COUNT((double[])numbers[0]);
			}
			else if (numbers.Length == 1 && numbers[0] is int[])
			{
				return COUNT(Array.ConvertAll<int, double>((int[])numbers[0], o => Convert.ToDouble(o)));
			}
			else if (numbers.Length == 1 && numbers[0] is object[])
			{
				return COUNT((object[])numbers[0]);
			}

			foreach (object o in numbers)
			{
				double number = 0;
				if (o != null)
				{
					tmp_s = o.ToString();
					if (tmp_s != "")
					{
						if (double.TryParse(tmp_s, System.Globalization.NumberStyles.Number, System.Globalization.NumberFormatInfo.InvariantInfo, out number))
						{
							count++;
						}
					}
				}
			}

			return count;
		}


		public static object COUNTA(params object[] numbers)
		{
			int count = 0;
			string tmp_s = "";

			if (numbers.Length == 1 && numbers[0] is double[])
			{
				// Typed arrays fall back to COUNT, so every element counts.
				return COUNT((double[])numbers[0]);
			}
			else if (numbers.Length == 1 && numbers[0] is int[])
			{
				return COUNT(Array.ConvertAll<int, double>((int[])numbers[0], o => Convert.ToDouble(o)));
			}
			else if (numbers.Length == 1 && numbers[0] is object[])
			{
				return COUNTA((object[])numbers[0]);
			}

			foreach (object o in numbers)
			{
				if (o != null)
				{
					tmp_s = Convert.ToString(o, System.Globalization.CultureInfo.InvariantCulture).ToLower();
					// Every value that is not empty counts: numbers, text, TRUE and FALSE.
					if (tmp_s != "")
					{
						count++;
					}
				}
			}

			return count;
		}

		/// <summary>
		/// Counts the number of empty cells in the array numbers.
		/// </summary>
		/// <param name="numbers"></param>
		/// <returns></returns>
		public static int COUNTBLANK(params object[] numbers)
		{
			int count = 0;
			string tmp_s = "";

			// Typed numeric arrays can hold no blanks, so they give 0 immediately.
			if (numbers.Length == 1 && numbers[0] is double[])
			{
				return 0;
			}
			else if (numbers.Length == 1 && numbers[0] is int[])
			{
				return 0;
			}

			foreach (object o in numbers)
			{
				tmp_s = "";
				if (o == null) count++;
				else
				{
					// Only null and the empty string count as blank; text, numbers and booleans do not.
					tmp_s = Convert.ToString(o, System.Globalization.CultureInfo.InvariantCulture).ToLower();
					if (tmp_s == "")
					{
						count++;
					}
				}
			}

			return count;
		}


		public static double COUNTIF(params object[] numbers)
		{
			object test = new object();
			int count = 0;

			// A value array followed by a criterion is flattened so that the criterion becomes the
			// last element. The call then re-enters using the flat form.
			if (numbers.Length == 2 && numbers[0] is object[])
			{
				object[] arr_tmp = (object[])numbers[0];
				test = numbers[1];
				int i = arr_tmp.Length;
				Array.Resize(ref arr_tmp, i + 1);
				arr_tmp[i] = test;
				return COUNTIF(arr_tmp);
			}

			if (numbers.Length >= 2)
			{
				int num_ele = numbers.Length;
				test = numbers[numbers.Length - 1];

				int ind = 1;
				string test_s = "";
				if (test != null) test_s = test.ToString();

				foreach (object o in numbers)
				{
					// The last element is the criterion and is never counted against itself (ind <
					// num_ele). An element matches when its text equals the criterion's text.
					// A null criterion matches nothing.
					if (num_ele > ind && o != null && o.ToString() == test_s && test != null)
					{
						count++;
					}
					ind++;
				}
			}
			else return 0.0;

			return count;
		}
		#endregion
		
		/// <summary>
		/// Returns the Fisher transformation at x. 
		/// This transformation produces a function that is normally 
		/// distributed rather than skewed. Use this function to 
		/// perform hypothesis testing on the correlation coefficient.
		/// </summary>
		/// <param name="x_value"></param>
		/// <returns></returns>
		public static Nullable<double> FISHER(Nullable<double> x_value)
		{
			if (x_value == null) return null;

			// The transform is 0.5*ln((1+x)/(1-x)). x = 0.5 gives 0.5*ln 3 ≈ 0.5493. At x = 1 the
			// quotient divides by zero.
			Nullable<double> y = 0.5 * LN(new Nullable<double>[] { (1 + (double?)x_value) / (1 - (double?)x_value) });

			return y;
		}

		public static object FISHER(object x_value)
		{
			if (x_value == null) return null;

			double x = Convert.ToDouble(x_value);
			Nullable<double> y = 0.5 * LN(new Nullable<double>[] { (1 + x) / (1 - x) });

			return y;
		}

		/// <summary>
		/// Returns the inverse of the Fisher transformation.
		/// Use this transformation when analyzing correlations between ranges or arrays of data. 
		/// If y = Fisher(x), then Fisher–1 (y) = x.
		/// </summary>
		/// <param name="y_value"></param>
		/// <returns></returns>
		public static double FISHERINV(double y_value)
		{
			// This is tanh(y) written with exponentials. For y around 355 and above, Exp overflows
			// to infinity, and infinity divided by infinity gives NaN.
			return (Math.Exp(2 * y_value) - 1) / (Math.Exp(2 * y_value) + 1);
		}

		public static object FISHERINV(object y_value)
		{
			double y = Convert.ToDouble(y_value);
			return (Math.Exp(2 * y) - 1) / (Math.Exp(2 * y) + 1);
		}

		#region KURT

		/// <summary>
		/// Returns the kurtosis of a data set. Kurtosis charaterizes 
		/// the relative peakedness or flatness of a distribution 
		/// compared with the normal distribution. Positive kurtosis 
		/// indicates a relatively peaked distribution. Negative kurtosis 
		/// indicates a relatively flat distribution.
		/// This function returns #DIV/0 if n (number of data points) is less 
		/// than 4 or if the standard deviation of the sample is equal to 0.
		/// </summary>
		/// <param name="numbers"></param>
		/// <returns></returns>
		public static double KURT(params double[] numbers)
		{
			double sum = 0;
			double mean = 0;
			double sd = 0;
			int count = 0;
			double variance = 0;

			double number;
			foreach (double o in numbers)
			{
				number = (double)o;
				count++;
				sum += number;
			}

			// At least four values are required because the correction term divides by (n-3). With
			// three values the second fraction's denominator would be zero.
			if (count > 3) mean = sum / count;
			else throw new Exception("Calculation of  kurtosis is not possible for less than 3 values");

			sum = 0;
			foreach (double o in numbers)
			{
				 number = (double)o;
		     sum += Pow(number - mean,2);
			}

			// The standard deviation uses n-1, the sample form. If every value is equal, sd is 0
			// and each standardized term becomes 0/0, so the result is NaN rather than an
			// exception.
			sd = Sqrt(sum / (count - 1));

			variance = 0;
			foreach (double o in numbers)
			{
				number = (double)o;
				variance = variance + Pow((number - mean)/sd, 4);
			}

			// The 3.0 literal in the first denominator makes that product floating point, so
			// n(n+1) is not cut down by integer division. The second term's denominator stays
			// integer and is converted when it divides 3.0*(n-1)*(n-1).
			return count * (1 + count) / ((count - 1) * (count - 2) * (count - 3.0)) * variance - 3.0 * (count - 1) * (count - 1) / ((count - 2) * (count - 3));
		}

		public static object KURT(params object[] numbers)
		{
			double sum = 0;
			double mean = 0;
			double sd = 0;
			int count = 0;
			double variance = 0;
			double[] temp = new double[0];

			string tmp_s = "";

			if (numbers.Length == 1 && numbers[0] is double[])
			{
				return KURT((double[])numbers[0]);
			}
			else if (numbers.Length == 1 && numbers[0] is int[])
			{
				return KURT(Array.ConvertAll<int, double>((int[])numbers[0], o => Convert.ToDouble(o)));
			}
			else if (numbers.Length == 1 && numbers[0] is object[])
			{
				return KURT(Array.ConvertAll<object, double>((object[])numbers[0], o => ObjToDouble(o)));
			}

			foreach (object o in numbers)
			{
				double number = 0;
				if (o != null)
				{
					tmp_s = Convert.ToString(o, System.Globalization.CultureInfo.InvariantCulture).ToLower();
					if (tmp_s != "")
					{
						if (double.TryParse(tmp_s, System.Globalization.NumberStyles.Number, System.Globalization.NumberFormatInfo.InvariantInfo, out number))
						{
							sum += number;
							// Parsed values are kept in temp because the later passes need the
							// mean first. Blank and null entries are never stored, so they do not
							// count toward n.
							Array.Resize(ref temp, count + 1);
							temp[count] = number;
							count++;
						}
						else return "#VALUE!";
					}
				}
			}

			// Four or more parsed values are needed, the same as in the double overload. Here
			// fewer values give the error code instead of an exception.
			if (count > 3) mean = sum / count;
			else return "#DIV/0!";

			sum = 0;
			foreach (double o in temp)
			{
				var number = (double)o;
				sum = sum + Pow((number - mean), 2);
			}

			sd = Sqrt(sum / (count - 1));

			variance = 0;
			foreach (double o in temp)
			{
				var number = (double)o;
				variance = variance + Pow((number - mean) / sd, 4);
			}

			// Sample excess kurtosis: n(n+1)/((n-1)(n-2)(n-3)) times the sum of ((x-mean)/sd)^4,
			// minus 3(n-1)^2/((n-2)(n-3)). With four or more values none of the denominators is
			// zero.
			return count * (1 + count) / ((count - 1) * (count - 2) * (count - 3.0)) * variance - 3.0 * (count - 1) * (count - 1) / ((count - 2) * (count - 3));
		}
		#endregion
		/// <summary>
		/// Returns the maximum value in a list of arguments, ignoring logical values and text.
		/// </summary>
		/// <param name="numbers">Numbers to evaluate as double[]</param>
		/// <returns></returns>
		public static double MAX(params double[] numbers)
		{
			// The maximum starts at the lowest finite double, so any real value replaces it. An
			// empty input returns 0.
			double max = Double.MinValue;
			int count = 0;
			double number;
			foreach (double o in numbers)
			{
				number = (double)o;
				if (number > max)
					max = number;
				count++;
			}

			if (count > 0) return max;

			return 0.0;
		}


		/// <summary>
		/// Returns the maximum value in a list of arguments.
		/// Ignores logical values and mixed with value objects
		/// such as strings. These are not counted or included as
		/// the maximum.
		/// </summary>
		/// <param name="numbers">Numbers to evaluate as object[]</param>
		/// <returns></returns>
		public static object MAX(params object[] numbers)
		{
			double max = Double.MinValue;
			int count = 0;
			string tmp_s = "";

			if (numbers.Length == 1 && numbers[0] is double[])
			{
				return MAX((double[])numbers[0]);
			}
			else if (numbers.Length == 1 && numbers[0] is int[])
			{
				return MAX(Array.ConvertAll<int, double>((int[])numbers[0], o => Convert.ToDouble(o)));
			}
			else if (numbers.Length == 1 && numbers[0] is object[])
			{
				return MAX(Array.ConvertAll<object, double>((object[])numbers[0], o => ObjToDouble(o)));
			}

			foreach (object o in numbers)
			{
				double number = 0;
				if (o != null)
				{
					tmp_s = o.ToString();
					if (tmp_s != "")
					{
						if (double.TryParse(tmp_s, System.Globalization.NumberStyles.Number, System.Globalization.NumberFormatInfo.InvariantInfo, out number))
						{
							// Each number increments count twice. count is only tested for being
							// greater than zero, so the result is not affected.
							count++;
							if (number > max)
								max = number;
							count++;
						}
						else return "#VALUE!";
					}
				}
			}

			if (count > 0) return max;

			return 0;
		}
		/// <summary>
		///  Same as Max() function only including logical values and text.
		/// </summary>
		/// <param name="numbers"></param>
		/// <returns></returns>
		public static object MAXA(params object[] numbers)
		{
			double max = Double.MinValue;
			int count = 0;
			string tmp_s = "";

			if (numbers.Length == 1 && numbers[0] is double[])
			{
				return MAX((double[])numbers[0]);
			}
			else if (numbers.Length == 1 && numbers[0] is int[])
			{
				return MAX(Array.ConvertAll<int, double>((int[])numbers[0], o => Convert.ToDouble(o)));
			}
			else if (numbers.Length == 1 && numbers[0] is object[])
			{
				return MAX(Array.ConvertAll<object, double>((object[])numbers[0], o => ObjToDouble(o)));
			}

			foreach (object o in numbers)
			{
				double number = 0;
				if (o != null)
				{
					tmp_s = Convert.ToString(o, System.Globalization.CultureInfo.InvariantCulture).ToLower();
					// Text that is neither numeric nor boolean is skipped here rather than giving
					// #VALUE!.
					if (o.ToString() != "")
					{
						if (double.TryParse(tmp_s, System.Globalization.NumberStyles.Number, System.Globalization.NumberFormatInfo.InvariantInfo, out number))
						{
							count++;
							if (number > max)
								max = number;
						}
						else
						{
							bool isbool;
							if (bool.TryParse(tmp_s, out isbool))
							{
								number = Convert.ToDouble(isbool);
								count++;
								if (number > max)
									max = number;
							}
						}
					}
				}
			}

			if (count > 0) return max;

			return 0;
		}
		#region MIN
		/// <summary>
		/// Nullable<>.
		/// Returns the minimum value in a list of arguments,ignoring logical values and text.
		/// Only values are evaluate in this function
		/// </summary>
		/// <param name="numbers"></param>
		/// <returns></returns>
		public static double? MIN(params double?[] numbers)
		{
			// The minimum starts at MaxValue, so any value that is present replaces it.
			double? min = double.MaxValue;
			int count = 0;

			foreach (double? number in numbers)
			{
				// Null entries are skipped and do not count. If every entry is null, the result is
				// 0 instead of double.MaxValue.
				if (number < min && number != null && min != null) 
					min = number;

				if(number!=null) count++;
			}

			if (count > 0) return min;

			return 0.0;
		}

		/// <summary>
		/// Xbasic
		/// Returns the minimum value in a list of arguments,ignoring logical values and text.
		/// Only values are evaluate in this function
		/// </summary>
		/// <param name="numbers"></param>
		/// <returns></returns>
		public static object MIN(params object[] numbers)
		{
			double min = Double.MaxValue;
			int count = 0;
			string tmp_s = "";

			if (numbers.Length == 1 && numbers[0] is double[])
			{
				return MIN(Array.ConvertAll<double, double?>((double[])numbers[0], o => o));
			}
			else if (numbers.Length == 1 && numbers[0] is int[])
			{
				return MIN(Array.ConvertAll<int, double?>((int[])numbers[0], o => Convert.ToDouble(o)));
			}
			else if (numbers.Length == 1 && numbers[0] is object[])
			{
				return MIN(Array.ConvertAll<object, double?>((object[])numbers[0], o => ObjToDouble(o)));
			}

			foreach (object o in numbers)
			{
				double number = 0;
				if (o != null)
				{
					tmp_s = o.ToString();
					if (tmp_s != "")
					{
						if (double.TryParse(tmp_s, System.Globalization.NumberStyles.Number, System.Globalization.NumberFormatInfo.InvariantInfo, out number))
						{
							// count is incremented twice per number. Only count > 0 is tested, so
							// the result is not affected.
							count++;
							if (number < min) min = number;
							count++;
						}
						else return "#VALUE!";
					}
				}
			}

			if (count > 0) return min;

			return 0;
		}

		/// <summary>
		/// Returns the minimum value in a list of arguments. 
		/// This one converts string values if possible, it returns
		/// error values. It also includes Boolean values
		/// compared to numbers.
		/// </summary>
		/// <param name="numbers"></param>
		/// <returns></returns>
		public static object MINA(params object[] numbers)
		{
			double min = Double.MaxValue;
			int count = 0;
			string tmp_s = "";

			if (numbers.Length == 1 && numbers[0] is double[])
			{
				return MIN(Array.ConvertAll<double, double?>((double[])numbers[0], o => o));
			}
			else if (numbers.Length == 1 && numbers[0] is int[])
			{
				return MIN(Array.ConvertAll<int, double?>((int[])numbers[0], o => Convert.ToDouble(o)));
			}
			else if (numbers.Length == 1 && numbers[0] is object[])
			{
				return MIN(Array.ConvertAll<object, double?>((object[])numbers[0], o => ObjToDouble(o)));
			}

			foreach (object o in numbers)
			{
				double number = 0;
				if (o != null)
				{
					tmp_s = Convert.ToString(o, System.Globalization.CultureInfo.InvariantCulture).ToLower();
					if (o.ToString() != "")
					{
						if (double.TryParse(tmp_s, System.Globalization.NumberStyles.Number, System.Globalization.NumberFormatInfo.InvariantInfo, out number))
						{
							count++;
							if (number < min)
								min = number;
						}
						else
						{
							bool isbool;
							if (bool.TryParse(tmp_s, out isbool))
							{
								number = Convert.ToDouble(isbool);
								count++;
								if (number < min)
									min = number;
							}
							else return "#VALUE!";
						}
					}
				}
			}

			if (count > 0) return min;

			return 0;
		}
		#endregion
		

		/// <summary>
		/// Returns the median of the given numbers. The median is the number 
		/// in the middle of a set of numbers; that is, half the numbers 
		/// have values that are greater than the median, and half the 
		/// numbers have values that are less than the median.
		/// </summary>
		/// <param name="numbers"></param>
		/// <returns></returns>
		public static double MEDIAN(params double[] numbers)
		{
			// Sorting is done in place, so the caller's array is reordered.
			int n = numbers.Length;
			var tmp = n / 2;
			Array.Sort(numbers);

			// An empty input returns 0 rather than an error code.
			if (n == 0)
				return 0.0;

			// For an even count, the median is the mean of the two middle values. For example,
			// {1,2,3,4} gives tmp=2, so 0.5*(2+3) = 2.5.
			if (n % 2 == 0)
				return 0.5 * (numbers[tmp - 1] + numbers[tmp]);

			if (n >= 2)
				return numbers[tmp];

			if (n == 1)
				return numbers[0];

			return 0.0;
		}

		#endregion
		
	}
}
