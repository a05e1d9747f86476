using System;

namespace CALRILOR.Public
{
	/// <summary>
	/// Summary description for Logger.
	/// </summary>
	public class Logger
	{
		/// <summary>
		/// Writes the message to the error output.
		/// </summary>
		public static void Error(string message)
		{
			Console.Error.WriteLine(message);
		}
	}
}
