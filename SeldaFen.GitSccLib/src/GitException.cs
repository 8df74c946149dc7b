using System;

namespace SeldaFen.GitSccLib
{
	/// <summary>
	/// A git command failed or its output could not be understood. ExitCode is the exit code of
	/// the command, or 0 when the error was found by the library itself.
	/// </summary>
	public class GitException : Exception
	{
		private int exitCode;

		public int ExitCode
		{
			get { return exitCode; }
		}

		public GitException(string message) : base(message)
		{
		}

		public GitException(string message, int exitCode) : base(message)
		{
			this.exitCode = exitCode;
		}
	}

	/// <summary>
	/// A merge, pull or checkout stopped on conflicting changes.
	/// </summary>
	public class GitConflictException : GitException
	{
		public GitConflictException(string message, int exitCode) : base(message, exitCode)
		{
		}
	}
}
