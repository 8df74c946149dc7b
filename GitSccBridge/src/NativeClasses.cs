using System.Runtime.CompilerServices;

// The product's own native C++ classes, compiled into the native half of the provider DLL (not in
// this tree). Module1 uses them only as pointer targets of its native functions, so they are
// declared opaque here. The functions declared on them stay native and are never called.

[NativeCppClass]
internal struct CStr
{
}

[NativeCppClass]
internal struct CEnigma
{
}

[NativeCppClass]
internal struct CB64
{
}

[NativeCppClass]
internal struct CIAS2B
{
}

[NativeCppClass]
internal struct CCrc32
{
}

[NativeCppClass]
internal struct CProtFlagsCheck
{
}

[NativeCppClass]
internal struct CUnloadKey
{
}

[NativeCppClass]
internal struct CLoadKey
{
}

[NativeCppClass]
internal struct dd
{
}
