/*
 * Runs the provider's bridge functions from the command line the way a host IDE would. Main takes
 * an optional "--git PATH" pair into Config.GitExePath, then starts a WinForms main form. The
 * form's Shown handler does all the work inside the running message loop and with a real window
 * handle. Session initializes the provider, hands each remaining argument to Command, and then
 * uninitializes. Command, Arg and Quick all read the shared args array through the shared cursor
 * next. The static fields carry the provider context and the window handle from Session to every
 * call.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using SeldaFen.GitSccLib;

namespace IdeHost
{
	/// <summary>
	/// Plays the IDE that loads the provider: makes its main window, builds std::string blocks
	/// through the same stand-in the bridges use, calls SccInitializeBridge, then each command given
	/// on the command line, then SccUninitializeBridge, printing every return code and out value.
	///   IdeHost --git PATH COMMAND... where COMMAND is one of
	///   rename FILE NEW | diff [--quick] FILE | dirdiff [--quick] DIR | properties FILE | events |
	///   options | checkoptions N | useroption N | setoption N V | subproject PARENT NAME |
	///   parent PATH | batch | close | install DLL [default] | uninstall | frontend | log TEXT
	/// After a rename the provider accepts, the file is moved on disk, as the IDE does.
	/// N and V are numbers or the names of SccCommand, SccUserOptions, SccOptions, SccOptValues.
	/// </summary>
	static unsafe class Program
	{
		/// <summary>
		/// The provider context that SccInitializeBridge gives back; every later bridge call and
		/// SccUninitializeBridge receive it.
		/// </summary>
		static void* context;
		static HWND__* hWnd;
		static string[] args;
		/// <summary>
		/// Index of the next unread argument, moved forward by Command's loop, Arg and Quick. For
		/// "--git /usr/bin/git rename a b" it starts at 2, reaches 3 after "rename", and ends at 5
		/// after Arg returns a and then b.
		/// </summary>
		static int next;
		/// <summary>
		/// Stays 1 unless Session gets through every command without an exception, so a failed
		/// initialize also exits with 1.
		/// </summary>
		static int exitCode = 1;

		[STAThread]
		static int Main(string[] arguments)
		{
			args = arguments;
			// Without "--git" as the first argument, next stays 0, so args[0] is read as the first
			// command and Config.GitExePath keeps the value it already has.
			if (args.Length >= 2 && args[0] == "--git")
			{
				Config.GitExePath = args[1];
				next = 2;
			}
			if (next >= args.Length)
			{
				Console.Error.WriteLine("usage: IdeHost --git PATH COMMAND...");
				return 2;
			}
			Form main = new Form();
			main.Text = "IdeHost";
			// Shown fires once the handle exists and Application.Run is looping, so
			// Application.Run returns only after Session has finished and main.Close has run.
			main.Shown += delegate
			{
				hWnd = (HWND__*)main.Handle.ToPointer();
				Session();
				main.Close();
			};
			Application.Run(main);
			return exitCode;
		}

		static void Session()
		{
			std.NativeBlock28* sccName = Block(null);
			std.NativeBlock28* auxPathLabel = Block(null);
			void* pContext;
			int caps, checkoutCommentLen, commentLen;
			// The name and aux path label blocks go in unassigned, and the provider fills them in.
			int rc = Module1.SccInitializeBridge(&pContext, hWnd, Block("IdeHost"), sccName, &caps, auxPathLabel, &checkoutCommentLen, &commentLen);
			context = pContext;
			Console.WriteLine("initialize: {0} name={1} caps=0x{2:X} ({3}) auxPathLabel={4} checkoutCommentLen={5} commentLen={6}",
				rc, Text(sccName), caps, (SccCaps)caps, Text(auxPathLabel), checkoutCommentLen, commentLen);
			// A negative code ends the session here, so no command runs and no uninitialize call
			// is made. Zero and positive codes both go on.
			if (rc < 0)
				return;
			try
			{
				// The first exception stops the remaining commands; uninitialize still runs, and
				// exitCode stays 1 because the next line is skipped.
				while (next < args.Length)
					Command(args[next++]);
				exitCode = 0;
			}
			catch (Exception e)
			{
				Console.Error.WriteLine(e.Message);
			}
			Console.WriteLine("uninitialize: {0}", Module1.SccUninitializeBridge(context));
		}

		static void Command(string command)
		{
			int rc;
			switch (command)
			{
				case "rename":
					string file = Arg(), newName = Arg();
					rc = Module1.SccRenameBridge(context, hWnd, Block(file), Block(newName));
					// The file is moved on disk only after the provider returns 0. File.Move
					// throws if NEW already exists, which ends the session.
					if (rc == 0)
						File.Move(file, newName);
					Console.WriteLine("rename: {0}", rc);
					break;
				case "diff":
				case "dirdiff":
					// Quick runs before Arg, so a "--quick" right after the command is taken as
					// the flag and not as the path: "diff --quick a.txt" diffs a.txt with the
					// quick flag.
					int flags = Quick() ? (int)DiffOptions.SCC_DIFF_QUICK_DIFF : 0;
					if (command == "diff")
						rc = Module1.SccDiffBridge(context, hWnd, Block(Arg()), flags, null);
					else
						rc = Module1.SccDirDiffBridge(context, hWnd, Block(Arg()), flags, null);
					Console.WriteLine("{0}: {1}", command, rc);
					break;
				case "properties":
					Console.WriteLine("properties: {0}", Module1.SccPropertiesBridge(context, hWnd, Block(Arg())));
					break;
				case "events":
					std.NativeBlock28* fileName = Block(null);
					int status, remaining;
					// The provider is asked at least once, and again while it returns 0 and
					// reports events remaining, so each queued event is printed once.
					do
					{
						rc = Module1.SccGetEventsBridge(context, fileName, &status, &remaining);
						Console.WriteLine("events: {0} file={1} status={2} remaining={3}", rc, Text(fileName), (SccStatus)status, remaining);
					}
					while (rc == 0 && remaining > 0);
					break;
				case "options":
					void* options;
					rc = Module1.SccGetCommandOptionsBridge(context, hWnd, SccCommand.SCC_COMMAND_OPTIONS, &options);
					Console.WriteLine("options: {0} options={1}", rc, options == null ? "null" : "set");
					break;
				case "checkoptions":
					// Enum.Parse takes either a member name or a number, and a number need not
					// match a defined member; an unknown name throws, which ends the session.
					Console.WriteLine("checkoptions: {0}", Module1.SccCheckCommandBridge(context, hWnd, (SccCommand)Enum.Parse(typeof(SccCommand), Arg())));
					break;
				case "useroption":
					int value;
					rc = Module1.SccGetUserOptionBridge(context, (int)Enum.Parse(typeof(SccUserOptions), Arg()), &value);
					Console.WriteLine("useroption: {0} value={1}", rc, value);
					break;
				case "setoption":
					int option = (int)Enum.Parse(typeof(SccOptions), Arg());
					Console.WriteLine("setoption: {0}", Module1.SccSetOptionBridge(context, option, (int)Enum.Parse(typeof(SccOptValues), Arg())));
					break;
				case "subproject":
					std.NativeBlock28* user = Block(null);
					std.NativeBlock28* auxProjPath = Block(null);
					std.NativeBlock28* subProjPath = Block(null);
					// The arguments are evaluated left to right, so the first Arg is PARENT and
					// the second is NAME. The user and both path blocks are in/out values and
					// start unassigned.
					rc = Module1.SccCreateSubProjectBridge(context, hWnd, user, Block(Arg()), Block(Arg()), auxProjPath, subProjPath);
					Console.WriteLine("subproject: {0} user={1} auxProjPath={2} subProjPath={3}", rc, Text(user), Text(auxProjPath), Text(subProjPath));
					break;
				case "parent":
					std.NativeBlock28* user2 = Block(null);
					std.NativeBlock28* auxProjPath2 = Block(null);
					std.NativeBlock28* parentProjPath = Block(null);
					rc = Module1.SccGetParentProjectPathBridge(context, hWnd, user2, Block(Arg()), auxProjPath2, parentProjPath);
					Console.WriteLine("parent: {0} user={1} auxProjPath={2} parentProjPath={3}", rc, Text(user2), Text(auxProjPath2), Text(parentProjPath));
					break;
				case "batch":
					Console.WriteLine("batch: begin {0}", Module1.SccBeginBatchBridge());
					Console.WriteLine("batch: end {0}", Module1.SccEndBatchBridge());
					break;
				case "close":
					Console.WriteLine("close: {0}", Module1.SccCloseProjectBridge(context));
					break;
				case "install":
					string dll = Arg();
					// The optional "default" is consumed only when it is exactly the next
					// argument; anything else stays for the command loop.
					bool setAsDefault = next < args.Length && args[next] == "default";
					if (setAsDefault)
						next++;
					Module1.SccInstallBridge(hWnd, Block(dll), setAsDefault);
					Console.WriteLine("install: done");
					break;
				case "uninstall":
					Module1.SccUninstallBridge(hWnd);
					Console.WriteLine("uninstall: done");
					break;
				case "frontend":
					Module1.SccFrontendBridge(hWnd);
					Console.WriteLine("frontend: done");
					break;
				case "log":
					Module1.LogSccMessage(Block(Arg()));
					Console.WriteLine("log: done, log file {0}", Log.LogFile);
					break;
				default:
					throw new ArgumentException("unknown command: " + command);
			}
		}

		static string Arg()
		{
			// A command has already been read at this point, so next is at least 1 and args[next -
			// 1] names the token that lacks its argument.
			if (next >= args.Length)
				throw new ArgumentException("missing argument after " + args[next - 1]);
			return args[next++];
		}

		static bool Quick()
		{
			if (next < args.Length && args[next] == "--quick")
			{
				next++;
				return true;
			}
			return false;
		}

		/// <summary>A new std::string: a zeroed 28-byte block, assigned the text unless null.</summary>
		static std.NativeBlock28* Block(string text)
		{
			// Zero-fills the block first. Without text it stays that way, ready to be filled in as
			// an out value. With text, NativeStringAssign copies a temporary ANSI copy of the
			// string, which is freed right after.
			std.NativeBlock28* block = (std.NativeBlock28*)Marshal.AllocHGlobal(28).ToPointer();
			for (int i = 0; i < 28; i++)
				((byte*)block)[i] = 0;
			if (text != null)
			{
				IntPtr ansi = Marshal.StringToHGlobalAnsi(text);
				Module1.NativeStringAssign(block, (sbyte*)ansi.ToPointer());
				Marshal.FreeHGlobal(ansi);
			}
			return block;
		}

		static string Text(std.NativeBlock28* block)
		{
			// Reads exactly NativeStringSize bytes from the block's data pointer. String's sbyte*
			// constructor decodes them with the system's default ANSI encoding.
			return new string(Module1.GetNativeStringData(block), 0, (int)Module1.NativeStringSize(block));
		}
	}
}
