/*
 * Holds spreadsheet-style error codes as constants, an instance message, and a helper that throws
 * a plain Exception.
 */
using System;

namespace NORRARIO
{
	public class ERROR
	{
		public const string DIV0 = "#DIV/0!";
		public const string NA = "#N/A";
		public const string NAME = "#NAME?";
		public const string NULL = "#NULL!";
		public const string REF = "#REF!";
		public const string VALUE = "#VALUE!";
		public const string NUM = "#NUM!";
		public string Message;

		public ERROR(string message)
		{
			this.Message = message;
		}

		internal static void ThrowError(string message, string why, string where)
		{
			// The message is where, then a colon, then message and why joined with no separator.
			throw new System.Exception(where + ":" + message + why);
		}
	}
}
