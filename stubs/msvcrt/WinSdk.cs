// Stand-in for the Windows SDK and MSVC C runtime types that Module1 names: outside code, declared
// as plain value types (opaque where Module1 only points at them).
using System.Runtime.CompilerServices;

/// <summary>The runtime's 4-byte slot holding a GCHandle.</summary>
[NativeCppClass]
internal struct NativeHandle
{
}

[NativeCppClass]
internal struct HWND__
{
}

[NativeCppClass]
internal struct HKEY__
{
}

[NativeCppClass]
internal struct _iobuf
{
}

[NativeCppClass]
internal struct tm
{
}

[NativeCppClass]
internal struct _EXCEPTION_POINTERS
{
}

[NativeCppClass]
internal struct _SECURITY_ATTRIBUTES
{
}

[NativeCppClass]
internal struct _SHELLEXECUTEINFOA
{
}

[NativeCppClass]
internal struct _OVERLAPPED
{
}

[NativeCppClass]
internal struct _s__ThrowInfo
{
}

internal enum __enative_startup_state
{
}
