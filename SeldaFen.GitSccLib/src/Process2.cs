/*
 * Runs a program to completion through Win32 CreateProcess, with its stdin, stdout and stderr
 * redirected to anonymous pipes. Callers set FileName, Arguments, WorkingDirectory,
 * EnvironmentVariables and StandardInput, call Start, then read ExitCode and the output
 * properties. Start gives each pipe its own thread: one writes the input, and two collect stdout
 * and stderr until end of stream. This way neither output buffer fills and stalls the child while
 * the caller waits. Waiting can pump WinForms messages so a UI thread stays responsive. The text
 * properties decode the captured bytes with Encoding.Default on first read and cache the string.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using System.ComponentModel;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32.SafeHandles;
using Microsoft.Win32;

namespace SeldaFen.GitSccLib
{
    class Process2
    {
        /// <summary>
        /// Filled by CreateProcess. Start wraps the two handles in SafeWaitHandle so they can be
        /// closed.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct PROCESS_INFORMATION
        {
            public IntPtr hProcess;
            public IntPtr hThread;
            public uint dwProcessId;
            public uint dwThreadId;
        }

        /// <summary>
        /// Start passes only DETACHED_PROCESS and CREATE_UNICODE_ENVIRONMENT.
        /// </summary>
        [Flags]
        private enum CreationFlags : uint
        {
            DEBUG_PROCESS = 1,
            DEBUG_ONLY_THIS_PROCESS = 2,
            CREATE_SUSPENDED = 4,
            DETACHED_PROCESS = 8,
            CREATE_NEW_CONSOLE = 16,
            NORMAL_PRIORITY_CLASS = 32,
            IDLE_PRIORITY_CLASS = 64,
            HIGH_PRIORITY_CLASS = 128,
            REALTIME_PRIORITY_CLASS = 256,
            CREATE_NEW_PROCESS_GROUP = 512,
            CREATE_UNICODE_ENVIRONMENT = 1024,
            CREATE_SEPARATE_WOW_VDM = 2048,
            CREATE_SHARED_WOW_VDM = 4096,
            CREATE_FORCEDOS = 8192,
            BELOW_NORMAL_PRIORITY_CLASS = 16384,
            ABOVE_NORMAL_PRIORITY_CLASS = 32768,
            STACK_SIZE_PARAM_IS_A_RESERVATION = 65536,
            INHERIT_CALLER_PRIORITY = 131072,
            CREATE_PROTECTED_PROCESS = 262144,
            EXTENDED_STARTUPINFO_PRESENT = 524288,
            PROCESS_MODE_BACKGROUND_BEGIN = 1048576,
            PROCESS_MODE_BACKGROUND_END = 2097152,
            CREATE_BREAKAWAY_FROM_JOB = 16777216,
            CREATE_PRESERVE_CODE_AUTHZ_LEVEL = 33554432,
            CREATE_DEFAULT_ERROR_MODE = 67108864,
            CREATE_NO_WINDOW = 134217728,
            PROFILE_USER = 268435456,
            PROFILE_KERNEL = 536870912,
            PROFILE_SERVER = 1073741824,
            CREATE_IGNORE_SYSTEM_DEFAULT = 2147483648,
        }

        /// <summary>
        /// Given as the child's stdin when StandardInput is null.
        /// </summary>
        private static readonly IntPtr INVALID_HANDLE_VALUE = (IntPtr)(-1);

        [StructLayout(LayoutKind.Sequential)]
        public struct SECURITY_ATTRIBUTES
        {
            public uint nLength;
            public IntPtr lpSecurityDescriptor;
            /// <summary>
            /// Start sets this to true so pipe ends can be inherited; it then makes the parent's
            /// own ends not inheritable one by one.
            /// </summary>
            public bool bInheritHandle;
        }

        [StructLayout(LayoutKind.Sequential)]
        private struct STARTUPINFO
        {
            /// <summary>
            /// CreateProcess needs this set to the struct's size. Start fills only cb, dwFlags and
            /// the three std handles.
            /// </summary>
            public uint cb;
            public string lpReserved;
            public string lpDesktop;
            public string lpTitle;
            public uint dwX;
            public uint dwY;
            public uint dwXSize;
            public uint dwYSize;
            public uint dwXCountChars;
            public uint dwYCountChars;
            public uint dwFillAttribute;
            public StartupInfoFlags dwFlags;
            public short wShowWindow;
            public short cbReserved2;
            public IntPtr lpReserved2;
            public IntPtr hStdInput;
            public IntPtr hStdOutput;
            public IntPtr hStdError;
        }

        [Flags]
        private enum StartupInfoFlags : uint
        {
            STARTF_USESHOWWINDOW = 1,
            STARTF_USESIZE = 2,
            STARTF_USEPOSITION = 4,
            STARTF_USECOUNTCHARS = 8,
            STARTF_USEFILLATTRIBUTE = 16,
            STARTF_RUNFULLSCREEN = 32,
            STARTF_FORCEONFEEDBACK = 64,
            STARTF_FORCEOFFFEEDBACK = 128,
            STARTF_USESTDHANDLES = 256,
        }

        [Flags]
        private enum HandleFlags : uint
        {
            HANDLE_FLAG_INHERIT = 1,
            HANDLE_FLAG_PROTECT_FROM_CLOSE = 2,
        }

        private enum WaitResult : uint
        {
            /// <summary>
            /// A zero result means the process handle is signalled, that is, the process has
            /// exited.
            /// </summary>
            WAIT_OBJECT_0 = 0,
            WAIT_ABANDONED = 128,
            WAIT_TIMEOUT = 258,
            WAIT_FAILED = uint.MaxValue,
        }
        
        /// <summary>
        /// Reads one stream on its own thread until Read returns 0. Result joins that thread, so it
        /// blocks until end of stream. On a pipe, end of stream comes only once every write end is
        /// closed.
        /// </summary>
        private class AsyncReader
        {
            private byte[] result;
            private FileStream stream;
            private Thread thread;

            public byte[] Result
            {
                get
                {
                    thread.Join();
                    return result;
                }
            }

            public AsyncReader(FileStream fs)
            {
                stream = fs;
                thread = new Thread(ThreadProc);
                thread.Start();
            }

            private void ThreadProc()
            {
                // read the data
                using (MemoryStream ms = new MemoryStream())
                {
                    // The data is read in 4096-byte chunks into a growing MemoryStream, so output
                    // of any length is kept whole.
                    byte[] buffer = new byte[4096];
                    while (true)
                    {
                        int count = stream.Read(buffer, 0, buffer.Length);
                        if (count == 0)
                            break;
                        ms.Write(buffer, 0, count);
                    }
                    result = ms.ToArray();
                } 
            }
        }

        /// <summary>
        /// Starts a thread that writes the buffer and then closes the stream. Nothing waits for it;
        /// Start does not keep a reference to it.
        /// </summary>
        private class AsyncWriter
        {
            FileStream stream;
            byte[] data;
            
            public AsyncWriter(FileStream fs, byte[] b)
            {
                stream = fs;
                data = b;

                // start the thread
                Thread t = new Thread(ThreadProc);
                t.Start();
            }

            /// <summary>
            /// Closing the stream after writing gives the child EOF on stdin; without it, a child
            /// that reads to the end would hang. A child that exits without reading all its input
            /// breaks the pipe; the rest of the input is then dropped, and its exit code tells.
            /// </summary>
            private void ThreadProc()
            {
                try
                {
                    stream.Write(data, 0, data.Length);
                }
                catch (IOException)
                {
                }
                finally
                {
                    try { stream.Close(); } catch (IOException) { }
                }
            }
        }

        /// <summary>
        /// A null lpEnvironment makes the child inherit this process's environment. A char array is
        /// used so the embedded '\0' separators get through to the child.
        /// </summary>
        [DllImport("kernel32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
        static extern bool CreateProcess(
            [In] string lpApplicationName,
            [In, Out] string lpCommandLine,
            [In] IntPtr lpProcessAttributes,
            [In] IntPtr lpThreadAttributes,
            [In] bool bInheritHandles,
            [In] CreationFlags dwCreationFlags,
            [In, MarshalAs(UnmanagedType.LPArray)] char[] lpEnvironment,
            [In] string lpCurrentDirectory,
            [In] ref STARTUPINFO lpStartupInfo,
            out PROCESS_INFORMATION lpProcessInformation
            );

        [DllImport("kernel32.dll", SetLastError = true)]
        static extern bool GetExitCodeProcess(
            [In] SafeHandle hProcess,
            out uint lpExitCode
        );

        [DllImport("kernel32.dll", SetLastError = true)]
        static extern bool CreatePipe(
            out SafeFileHandle hReadPipe,
            out SafeFileHandle hWritePipe,
            [In] ref SECURITY_ATTRIBUTES lpPipeAttributes,
            [In] uint nSize
        );

        [DllImport("kernel32.dll", SetLastError = true)]
        static extern bool SetHandleInformation(
            [In] SafeHandle hObject,
            [In] HandleFlags dwMask,
            [In] HandleFlags dwFlags
        );

        /// <summary>
        /// Used as the timeout, this value makes WaitForSingleObject wait with no limit.
        /// </summary>
        private const uint INFINITE = uint.MaxValue;

        [DllImport("kernel32.dll", SetLastError = true)]
        static extern WaitResult WaitForSingleObject(
            [In] SafeWaitHandle hObject,
            [In] uint dwMilliseconds
        );

        string fileName = "";
        public string FileName
        {
            get { return fileName; }
            set { fileName = value; }
        }
        string arguments = "";
        public string Arguments
        {
            get { return arguments; }
            set { arguments = value; }
        }

        private string workingDirectory;
        public string WorkingDirectory
        {
            get { return workingDirectory; }
            set { workingDirectory = value; }
        }

        /// <summary>
        /// Win32 returns the code as unsigned and the getter casts it unchecked, so 0xFFFFFFFF
        /// reads as -1.
        /// </summary>
        private uint exitCode;
        public int ExitCode
        {
            get { return (int)exitCode; }
        }

        /// <summary>
        /// When true, Start polls every millisecond and calls Application.DoEvents between polls
        /// instead of blocking.
        /// </summary>
        private bool runMessageLoop;
        public bool RunMessageLoop
        {
            get { return runMessageLoop; }
            set { runMessageLoop = value; }
        }

        /// <summary>
        /// Stays null until the EnvironmentVariables getter is first used, and null makes
        /// GetEnvironmentBlock return null. Touching the getter copies this process's variables so
        /// they can be edited for the child.
        /// </summary>
        private SortedDictionary<string, string> environmentVariables;
        public IDictionary<string, string> EnvironmentVariables
        {
            get
            {
                if (environmentVariables == null)
                {
                    environmentVariables = new SortedDictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                    foreach (DictionaryEntry e in Environment.GetEnvironmentVariables())
                    {
                        environmentVariables.Add((string)e.Key, (string)e.Value);
                    }
                }
                return environmentVariables;
            }
        }

        /// <summary>
        /// Builds one "KEY=value\0" entry per variable, in case-insensitive key order, then one
        /// more '\0' to end the block. For example, {PATH=C:\x, HOME=h} becomes
        /// "HOME=h\0PATH=C:\x\0\0".
        /// </summary>
        private char[] GetEnvironmentBlock()
        {
            if (environmentVariables == null)
                return null;
            StringBuilder sb = new StringBuilder();
            foreach (KeyValuePair<string, string> kp in environmentVariables)
            {
                sb.Append(kp.Key);
                sb.Append('=');
                sb.Append(kp.Value);
                sb.Append('\0');
            }
            sb.Append('\0');
            return sb.ToString().ToCharArray();
        }

        private byte[] standardInput;
        public byte[] StandardInput
        {
            get { return standardInput; }
            set 
            { 
                standardInput = value; 
                // The cached text is cleared so StandardInputText decodes the new bytes.
                standardInputText = null;
            }
        }

        private string standardInputText;
        public string StandardInputText
        {
            get 
            {
                if (standardInputText == null)
                {
                    standardInputText = Encoding.Default.GetString(StandardInput);
                }
                return standardInputText;
            }
            set 
            {
                // This goes through the StandardInput setter, which also clears the cached text;
                // the next get decodes the bytes again.
                StandardInput = Encoding.Default.GetBytes(value);
            }
        }

        private byte[] standardOutput;
        public byte[] StandardOutput
        {
            get { return standardOutput; }
        }

        private string standardOutputText;
        public string StandardOutputText
        {
            get 
            {
                if (standardOutputText == null)
                {
                    // Start resets this cache after each run, so the text always matches the
                    // latest StandardOutput.
                    standardOutputText = Encoding.Default.GetString(StandardOutput);
                }
                return standardOutputText;
            }
        }

        private byte[] standardError;
        public byte[] StandardError
        {
            get { return standardError; }
        }

        private string standardErrorText;
        public string StandardErrorText
        {
            get 
            {
                if (standardErrorText == null)
                {
                    standardErrorText = Encoding.Default.GetString(StandardError);
                }
                return standardErrorText;
            }
        }

        public void Start()
        {
            // the command line to run

            string cmdLine = fileName.Replace("\"", "");
            // Quotes are stripped, then added back around the whole path only when it holds a
            // space or is empty. For example, C:\My Tools\git.exe with "status" gives "C:\My
            // Tools\git.exe" status.
            if (cmdLine.Contains(" ") || cmdLine == "")
                cmdLine = '"' + cmdLine + '"';
            // Arguments are added as they are, with no quoting. Empty arguments leave a trailing
            // space.
            cmdLine = cmdLine + ' ' + arguments;

            SECURITY_ATTRIBUTES sa = new SECURITY_ATTRIBUTES();
            sa.nLength = (uint)Marshal.SizeOf(sa);
            sa.bInheritHandle = true;

            // create standard input pipe
            SafeFileHandle stdInRead, stdInWrite;
            if (!CreatePipe(out stdInRead, out stdInWrite, ref sa, 0))
            {
                throw new Win32Exception(Marshal.GetLastWin32Error());
            }
            // The parent's write end of stdin must not be inherited. If the child held a copy, it
            // would never see end of input.
            if (!SetHandleInformation(stdInWrite, HandleFlags.HANDLE_FLAG_INHERIT, 0))
            {
                throw new Win32Exception(Marshal.GetLastWin32Error());
            }

            // create standard output pipe
            SafeFileHandle stdOutRead, stdOutWrite;
            if (!CreatePipe(out stdOutRead, out stdOutWrite, ref sa, 0))
            {
                throw new Win32Exception(Marshal.GetLastWin32Error());
            }
            // The parent's read end of stdout is kept out of the child for the same reason. The
            // same step follows for stderr.
            if (!SetHandleInformation(stdOutRead, HandleFlags.HANDLE_FLAG_INHERIT, 0))
            {
                throw new Win32Exception(Marshal.GetLastWin32Error());
            }

            // create standard error pipe
            SafeFileHandle stdErrRead, stdErrWrite;
            if (!CreatePipe(out stdErrRead, out stdErrWrite, ref sa, 0))
            {
                throw new Win32Exception(Marshal.GetLastWin32Error());
            }
            if (!SetHandleInformation(stdErrRead, HandleFlags.HANDLE_FLAG_INHERIT, 0))
            {
                throw new Win32Exception(Marshal.GetLastWin32Error());
            }

            STARTUPINFO si = new STARTUPINFO();
            si.cb = (uint)Marshal.SizeOf(si);
            si.dwFlags = StartupInfoFlags.STARTF_USESTDHANDLES;
            // Without input, stdin is given as INVALID_HANDLE_VALUE. The stdin pipe is still
            // created and its ends closed later.
            si.hStdInput = standardInput != null ? stdInRead.DangerousGetHandle() : INVALID_HANDLE_VALUE;
            si.hStdOutput = stdOutWrite.DangerousGetHandle();
            si.hStdError = stdErrWrite.DangerousGetHandle();

            PROCESS_INFORMATION pi = new PROCESS_INFORMATION();
            // bInheritHandles true passes the inheritable pipe ends. DETACHED_PROCESS gives the
            // child no console, and CREATE_UNICODE_ENVIRONMENT matches the UTF-16 block from
            // GetEnvironmentBlock.
            if (!CreateProcess(
                null,
                cmdLine,
                IntPtr.Zero,
                IntPtr.Zero,
                true,
                CreationFlags.DETACHED_PROCESS | CreationFlags.CREATE_UNICODE_ENVIRONMENT,
                GetEnvironmentBlock(),
                workingDirectory,
                ref si,
                out pi
                ))
            {
                // The error code is read before closing the pipes, because the closes could
                // overwrite the last Win32 error.
                int error = Marshal.GetLastWin32Error();
                // No child holds the pipes, so all six ends are closed here.
                foreach (SafeFileHandle pipe in new SafeFileHandle[] { stdInRead, stdInWrite, stdOutRead, stdOutWrite, stdErrRead, stdErrWrite })
                    pipe.Close();
                throw new Win32Exception(error);
            }

            SafeWaitHandle hProcess = new SafeWaitHandle(pi.hProcess, true);
            // The thread handle is wrapped only so it can be closed at the end.
            SafeWaitHandle hThread = new SafeWaitHandle(pi.hThread, true);

            // close child's end of pipes
            stdInRead.Close();
            stdOutWrite.Close(); // this actually sends the EOF to the reader
            // After these closes only the child holds the write ends of stdout and stderr. The
            // readers therefore reach end of stream when the child exits or closes them.
            stdErrWrite.Close();

            // start stuff

            using (FileStream fsStdOutRead = new FileStream(
                stdOutRead,
                FileAccess.Read
            ))
            using (FileStream fsStdErrRead = new FileStream(
                stdErrRead,
                FileAccess.Read
            ))
            {
                // write input
                if (standardInput != null)
                {
                    // The AsyncWriter thread owns this stream and closes it after writing; Start
                    // does not wait for it.
                    new AsyncWriter(new FileStream(stdInWrite, FileAccess.Write), standardInput);
                }
                else
                {
                    // With no input, the parent's write end is closed at once, leaving no stdin
                    // pipe end open.
                    stdInWrite.Close();
                }

                // read std output and std error
                AsyncReader soutReader = new AsyncReader(fsStdOutRead);
                // Both streams are read at the same time. Reading one only after the other could
                // leave the child blocked on a full pipe buffer while it is waited for.
                AsyncReader serrReader = new AsyncReader(fsStdErrRead);

                if (runMessageLoop)
                {
                    // The wait polls with a 1 ms timeout and returns to DoEvents until the process
                    // handle is signalled.
                    while (WaitForSingleObject(hProcess, 1) != WaitResult.WAIT_OBJECT_0)
                    {
                        Application.DoEvents();
                    }
                }
                else
                {
                    WaitForSingleObject(hProcess, INFINITE);
                }

                // Result blocks until each reader hits end of stream. The text caches are reset so
                // they decode this run's bytes.
                standardOutput = soutReader.Result;
                standardOutputText = null;
                standardError = serrReader.Result;
                standardErrorText = null;
            }


            // get exit code
            if (!GetExitCodeProcess(hProcess, out exitCode))
            {
                // This is read only after the wait, so it is the final exit code and not a
                // still-running status.
                throw new Win32Exception(Marshal.GetLastWin32Error());
            }
            hProcess.Close();
            hThread.Close();

        }

    }
}
