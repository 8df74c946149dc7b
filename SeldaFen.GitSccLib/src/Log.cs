/*
 * Static logging helpers that append one line per message to a file under the local application
 * data folder, and optionally to System.Diagnostics.Trace. Every public method is marked
 * Conditional("TRACE"), so call sites vanish from builds without the TRACE symbol. Each
 * level-named overload funnels into Write(level, message), where filtering and output happen.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Reflection;

namespace SeldaFen.GitSccLib
{
	[Obfuscation(Feature = "renaming")]
	public class Log
	{
		public static readonly string LogFile;
		public static LogLevel Level = LogLevel.Debug;
		public static bool SysTrace = false;

		static Log()
		{
			// Fixed once when the type is first used, from Config values read at that moment.
			LogFile = Path.Combine(Config.LocalApplicationData, Config.ProductName + ".log");
			Trace.WriteLine("Log file: " + LogFile);
		}

		[Conditional("TRACE")]
		public static void Write(LogLevel level, string message)
		{
			// Messages whose level compares lower than Level are dropped before any output.
			if(level < Level)
				return;

			// The first character of the level name marks the line, for example W for Warning.
			if(SysTrace)
				System.Diagnostics.Trace.WriteLine(String.Format(CultureInfo.InvariantCulture,
					"TortoiseGit {0} {1}", level.ToString()[0], message));

			try
			{
				// The file is opened in append mode and closed for each message; any I/O error is
				// swallowed, so logging never throws from here.
				using(TextWriter log = new StreamWriter(LogFile, true))
				{
					log.WriteLine("{0:yyyy-MM-dd HH:mm:ss.fff} {1} {2}", 
						DateTime.Now, level.ToString()[0], message);
				}
			}
			catch
			{
			}
		}

		[Conditional("TRACE")]
		public static void Write(LogLevel level, string format, params object[] args)
		{
			// Formatting with the invariant culture happens before the level check, so it runs
			// even for dropped messages, and a bad format string throws to the caller.
			Write(level, String.Format(CultureInfo.InvariantCulture, format, args));
		}

		[Conditional("TRACE")]
		public static void Debug(string message)
		{
			Write(LogLevel.Debug, message);
		}

		[Conditional("TRACE")]
		public static void Debug(string format, params object[] args)
		{
			Write(LogLevel.Debug, String.Format(CultureInfo.InvariantCulture, format, args));
		}

		[Conditional("TRACE")]
		public static void Info(string message)
		{
			Write(LogLevel.Info, message);
		}

		[Conditional("TRACE")]
		public static void Info(string format, params object[] args)
		{
			Write(LogLevel.Info, String.Format(CultureInfo.InvariantCulture, format, args));
		}

		[Conditional("TRACE")]
		public static void Warning(string message)
		{
			Write(LogLevel.Warning, message);
		}

		[Conditional("TRACE")]
		public static void Warning(string format, params object[] args)
		{
			Write(LogLevel.Warning, String.Format(CultureInfo.InvariantCulture, format, args));
		}

		[Conditional("TRACE")]
		public static void Error(string message)
		{
			Write(LogLevel.Error, message);
		}

		[Conditional("TRACE")]
		public static void Error(string format, params object[] args)
		{
			Write(LogLevel.Error, String.Format(CultureInfo.InvariantCulture, format, args));
		}
	}
}
