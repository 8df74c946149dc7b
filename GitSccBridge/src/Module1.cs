/*
 * Connects a native source-control plug-in interface to the managed GitSCC library, and also holds
 * the start-up and shutdown plumbing that a mixed native and managed module needs. Each Scc*Bridge
 * method turns the opaque context pointer made by SccInitializeBridge back into a GCHandle to
 * recover the GitSCC object. It reads native strings by data pointer and length, calls the
 * library, and writes string results back through temporary ANSI buffers. The start-up methods
 * keep a stage message in a GCHandle-backed slot so a failure can be reported with that text,
 * count app domains, and run exit callbacks on unload or process exit. A lock object with a
 * reference count guards the managed state, and each at-exit table is a 128-byte block sized for
 * 32 entries and stored as an encoded pointer.
 */
using System;
using System.Diagnostics;
using System.Resources;

using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.ConstrainedExecution;
using System.Security;
using System.Security.Permissions;
using System.Threading;
using Microsoft.VisualC;
using System.Windows.Forms;

internal partial class Module1
{
	// Data

	[FixedAddressValueType]
	internal static int ExitInProgress;

	/// <summary>
	/// Progress state that ResetScanProgress sets back to 0. FixedAddressValueType keeps this
	/// static at one address for its whole lifetime, so native code can safely hold a pointer to
	/// it. That is the reason every field in this section carries the attribute.
	/// </summary>
	[FixedAddressValueType]
	internal static CrtImplementationDetails.Progress.State ScanProgress;

	/// <summary>
	/// Flag that ClearReadyFlag sets to false. No method shown here sets it to true.
	/// </summary>
	[FixedAddressValueType]
	internal static bool ReadyFlag;

	/// <summary>
	/// Progress state that ResetLoadProgress sets back to 0.
	/// </summary>
	[FixedAddressValueType]
	internal static CrtImplementationDetails.Progress.State LoadProgress;

	/// <summary>
	/// Gate for OnAppDomainUnload, which does nothing at all while this count is 0.
	/// ResetAppDomainHookCount sets it to 0.
	/// </summary>
	[FixedAddressValueType]
	internal static int AppDomainHookCount;

	/// <summary>
	/// Progress state that ResetSaveProgress sets back to 0.
	/// </summary>
	[FixedAddressValueType]
	internal static CrtImplementationDetails.Progress.State SaveProgress;

	/// <summary>
	/// Progress state that ResetIndexProgress sets back to 0.
	/// </summary>
	[FixedAddressValueType]
	internal static CrtImplementationDetails.Progress.State IndexProgress;

	/// <summary>
	/// Capacity, in entries, of the app-domain at-exit table. _initatexit_app_domain sets it to 32
	/// for a 128-byte block, which is one 4-byte slot per entry.
	/// </summary>
	[FixedAddressValueType]
	internal static uint __exit_list_size_app_domain;

	/// <summary>
	/// Start of the app-domain at-exit table, stored in the form returned by _encode_pointer. It
	/// has to go through _decode_pointer before it can be used as an address.
	/// </summary>
	[FixedAddressValueType]
	internal static unsafe delegate*<void>* __onexitbegin_app_domain;

	/// <summary>
	/// End of the filled part of the app-domain at-exit table. It starts equal to the begin
	/// pointer, and begin equal to end means the table holds no entries.
	/// </summary>
	[FixedAddressValueType]
	internal static unsafe delegate*<void>* __onexitend_app_domain;

	/// <summary>
	/// Raw GCHandle value that GetManagedStateObject turns back into a handle.
	/// SetManagedStateObject and EnsureManagedState both set it to null, and GetManagedStateObject
	/// returns null while it is null.
	/// </summary>
	[FixedAddressValueType]
	internal static unsafe void* ManagedStateHandle;

	/// <summary>
	/// Number of outstanding EnsureManagedState calls. When ReleaseManagedRef or
	/// ReleaseManagedRefAlt brings it down to exactly 0, the lock object is freed.
	/// </summary>
	[FixedAddressValueType]
	internal static int ManagedRefCount;

	// Native functions

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern unsafe static void* _getFiberPtrId();

	/// <summary>
	/// CRT routine that reports a runtime error for the given code and ends the process.
	/// </summary>
	[DllImport("< PseudoDll >", EntryPoint = "_amsg_exit", CallingConvention = CallingConvention.Cdecl, PreserveSig = true, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public extern static void _amsg_exit(int p0);

	/// <summary>
	/// Sets up the stack-protection cookie that MSVC-compiled native code checks on function
	/// return.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern static void __security_init_cookie();

	/// <summary>
	/// Blocks the calling thread for the given number of milliseconds.
	/// </summary>
	[DllImport("< PseudoDll >", EntryPoint = "Sleep", CallingConvention = CallingConvention.StdCall, PreserveSig = true, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public extern static void Sleep(uint p0);

	/// <summary>
	/// RunManagedInitialization calls this with the stage message read from the handle slot and the
	/// exception it caught. The text therefore names the start-up stage that failed.
	/// </summary>
	[DllImport("< PseudoDll >", EntryPoint = "??$_throw_exception_m@V?$exception@D@std@@@@YAXPBDABV?$exception@D@0@@Z", CallingConvention = CallingConvention.Cdecl, PreserveSig = true, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public extern static void ReportFatalError(string p0, System.Exception p1);

	[DllImport("< PseudoDll >", EntryPoint = "?_Debug_return_address_m@std@@YAXPBD@Z", CallingConvention = CallingConvention.Cdecl, PreserveSig = true, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public extern static void ReportFatalMessage(string p0);

	[DllImport("< PseudoDll >", EntryPoint = "?_Debug_return_address_m@std@@YAXXZ", CallingConvention = CallingConvention.Cdecl, PreserveSig = true, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public extern static void ExitProcessCleanup();

	/// <summary>
	/// ReleaseAppDomainAndReport passes the original start-up exception first and the cleanup
	/// exception second, so the first failure is kept alongside the one raised while releasing.
	/// </summary>
	[DllImport("< PseudoDll >", EntryPoint = "??$_throw_exception_m@V?$length_error@D@std@@@@YAXABV?$length_error@D@0@ABV?$exception@D@0@@Z", CallingConvention = CallingConvention.Cdecl, PreserveSig = true, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public extern static void ChainExceptions(System.Exception p0, System.Exception p1);

	/// <summary>
	/// RegisterUnloadEvents passes OnAppDomainUnload here as an EventHandler.
	/// </summary>
	[DllImport("< PseudoDll >", EntryPoint = "?_set_new_handler@std@@YAXP6AXXZ@Z", CallingConvention = CallingConvention.Cdecl, PreserveSig = true, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public extern static void RegisterUnloadHandler(System.EventHandler p0);

	/// <summary>
	/// CRT exit processing that runs termination handlers without ending the process. Only
	/// OnProcessExit calls it, and only while InitializedNativeFromCCTOR is set.
	/// </summary>
	[DllImport("< PseudoDll >", EntryPoint = "_cexit", CallingConvention = CallingConvention.Cdecl, PreserveSig = true, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public extern static void _cexit();

	[DllImport("< PseudoDll >", EntryPoint = "??0facet@locale@std@@IAE@I@Z", CallingConvention = CallingConvention.ThisCall, PreserveSig = true, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public extern unsafe static std.locale.facet* GetFacetBase(std.locale.facet* p0);

	[DllImport("< PseudoDll >", EntryPoint = "??4?$_Ptr_base@Uex_inst_data@b@@@std@@QAEAAV01@$$QAV01@@Z", CallingConvention = CallingConvention.ThisCall, PreserveSig = true, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public extern unsafe static std.NativeBlock28* AssignNativeString(std.NativeBlock28* p0, std.NativeBlock28* p1);

	/// <summary>
	/// DeleteNativeString calls this first to release the string's contents, before it optionally
	/// frees the block itself.
	/// </summary>
	[DllImport("< PseudoDll >", EntryPoint = "?_Tidy@?$_Ptr_base@Uex_inst_data@b@@@std@@IAEXXZ", CallingConvention = CallingConvention.ThisCall, PreserveSig = true, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public extern unsafe static void DestroyNativeString(std.NativeBlock28* p0);

	/// <summary>
	/// Returns the character pointer that every native-to-managed string conversion in this file
	/// reads, paired with NativeStringSize for the length.
	/// </summary>
	[DllImport("< PseudoDll >", EntryPoint = "?get@?$_Ptr_base@Uex_inst_data@b@@@std@@QBE$$QAUex_inst_data@b@@XZ", CallingConvention = CallingConvention.ThisCall, PreserveSig = true, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public extern unsafe static sbyte* GetNativeStringData(std.NativeBlock28* p0);

	/// <summary>
	/// Allocates the given number of bytes. RegisterFacet asks for 8, which is room for two 32-bit
	/// words: the next-node pointer and the facet pointer.
	/// </summary>
	[DllImport("< PseudoDll >", EntryPoint = "??2@YAPAXI@Z", CallingConvention = CallingConvention.Cdecl, PreserveSig = true, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public extern unsafe static void* AllocateNative(uint p0);

	/// <summary>
	/// Releases a block. This declaration and FreeNativeBlock share one entry point. DestroyFacNode
	/// and DeleteNativeString call it only when bit 0 of their flags is set.
	/// </summary>
	[DllImport("< PseudoDll >", EntryPoint = "??3@YAXPAX@Z", CallingConvention = CallingConvention.Cdecl, PreserveSig = true, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public extern unsafe static void delete(void* p0);

	[DllImport("< PseudoDll >", EntryPoint = "??3@YAXPAX@Z", CallingConvention = CallingConvention.Cdecl, PreserveSig = true, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public extern unsafe static void FreeNativeBlock(void* p0);

	/// <summary>
	/// _Fac_tidy_m takes slot 0 through this before walking the facet list and releases it through
	/// UnlockFacetSlot, so the two calls must stay paired.
	/// </summary>
	[DllImport("< PseudoDll >", EntryPoint = "?_onexit_apply@@YAXW4_tag_onexit_major_apply@@H@Z", CallingConvention = CallingConvention.Cdecl, PreserveSig = true, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public extern static void LockFacetSlot(int p0);

	[DllImport("< PseudoDll >", EntryPoint = "?_onexit_cleanup@@YAXW4_tag_onexit_major_apply@@H@Z", CallingConvention = CallingConvention.Cdecl, PreserveSig = true, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public extern static void UnlockFacetSlot(int p0);

	[DllImport("< PseudoDll >", EntryPoint = "??0bad_exception@std@@QAE@ABV01@@Z", CallingConvention = CallingConvention.ThisCall, PreserveSig = true, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public extern unsafe static std.exception* AssignExceptionBase(std.exception* p0, std.exception* p1);

	[DllImport("< PseudoDll >", EntryPoint = "??1exception@std@@UAE@XZ", CallingConvention = CallingConvention.ThisCall, PreserveSig = true, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public extern unsafe static void DestroyExceptionBase(std.exception* p0);

	[DllImport("< PseudoDll >", EntryPoint = "?_abort_m@@YAXXZ", CallingConvention = CallingConvention.Cdecl, PreserveSig = true, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public extern static void abort();

	[DllImport("< PseudoDll >", EntryPoint = "?terminate@@YAXXZ", CallingConvention = CallingConvention.Cdecl, PreserveSig = true, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public extern static void terminate();

	/// <summary>
	/// CRT pointer encoding. The at-exit initializers store only the encoded form of their table
	/// address, never the raw one.
	/// </summary>
	[DllImport("< PseudoDll >", EntryPoint = "_encode_pointer", CallingConvention = CallingConvention.Cdecl, PreserveSig = true, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public extern unsafe static void* _encode_pointer(void* p0);

	/// <summary>
	/// Reverses _encode_pointer. Any code that walks an at-exit table must decode the stored begin
	/// and end pointers first.
	/// </summary>
	[DllImport("< PseudoDll >", EntryPoint = "_decode_pointer", CallingConvention = CallingConvention.Cdecl, PreserveSig = true, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public extern unsafe static void* _decode_pointer(void* p0);

	/// <summary>
	/// Returns the encoded form of a null pointer, which is the value to compare against for an
	/// empty encoded slot.
	/// </summary>
	[DllImport("< PseudoDll >", EntryPoint = "_encoded_null", CallingConvention = CallingConvention.Cdecl, PreserveSig = true, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public extern unsafe static void* _encoded_null();

	[DllImport("< PseudoDll >", EntryPoint = "__FrameUnwindFilter", CallingConvention = CallingConvention.Cdecl, PreserveSig = true, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public extern unsafe static int __FrameUnwindFilter(_EXCEPTION_POINTERS* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern static void ResetNativeState();

	[DllImport("< PseudoDll >", EntryPoint = "??4?$basic_string@DU?$char_traits@D@std@@V?$allocator@D@2@@std@@QAEAAV01@PBD@Z", CallingConvention = CallingConvention.ThisCall, PreserveSig = true, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public extern unsafe static std.NativeBlock28* AssignFromCString(std.NativeBlock28* p0, sbyte* p1);

	[DllImport("< PseudoDll >", EntryPoint = "?insert@?$basic_string@DU?$char_traits@D@std@@V?$allocator@D@2@@std@@QAEIIID@Z", CallingConvention = CallingConvention.ThisCall, PreserveSig = true, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public extern unsafe static uint FindNativeChar(std.NativeBlock28* p0, sbyte p1, uint p2);

	[DllImport("< PseudoDll >", EntryPoint = "?replace@?$basic_string@DU?$char_traits@D@std@@V?$allocator@D@2@@std@@QAEIIIID@Z", CallingConvention = CallingConvention.ThisCall, PreserveSig = true, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public extern unsafe static uint FindNativeCharReverse(std.NativeBlock28* p0, sbyte p1, uint p2);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern unsafe static void DestroyStringBuffer(dd* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern unsafe static std.de* InsertFacetNode(std.da* p0, std.de* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern unsafe static std.df* InsertFacetTable(std.da* p0, std.df* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern unsafe static std.de* EraseFacetNode(std.da* p0, std.de* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern unsafe static std.df* EraseFacetTable(std.da* p0, std.df* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern unsafe static uint FacetTableSize(std.da* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern unsafe static void SetFacetName(std.da* p0, std.NativeBlock28* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern unsafe static void ClearFacetTable(std.da* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern unsafe static std.NativeBlock28* GetFacetName(std.df* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern unsafe static std.df* CopyFacetRange(std.df* p0, std.df* p1, int p2);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public extern unsafe static bool FacetRangesEqual(std.df* p0, std.df* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern unsafe static std.dg* InsertStringNode(std.db* p0, std.dg* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern unsafe static std.dg* EraseStringNode(std.db* p0, std.dg* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern unsafe static uint StringNodeCount(std.db* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern unsafe static int* GetStringNodeData(std.db* p0, uint p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern unsafe static int* GetStringNodeValue(std.dg* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern unsafe static std.dg* CopyStringNodeRange(std.dg* p0, std.dg* p1, int p2);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public extern unsafe static bool StringIteratorEqual(std.dh* p0, std.dh* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern unsafe static std.di* InsertWideNode(std.dc* p0, std.di* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern unsafe static std.di* EraseWideNode(std.dc* p0, std.di* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern unsafe static uint WideNodeCount(std.dc* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern unsafe static std.dj* InsertWideRange(std.dc* p0, std.dj* p1, uint p2);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern unsafe static std.dj* SetWideIteratorFlag(std.dj* p0, [MarshalAs(UnmanagedType.U1)] bool p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public extern unsafe static bool IsWideIteratorValid(std.dj* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern unsafe static std.dj* AssignWideIterator(std.di* p0, std.dj* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern unsafe static std.di* CopyWideRange(std.di* p0, std.di* p1, int p2);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public extern unsafe static bool WideIteratorEqual(std.dk* p0, std.dk* p1);

	[DllImport("< PseudoDll >", EntryPoint = "?substr@?$basic_string@DU?$char_traits@D@std@@V?$allocator@D@2@@std@@QBE?AV12@II@Z", CallingConvention = CallingConvention.ThisCall, PreserveSig = true, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public extern unsafe static std.NativeBlock28* AssignNativeRange(std.NativeBlock28* p0, std.NativeBlock28* p1, uint p2, uint p3);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern unsafe static std.NativeBlock24* CompareNativeIterators(std.NativeBlock24* p0, std.NativeBlock24* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern unsafe static void DestroyLocaleData(std.dy* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern unsafe static std.NativeRef2* AssignLocaleNode(std.NativeRef2* p0, std.NativeRef2* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern unsafe static void DestroyLocaleNode(std.dz* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern unsafe static std.NativeRef3* AssignCodecState(std.NativeRef3* p0, std.NativeRef3* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern unsafe static std.NativeRef4* AssignTraitsState(std.NativeRef4* p0, std.NativeRef4* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern unsafe static void DestroyIteratorBase(std.eq* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern unsafe static std.NativeRef5* AssignFacetState(std.NativeRef5* p0, std.NativeRef5* p1);

	[DllImport("< PseudoDll >", EntryPoint = "??4?$basic_string@DU?$char_traits@D@std@@V?$allocator@D@2@@std@@QAEAAV01@ABV01@@Z", CallingConvention = CallingConvention.ThisCall, PreserveSig = true, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public extern unsafe static std.NativeBlock28* CopyNativeString(std.NativeBlock28* p0, std.NativeBlock28* p1);

	[DllImport("< PseudoDll >", EntryPoint = "?append@?$basic_string@DU?$char_traits@D@std@@V?$allocator@D@2@@std@@QAEAAV12@ABV12@II@Z", CallingConvention = CallingConvention.ThisCall, PreserveSig = true, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public extern unsafe static void SwapNativeString(std.NativeBlock28* p0, std.NativeBlock28* p1);

	/// <summary>
	/// Win32 registry call. Like every Reg* declaration here, it returns 0 on success and a Win32
	/// error code otherwise, and it does not rely on GetLastError.
	/// </summary>
	[DllImport("< PseudoDll >", EntryPoint = "RegDeleteValueA", CallingConvention = CallingConvention.StdCall, PreserveSig = true, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public extern unsafe static int RegDeleteValueA(HKEY__* p0, sbyte* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public extern unsafe static bool Base64Decode(CB64* p0, std.NativeBlock24* p1, std.NativeBlock28* p2);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern unsafe static CStr* CStringCopy(CStr* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern unsafe static int CStringAppendAnsi(CStr* p0, sbyte* p1, int p2);

	[DllImport("< PseudoDll >", EntryPoint = "??4?$basic_string@DU?$char_traits@D@std@@V?$allocator@D@2@@std@@QAEAAV01@D@Z", CallingConvention = CallingConvention.ThisCall, PreserveSig = true, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public extern unsafe static std.NativeBlock28* AssignFromChar(std.NativeBlock28* p0, sbyte p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern unsafe static void DestroyCString(CStr* p0);

	/// <summary>
	/// Converts a 64-bit time value to UTC broken-down time. The result points into a CRT buffer
	/// that the next call overwrites, and it is null for a time value the CRT cannot represent.
	/// </summary>
	[DllImport("< PseudoDll >", EntryPoint = "_gmtime64", CallingConvention = CallingConvention.Cdecl, PreserveSig = true, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public extern unsafe static tm* _gmtime64(long* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public extern unsafe static bool EnigmaIsStarted(CEnigma* p0, std.NativeBlock24* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public extern unsafe static bool EnigmaSetEnabled(CEnigma* p0, [MarshalAs(UnmanagedType.U1)] bool p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public extern unsafe static bool EnigmaIsEnabled(CEnigma* p0, std.NativeBlock24* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public extern unsafe static bool EnigmaCheckKey(CEnigma* p0, std.NativeBlock24* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public extern unsafe static bool Base64DecodeTo(CB64* p0, std.NativeBlock28* p1, std.NativeBlock24* p2);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern unsafe static void* EnigmaAllocate(CEnigma* p0, uint p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern unsafe static void DestroyEnigmaKey(std.NativeBlock24* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern unsafe static std.NativeRef6* AssignEnigmaState(std.NativeRef6* p0, std.NativeRef6* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern unsafe static void DestroyEnigmaState(std.fd* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public extern unsafe static bool IasLookup(CIAS2B* p0, std.NativeBlock28* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern unsafe static void* Base64Allocate(CB64* p0, uint p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern unsafe static std.NativeRef7* AssignBufferState(std.NativeRef7* p0, std.NativeRef7* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern unsafe static void DestroyBufferState(std.fn* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern unsafe static std.NativeRef8* AssignNodeState(std.NativeRef8* p0, std.NativeRef8* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern unsafe static void DestroyNodeState(std.gf* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern unsafe static void DestroyBase64(CB64* p0);

	/// <summary>
	/// Byte-wise C-string comparison that returns a negative, zero or positive result. Zero means
	/// the two strings are equal.
	/// </summary>
	[DllImport("-Kdiff3/sccapi/sccapi.cs>", EntryPoint = "strcmp", CallingConvention = CallingConvention.Cdecl, PreserveSig = true, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public extern unsafe static int CompareCString(sbyte* p0, sbyte* p1);

	/// <summary>
	/// Bounded copy. The second argument is the destination capacity, terminator included, and the
	/// call returns 0 on success.
	/// </summary>
	[DllImport("< PseudoDll >", EntryPoint = "strcpy_s", CallingConvention = CallingConvention.Cdecl, PreserveSig = true, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public extern unsafe static int strcpy_s(sbyte* p0, uint p1, sbyte* p2);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern unsafe static void* ProtFlagsCheckAllocate(CProtFlagsCheck* p0, uint p1);

	/// <summary>
	/// Opens or creates a key. The new handle arrives through the eighth argument and must later be
	/// closed with RegCloseKey. The ninth argument receives whether the key was created or opened.
	/// </summary>
	[DllImport("< PseudoDll >", EntryPoint = "RegCreateKeyExW", CallingConvention = CallingConvention.StdCall, PreserveSig = true, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public extern unsafe static int RegCreateKeyExW(HKEY__* p0, char* p1, uint p2, char* p3, uint p4, uint p5, _SECURITY_ATTRIBUTES* p6, HKEY__** p7, uint* p8);

	/// <summary>
	/// Reads a value. The last argument is in/out: on entry it holds the buffer size in bytes, and
	/// on return the number of bytes written or needed.
	/// </summary>
	[DllImport("< PseudoDll >", EntryPoint = "RegQueryValueExW", CallingConvention = CallingConvention.StdCall, PreserveSig = true, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public extern unsafe static int RegQueryValueExW(HKEY__* p0, char* p1, uint* p2, uint* p3, byte* p4, uint* p5);

	/// <summary>
	/// Returns seconds since the Unix epoch, and also stores that value through the pointer when
	/// the pointer is not null.
	/// </summary>
	[DllImport("< PseudoDll >", EntryPoint = "_time64", CallingConvention = CallingConvention.Cdecl, PreserveSig = true, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public extern unsafe static long _time64(long* p0);

	[DllImport("< PseudoDll >", EntryPoint = "RegDeleteValueW", CallingConvention = CallingConvention.StdCall, PreserveSig = true, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public extern unsafe static int RegDeleteValueW(HKEY__* p0, char* p1);

	/// <summary>
	/// ANSI form of RegCreateKeyExW, with the same handle and disposition outputs.
	/// </summary>
	[DllImport("< PseudoDll >", EntryPoint = "RegCreateKeyExA", CallingConvention = CallingConvention.StdCall, PreserveSig = true, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public extern unsafe static int RegCreateKeyExA(HKEY__* p0, sbyte* p1, uint p2, sbyte* p3, uint p4, uint p5, _SECURITY_ATTRIBUTES* p6, HKEY__** p7, uint* p8);

	[DllImport("< PseudoDll >", EntryPoint = "?assign@?$basic_string@DU?$char_traits@D@std@@V?$allocator@D@2@@std@@QAEAAV12@II@Z", CallingConvention = CallingConvention.ThisCall, PreserveSig = true, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public extern unsafe static std.NativeBlock28* NativeStringFill(std.NativeBlock28* p0, uint p1, sbyte p2);

	[DllImport("< PseudoDll >", EntryPoint = "?assign@?$basic_string@DU?$char_traits@D@std@@V?$allocator@D@2@@std@@QAEAAV12@I@Z", CallingConvention = CallingConvention.ThisCall, PreserveSig = true, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public extern unsafe static void NativeStringReserve(std.NativeBlock28* p0, uint p1);

	[DllImport("< PseudoDll >", EntryPoint = "?get_allocator@?$basic_string@DU?$char_traits@D@std@@V?$allocator@D@2@@std@@QBEPADI@Z", CallingConvention = CallingConvention.ThisCall, PreserveSig = true, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public extern unsafe static sbyte* NativeStringData(std.NativeBlock28* p0, uint p1);

	/// <summary>
	/// Writes a value. The last argument is the data length in bytes, which for string data must
	/// count the terminator.
	/// </summary>
	[DllImport("< PseudoDll >", EntryPoint = "RegSetValueExA", CallingConvention = CallingConvention.StdCall, PreserveSig = true, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public extern unsafe static int RegSetValueExA(HKEY__* p0, sbyte* p1, uint p2, uint p3, byte* p4, uint p5);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern unsafe static void DestroyStringBase(std.gr* p0);

	[DllImport("< PseudoDll >", EntryPoint = "??0exception@std@@QAE@ABV01@@Z", CallingConvention = CallingConvention.ThisCall, PreserveSig = true, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public extern unsafe static std.exception* ExceptionCopy(std.exception* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern unsafe static void DestroyLengthError(std.length_error* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern unsafe static void* AllocateLengthError(std.length_error* p0, uint p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern unsafe static std._Iterator_base_aux* ResetIteratorBase(std._Iterator_base_aux* p0);

	/// <summary>
	/// CRT handler for an invalid argument that reports no further detail.
	/// </summary>
	[DllImport("< PseudoDll >", EntryPoint = "_invalid_parameter_noinfo", CallingConvention = CallingConvention.Cdecl, PreserveSig = true, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public extern static void _invalid_parameter_noinfo();

	/// <summary>
	/// Returns the current position of a CRT stream, or -1 on failure.
	/// </summary>
	[DllImport("< PseudoDll >", EntryPoint = "ftell", CallingConvention = CallingConvention.Cdecl, PreserveSig = true, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public extern unsafe static int ftell(_iobuf* p0);

	/// <summary>
	/// Opens a file by ANSI path. On failure it returns INVALID_HANDLE_VALUE, not null. A
	/// successful handle must be closed with CloseHandle.
	/// </summary>
	[DllImport("< PseudoDll >", EntryPoint = "CreateFileA", CallingConvention = CallingConvention.StdCall, PreserveSig = true, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public extern unsafe static void* CreateFileA(sbyte* p0, uint p1, uint p2, _SECURITY_ATTRIBUTES* p3, uint p4, uint p5, void* p6);

	/// <summary>
	/// Returns the low 32 bits of the file size and writes the high 32 bits through the second
	/// argument when that argument is not null.
	/// </summary>
	[DllImport("< PseudoDll >", EntryPoint = "GetFileSize", CallingConvention = CallingConvention.StdCall, PreserveSig = true, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public extern unsafe static uint GetFileSize(void* p0, uint* p1);

	/// <summary>
	/// Moves the file pointer. The last argument selects whether the distance counts from the
	/// start, the current position or the end.
	/// </summary>
	[DllImport("< PseudoDll >", EntryPoint = "SetFilePointer", CallingConvention = CallingConvention.StdCall, PreserveSig = true, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public extern unsafe static uint SetFilePointer(void* p0, int p1, int* p2, uint p3);

	/// <summary>
	/// Returns nonzero on success. The fourth argument receives the number of bytes actually read,
	/// which can be less than requested at end of file.
	/// </summary>
	[DllImport("< PseudoDll >", EntryPoint = "ReadFile", CallingConvention = CallingConvention.StdCall, PreserveSig = true, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public extern unsafe static int ReadFile(void* p0, void* p1, uint p2, uint* p3, _OVERLAPPED* p4);

	[DllImport("< PseudoDll >", EntryPoint = "CloseHandle", CallingConvention = CallingConvention.StdCall, PreserveSig = true, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public extern unsafe static int CloseHandle(void* p0);

	/// <summary>
	/// Opens a CRT stream. It returns null on failure, and a successful stream must be closed with
	/// fclose.
	/// </summary>
	[DllImport("< PseudoDll >", EntryPoint = "fopen", CallingConvention = CallingConvention.Cdecl, PreserveSig = true, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public extern unsafe static _iobuf* fopen(sbyte* p0, sbyte* p1);

	/// <summary>
	/// Binds to fseek. The third argument is the origin, and the call returns 0 on success.
	/// </summary>
	[DllImport("< PseudoDll >", EntryPoint = "fseek", CallingConvention = CallingConvention.Cdecl, PreserveSig = true, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public extern unsafe static int SeekStream(_iobuf* p0, int p1, int p2);

	/// <summary>
	/// Returns the number of whole items read, which is below the requested count at end of file or
	/// on error.
	/// </summary>
	[DllImport("< PseudoDll >", EntryPoint = "fread", CallingConvention = CallingConvention.Cdecl, PreserveSig = true, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public extern unsafe static uint fread(void* p0, uint p1, uint p2, _iobuf* p3);

	[DllImport("< PseudoDll >", EntryPoint = "fclose", CallingConvention = CallingConvention.Cdecl, PreserveSig = true, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public extern unsafe static int fclose(_iobuf* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern unsafe static void* Crc32Allocate(CCrc32* p0, uint p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern static int random(int p0);

	/// <summary>
	/// Converts wide characters to multibyte, writing at most the given number of bytes. It returns
	/// the number of bytes written, or an all-ones value if a character cannot be converted.
	/// </summary>
	[DllImport("-Kdiff3/sccapi/sccapi.cs>", EntryPoint = "wcstombs", CallingConvention = CallingConvention.Cdecl, PreserveSig = true, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public extern unsafe static uint wcstombs(sbyte* p0, char* p1, uint p2);

	[DllImport("< PseudoDll >", EntryPoint = "?c_str@?$basic_string@DU?$char_traits@D@std@@V?$allocator@D@2@@std@@QBEPBDXZ", CallingConvention = CallingConvention.Cdecl, PreserveSig = true, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public extern unsafe static int UnregisteredDlg(HWND__* p0, sbyte* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern unsafe static void* UnloadKeyAllocate(CUnloadKey* p0, uint p1);

	[DllImport("< PseudoDll >", EntryPoint = "?insert@?$basic_string@DU?$char_traits@D@std@@V?$allocator@D@2@@std@@QAEAAV12@IPBD@Z", CallingConvention = CallingConvention.ThisCall, PreserveSig = true, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public extern unsafe static std.NativeBlock28* AssignFromCStringAlt(std.NativeBlock28* p0, sbyte* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern unsafe static void* LoadKeyAllocate(CLoadKey* p0, uint p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern static void init_random();

	[DllImport("-Kdiff3/sccapi/sccapi.cs>", EntryPoint = "sprintf", CallingConvention = CallingConvention.Cdecl, PreserveSig = true, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public extern unsafe static std.NativeBlock28* NativeStringFormat(std.NativeBlock28* p0, std.NativeBlock28* p1, sbyte* p2);

	/// <summary>
	/// Opens an existing key with the requested access. The handle arrives through the last
	/// argument and must be closed with RegCloseKey.
	/// </summary>
	[DllImport("< PseudoDll >", EntryPoint = "RegOpenKeyExA", CallingConvention = CallingConvention.StdCall, PreserveSig = true, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public extern unsafe static int RegOpenKeyExA(HKEY__* p0, sbyte* p1, uint p2, uint p3, HKEY__** p4);

	/// <summary>
	/// ANSI form of RegQueryValueExW, with the same in/out size argument.
	/// </summary>
	[DllImport("< PseudoDll >", EntryPoint = "RegQueryValueExA", CallingConvention = CallingConvention.StdCall, PreserveSig = true, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public extern unsafe static int RegQueryValueExA(HKEY__* p0, sbyte* p1, uint* p2, uint* p3, byte* p4, uint* p5);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern unsafe static void* AllocateRaw(uint p0);

	/// <summary>
	/// Unbounded copy, so the destination must already be large enough for the source and its
	/// terminator.
	/// </summary>
	[DllImport("< PseudoDll >", EntryPoint = "strcpy", CallingConvention = CallingConvention.Cdecl, PreserveSig = true, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public extern unsafe static sbyte* strcpy(sbyte* p0, sbyte* p1);

	/// <summary>
	/// Closes a key handle from RegOpenKeyExA or RegCreateKeyEx*.
	/// </summary>
	[DllImport("< PseudoDll >", EntryPoint = "RegCloseKey", CallingConvention = CallingConvention.StdCall, PreserveSig = true, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public extern unsafe static int RegCloseKey(HKEY__* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public extern unsafe static bool IasValidate(CIAS2B* p0, std.NativeBlock28* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern unsafe static void* IasAllocate(CIAS2B* p0, uint p1);

	/// <summary>
	/// Reads a process's exit code. While the process is still running, it reports the STILL_ACTIVE
	/// code instead.
	/// </summary>
	[DllImport("< PseudoDll >", EntryPoint = "GetExitCodeProcess", CallingConvention = CallingConvention.StdCall, PreserveSig = true, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public extern unsafe static int GetExitCodeProcess(void* p0, uint* p1);

	/// <summary>
	/// Waits on a handle for up to the given number of milliseconds and returns a code that says
	/// whether the object was signalled or the wait timed out.
	/// </summary>
	[DllImport("< PseudoDll >", EntryPoint = "WaitForSingleObject", CallingConvention = CallingConvention.StdCall, PreserveSig = true, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public extern unsafe static uint WaitForSingleObject(void* p0, uint p1);

	/// <summary>
	/// Frees local memory, such as a buffer that FormatMessage allocated for its caller. It returns
	/// null on success.
	/// </summary>
	[DllImport("< PseudoDll >", EntryPoint = "LocalFree", CallingConvention = CallingConvention.StdCall, PreserveSig = true, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public extern unsafe static void* LocalFree(void* p0);

	[DllImport("< PseudoDll >", EntryPoint = "MessageBoxA", CallingConvention = CallingConvention.StdCall, PreserveSig = true, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public extern unsafe static int MessageBoxA(HWND__* p0, sbyte* p1, sbyte* p2, uint p3);

	/// <summary>
	/// Returns the calling thread's last Win32 error, so it must be read right after the call that
	/// failed.
	/// </summary>
	[DllImport("< PseudoDll >", EntryPoint = "GetLastError", CallingConvention = CallingConvention.StdCall, PreserveSig = true, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public extern static uint GetLastError();

	/// <summary>
	/// Formats a system or supplied message. When the allocate-buffer flag is used, the buffer
	/// comes back through the pointer argument and must be freed with LocalFree.
	/// </summary>
	[DllImport("< PseudoDll >", EntryPoint = "FormatMessageW", CallingConvention = CallingConvention.StdCall, PreserveSig = true, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public extern unsafe static uint FormatMessageW(uint p0, void* p1, uint p2, uint p3, char* p4, uint p5, sbyte** p6);

	/// <summary>
	/// Launches a file or program. When the structure asks for it, a process handle is returned
	/// inside it, and that handle can be waited on and passed to GetExitCodeProcess.
	/// </summary>
	[DllImport("< PseudoDll >", EntryPoint = "ShellExecuteExA", CallingConvention = CallingConvention.StdCall, PreserveSig = true, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public extern unsafe static int ShellExecuteExA(_SHELLEXECUTEINFOA* p0);

	/// <summary>
	/// Binds to _ltoa. It writes the number as text into the buffer using the radix in the last
	/// argument and returns the buffer.
	/// </summary>
	[DllImport("< PseudoDll >", EntryPoint = "_ltoa", CallingConvention = CallingConvention.Cdecl, PreserveSig = true, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public extern unsafe static sbyte* IntToCString(int p0, sbyte* p1, int p2);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern unsafe static CStr* CStringAssignAnsi(CStr* p0, sbyte* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern unsafe static CStr* CStringAssignFromNative(CStr* p0, std.NativeBlock28* p1);

	[DllImport("< PseudoDll >", EntryPoint = "?max_size@?$basic_string@DU?$char_traits@D@std@@V?$allocator@D@2@@std@@QBEIXZ", CallingConvention = CallingConvention.ThisCall, PreserveSig = true, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public extern unsafe static uint NativeStringMaxSize(std.NativeBlock28* p0);

	/// <summary>
	/// Overlap-safe copy. The second argument is the destination size and the fourth is the byte
	/// count. It fails rather than copying past the destination.
	/// </summary>
	[DllImport("< PseudoDll >", EntryPoint = "memmove_s", CallingConvention = CallingConvention.Cdecl, PreserveSig = true, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public extern unsafe static int memmove_s(void* p0, uint p1, void* p2, uint p3);

	[DllImport("< PseudoDll >", EntryPoint = "?_Eos@?$basic_string@DU?$char_traits@D@std@@V?$allocator@D@2@@std@@IAEAAV12@I@Z", CallingConvention = CallingConvention.ThisCall, PreserveSig = true, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public extern unsafe static std.NativeBlock28* NativeStringSubstring(std.NativeBlock28* p0, uint p1, uint p2);

	[DllImport("< PseudoDll >", EntryPoint = "?size@?$basic_string_buffer@G$0BA@@SLL@@QBEIXZ", CallingConvention = CallingConvention.ThisCall, PreserveSig = true, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public extern unsafe static uint StringSizeOf(std.NativeRef* p0);

	[DllImport("< PseudoDll >", EntryPoint = "??0exception@std@@QAE@ABQBD@Z", CallingConvention = CallingConvention.ThisCall, PreserveSig = true, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public extern unsafe static std.exception* ExceptionFromMessage(std.exception* p0, sbyte** p1);

	[DllImport("< PseudoDll >", EntryPoint = "?what@exception@std@@UBEPBDXZ", CallingConvention = CallingConvention.ThisCall, PreserveSig = true, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public extern unsafe static sbyte* ExceptionWhat(std.exception* p0);

	[DllImport("< PseudoDll >", EntryPoint = "?substr@?$basic_string_buffer@G$0BA@@SLL@@QBEPBGII@Z", CallingConvention = CallingConvention.ThisCall, PreserveSig = true, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public extern unsafe static sbyte* StringDataAt(std.NativeRef* p0, uint p1);

	/// <summary>
	/// The __Cxx* routines below are the C++ runtime's exception support: registering and
	/// unregistering a thrown object, detecting rethrow, and filtering by type.
	/// </summary>
	[DllImport("< PseudoDll >", EntryPoint = "__CxxUnregisterExceptionObject", CallingConvention = CallingConvention.Cdecl, PreserveSig = true, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public extern unsafe static void __CxxUnregisterExceptionObject(void* p0, int p1);

	[DllImport("< PseudoDll >", EntryPoint = "__CxxQueryExceptionSize", CallingConvention = CallingConvention.Cdecl, PreserveSig = true, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public extern static int __CxxQueryExceptionSize();

	[DllImport("< PseudoDll >", EntryPoint = "__CxxDetectRethrow", CallingConvention = CallingConvention.Cdecl, PreserveSig = true, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public extern unsafe static int __CxxDetectRethrow(void* p0);

	[DllImport("< PseudoDll >", EntryPoint = "__CxxRegisterExceptionObject", CallingConvention = CallingConvention.Cdecl, PreserveSig = true, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public extern unsafe static int __CxxRegisterExceptionObject(void* p0, void* p1);

	[DllImport("< PseudoDll >", EntryPoint = "__CxxExceptionFilter", CallingConvention = CallingConvention.Cdecl, PreserveSig = true, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public extern unsafe static int __CxxExceptionFilter(void* p0, void* p1, int p2, void* p3);

	/// <summary>
	/// Throws a native C++ exception described by the throw-information block.
	/// </summary>
	[DllImport("< PseudoDll >", EntryPoint = "_CxxThrowException", CallingConvention = CallingConvention.StdCall, PreserveSig = true, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public extern unsafe static void _CxxThrowException(void* p0, _s__ThrowInfo* p1);

	/// <summary>
	/// Counts bytes up to, but not including, the terminating null.
	/// </summary>
	[DllImport("< PseudoDll >", EntryPoint = "strlen", CallingConvention = CallingConvention.Cdecl, PreserveSig = true, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public extern unsafe static uint strlen(sbyte* p0);

	/// <summary>
	/// Bridges pass it the temporary ANSI buffer from Marshal.StringToHGlobalAnsi and free that
	/// buffer as soon as this call returns.
	/// </summary>
	[DllImport("< PseudoDll >", EntryPoint = "?assign@?$basic_string@DU?$char_traits@D@std@@V?$allocator@D@2@@std@@QAEAAV12@PBD@Z", CallingConvention = CallingConvention.ThisCall, PreserveSig = true, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public extern unsafe static std.NativeBlock28* NativeStringAssign(std.NativeBlock28* p0, sbyte* p1);

	[DllImport("< PseudoDll >", EntryPoint = "?_Next@_Mutex_base@std@@QAEPAU_Mtx_Data@2@XZ", CallingConvention = CallingConvention.ThisCall, PreserveSig = true, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public extern unsafe static std.NativeRef* StringIteratorNext(std.NativeRef* p0);

	[DllImport("< PseudoDll >", EntryPoint = "?_Resize@?$basic_string_buffer@G$0BA@@SLL@@QAEX_NI@Z", CallingConvention = CallingConvention.ThisCall, PreserveSig = true, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public extern unsafe static void AssignStringData(std.NativeRef* p0, sbyte* p1, uint p2);

	[DllImport("< PseudoDll >", EntryPoint = "?c_str@?$basic_string@DU?$char_traits@D@std@@V?$allocator@D@2@@std@@QBEPBDXZ", CallingConvention = CallingConvention.ThisCall, PreserveSig = true, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public extern unsafe static std.NativeBlock28* AssignNativeCopy(std.NativeBlock28* p0);

	/// <summary>
	/// Fills the given number of bytes with the low byte of the second argument.
	/// </summary>
	[DllImport("< PseudoDll >", EntryPoint = "memset", CallingConvention = CallingConvention.Cdecl, PreserveSig = true, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public extern unsafe static void* memset(void* p0, int p1, uint p2);

	/// <summary>
	/// Gives the character count that every conversion to a .NET string in this file uses. Embedded
	/// null characters inside that length therefore carry through into the managed string.
	/// </summary>
	[DllImport("< PseudoDll >", EntryPoint = "?length@?$basic_string@DU?$char_traits@D@std@@V?$allocator@D@2@@std@@QBEIXZ", CallingConvention = CallingConvention.ThisCall, PreserveSig = true, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public extern unsafe static uint NativeStringSize(std.NativeBlock28* p0);

	[DllImport("< PseudoDll >", EntryPoint = "??0HEXX@@QAA@ABV0@@Z", CallingConvention = CallingConvention.ThisCall, PreserveSig = true, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	public extern unsafe static std.NativeRef9* AssignHxState(std.NativeRef9* p0, std.NativeRef9* p1);

	// Methods
	#region Methods

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsDllMainReasonSet()
	{
		// uint.MaxValue acts as the "no reason recorded" value for both reason fields.
		return Module1.__native_dllmain_reason != uint.MaxValue;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsProcessAttach()
	{
		// 1 is the Win32 process-attach reason code.
		return Module1.__native_dllmain_reason == 1u;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsProcessDetach()
	{
		// 0 is the Win32 process-detach reason code.
		return Module1.__native_dllmain_reason == 0u;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsVcclritReasonSet()
	{
		return Module1.__native_vcclrit_reason != uint.MaxValue;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsNativeStateUnset()
	{
		// Returns true in three cases: no DllMain reason is recorded, a vcclrit reason is
		// recorded, or the DllMain reason is neither attach nor detach. For example, a DllMain
		// reason of 2 with no vcclrit reason gets through both checks and gives true at the last
		// line.
		if (Module1.__native_dllmain_reason == uint.MaxValue) 
		{
			return true;
		}
		if (Module1.__native_vcclrit_reason != uint.MaxValue) 
		{
			return true;
		}
		return Module1.__native_dllmain_reason != 1u && Module1.__native_dllmain_reason != 0u;
	}

	internal unsafe static int KeepCookieAlive(void* cookie)
	{
		// Ignores its cookie argument and returns 0 on every call.
		GC.KeepAlive(int.MaxValue);
		return 0;
	}

	/// <summary>
	/// True while either of two start-up paths (per-process, native) has not run yet.
	/// The second path also requires the start-up state to be 0.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool NeedsInitialization()
	{
		// Worked case: with per-process start-up done, native start-up not done and a start-up
		// state of 1, the first term is false and so is the second, giving false.
		return (HasPerProcess() && !Module1.InitializedPerProcess)
			|| (HasNative() && !Module1.InitializedNative && (int)Module1.__native_startup_state == 0);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsStartupComplete()
	{
		// Reports only the vtable flag, whatever the state of the per-process and native flags.
		return Module1.InitializedVtables;
	}

	internal static void ResetAppDomainHookCount()
	{
		// Zero here makes OnAppDomainUnload return without doing anything.
		Module1.AppDomainHookCount = 0;
	}

	internal static void ResetExitInProgress()
	{
		// Reopens the one-time gate that OnAppDomainUnload closes with Interlocked.Exchange.
		Module1.ExitInProgress = 0;
	}

	internal static void ClearReadyFlag()
	{
		Module1.ReadyFlag = false;
	}

	internal static void ResetSaveProgress()
	{
		Module1.SaveProgress = (CrtImplementationDetails.Progress.State)0;
	}

	internal static void ResetLoadProgress()
	{
		Module1.LoadProgress = (CrtImplementationDetails.Progress.State)0;
	}

	internal static void ResetIndexProgress()
	{
		Module1.IndexProgress = (CrtImplementationDetails.Progress.State)0;
	}

	internal static void ResetScanProgress()
	{
		Module1.ScanProgress = (CrtImplementationDetails.Progress.State)0;
	}

	internal unsafe static void FailAppDomainInit(CrtImplementationDetails.LanguageSupport* support)
	{
		// The stage message is stored in the support block's handle before the call, so a later
		// GetNativeHandleMessage on that block reports this stage if the default-domain set-up
		// throws.
		Module1.SetNativeHandleMessage((NativeHandle*)support, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
		Module1.InitializeDefaultDomain();
	}

	[DebuggerStepThrough]
	internal unsafe static void RegisterUnloadEvents(CrtImplementationDetails.LanguageSupport* support)
	{
		// Sets the stage text first, so a failure while registering the unload handler is reported
		// as a registration failure.
		Module1.SetNativeHandleMessage((NativeHandle*)support, "The C++ module failed to load during registration for the unload events.\n");
		Module1.RegisterUnloadHandler(new EventHandler(Module1.OnAppDomainUnload));
	}

	internal static void RunAppExitCallback()
	{
		Module1._app_exit_callback();
	}

	/// <summary>
	/// Process-exit path. The native CRT exit (_cexit) runs only if InitializedNativeFromCCTOR is
	/// set, and the flag is then cleared along with the start-up state. A second call therefore
	/// skips the CRT exit.
	/// </summary>
	internal unsafe static int OnProcessExit(void* cookie)
	{
		// Process-exit callbacks run before any flag is cleared, so they still see the module as
		// initialized.
		Module1._exit_callback();
		Module1.InitializedPerProcess = false;
		if (Module1.InitializedNativeFromCCTOR) 
		{
			Module1._cexit();
			Module1.__native_startup_state = (__enative_startup_state)0;
			Module1.InitializedNativeFromCCTOR = false;
		}
		// The native flag is cleared whether or not the CRT exit ran above.
		Module1.InitializedNative = false;
		return 0;
	}

	[PrePrepareMethod, ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	internal static void OnAppDomainUnload(object source, EventArgs arguments)
	{
		// The hook count acts as an on/off switch: with no hooks recorded the unload is ignored.
		if (Module1.AppDomainHookCount != 0) 
		{
			// Exchange returns the previous value, so only the first caller to switch the gate
			// from 0 to 1 runs the cleanup. Later unload events find 1 and do nothing until
			// ResetExitInProgress reopens the gate.
			if (Interlocked.Exchange(ref Module1.ExitInProgress, 1) == 0) 
			{
				// The decrement result is captured before the exit callback runs. For example, a
				// count of 1 drops to 0, so the flag is true and the default domain is torn down
				// after the callback.
				bool flag = Interlocked.Decrement(ref Module1.AppDomainCount) == 0;
				Module1._app_exit_callback();
				if (flag) 
				{
					Module1.UninitializeDefaultDomain();
				}
			}
		}
	}

	[DebuggerStepThrough]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	internal unsafe static void ReleaseAppDomainAndReport(CrtImplementationDetails.LanguageSupport* support, Exception innerException)
	{
		try 
		{
			// Undoes the increment made in RunManagedInitialization. The domain that brings the
			// count to 0 also uninitializes the default domain.
			bool flag = Interlocked.Decrement(ref Module1.AppDomainCount) == 0;
			Module1.RunAppExitCallback();
			if (flag) 
			{
				Module1.UninitializeDefaultDomain();
			}
		}
		catch (Exception ex) 
		{
			// A failure during cleanup is chained onto the original exception instead of replacing
			// it, so the first cause is not lost.
			Module1.ChainExceptions(innerException, ex);
		}
	}

	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success), DebuggerStepThrough]
	internal unsafe static void RunManagedInitialization(CrtImplementationDetails.LanguageSupport* support)
	{
		// Records whether the app-domain count was incremented, so the catch block knows whether
		// that increment has to be undone.
		bool flag = false;
		RuntimeHelpers.PrepareConstrainedRegions();
		try 
		{
			// Initial stage text. Later steps may overwrite it, and the catch reports whatever
			// text the slot holds at that moment.
			Module1.SetNativeHandleMessage((NativeHandle*)support, "The C++ module failed to load.\n");
			RuntimeHelpers.PrepareConstrainedRegions();
			// Empty try with the work in finally is the constrained-region pattern. The increment
			// and setting the flag cannot be split by a thread abort, so the flag never disagrees
			// with the count.
			try 
			{
			}
			finally
			{
				Interlocked.Increment(ref Module1.AppDomainCount);
				flag = true;
			}
			// Any exception from here on finds the flag already set, so the count is released
			// before the error is reported.
			Module1.InitializeLanguageSupport(support);
		}
		catch (Exception ex)
		{
			if (flag) 
			{
				Module1.ReleaseAppDomainAndReport(support, ex);
			}
			// Reads the message slot after any release, so the report names the last stage that
			// set a message.
			Module1.ReportFatalError(Module1.GetNativeHandleMessage((NativeHandle*)support), ex);
		}
	}

	internal unsafe static CrtImplementationDetails.LanguageSupport* WrapNativeHandleAlloc(CrtImplementationDetails.LanguageSupport* support)
	{
		// Treats the start of the support block as a native handle slot and fills it. This must
		// happen before SetNativeHandleMessage or GetNativeHandleMessage are used on the same
		// block.
		Module1.AllocNativeHandle((NativeHandle*)support);
		return support;
	}

	internal unsafe static void DisposeNativeHandle(CrtImplementationDetails.LanguageSupport* support)
	{
		Module1.ReleaseNativeHandle((NativeHandle*)support);
	}

	[DebuggerStepThrough]
	internal unsafe static NativeHandle* AllocNativeHandle(NativeHandle* handle)
	{
		// Allocates a normal handle with no target yet. The handle value is written into the
		// block's first 4 bytes, where the release, set and get methods read it back.
		IntPtr intPtr = (IntPtr)GCHandle.Alloc(null);
		*(int*)handle = (int)intPtr.ToPointer();
		return handle;
	}

	[DebuggerStepThrough]
	internal unsafe static void ReleaseNativeHandle(NativeHandle* handle)
	{
		// Rebuilds the handle from the first 4 bytes of the block and frees it. Writing 0
		// afterwards marks the slot as holding no handle.
		IntPtr intPtr = new IntPtr(*(int*)handle);
		GCHandle gcHandle = (GCHandle)intPtr;
		gcHandle.Free();
		*(int*)handle = 0;
	}

	[DebuggerStepThrough]
	internal unsafe static NativeHandle* SetNativeHandleMessage(NativeHandle* handle, string message)
	{
		IntPtr intPtr = new IntPtr(*(int*)handle);
		GCHandle gcHandle = (GCHandle)intPtr;
		// Replaces the target of the existing handle and allocates nothing new, so repeated stage
		// messages all reuse one handle.
		gcHandle.Target = message;
		return handle;
	}

	internal unsafe static string GetNativeHandleMessage(NativeHandle* handle)
	{
		IntPtr intPtr = new IntPtr(*(int*)handle);
		GCHandle gcHandle = (GCHandle)intPtr;
		// Returns the last stored message, or null if only AllocNativeHandle has run.
		return (string)gcHandle.Target;
	}

	[SpecialName]
	internal unsafe static std._Container_base_aux* CopyContainerBase(std._Container_base_aux* self, std._Container_base_aux* other)
	{
		// Assignment for this base type copies nothing and just returns the destination.
		return self;
	}

	internal unsafe static sbyte* GetLogicErrorWhat(std.logic_error* error)
	{
		// The error's message string starts three 32-bit words, or 12 bytes, into the object, and
		// the character pointer is read from there.
		return Module1.GetNativeStringData((std.NativeBlock28*)((uint*)error + 3));
	}

	internal unsafe static sbyte* GetRuntimeErrorWhat(std.runtime_error* error)
	{
		// Same 12-byte offset as GetLogicErrorWhat, so the two error types share this layout.
		return Module1.GetNativeStringData((std.NativeBlock28*)((uint*)error + 3));
	}

	internal unsafe static void _AtModuleExit_m(delegate*<void> pf)
	{
		// A nonzero result means the exit routine could not be registered, and the process aborts
		// rather than running without its cleanup.
		if (Module1._atexit_m_appdomain(pf) != 0) 
		{
			Module1.abort();
		}
	}

	/// <summary>
	/// Fills an 8-byte node: word 0 takes the next-node pointer and word 1 the facet pointer. This
	/// matches the layout RegisterFacet builds and _Fac_tidy_m walks.
	/// </summary>
	internal unsafe static std._Fac_node* InitFacNode(std._Fac_node* node, std._Fac_node* _Nextarg, std.locale.facet* _Facptrarg)
	{
		*(int*)node = (int)_Nextarg;
		*(int*)((uint*)node + 1) = (int)_Facptrarg;
		return node;
	}

	internal unsafe static void _Fac_tidy_m()
	{
		// Tells the finally block whether slot 0 was actually taken, so it only unlocks what it
		// locked.
		bool flag = false;
		RuntimeHelpers.PrepareConstrainedRegions();
		try 
		{
			// The lock is taken inside the finally of an empty try, so taking it and setting the
			// flag cannot be split by an abort.
			RuntimeHelpers.PrepareConstrainedRegions();
			try 
			{
			}
			finally
			{
				Module1.LockFacetSlot(0);
				flag = true;
			}
			// Pops nodes from the head until the list is empty. An empty list skips the loop
			// entirely.
			while (Module1._Fac_head != null) 
			{
				std._Fac_node* node = Module1._Fac_head;
				// The head moves to the next node, read from word 0, before the current node is
				// destroyed, because destroying it with flag 1 frees its memory.
				Module1._Fac_head = (std._Fac_node*)(*(int*)Module1._Fac_head);
				Module1.DestroyFacNode(node, 1u);
			}
		}
		finally
		{
			if (flag)
			{
				Module1.UnlockFacetSlot(0);
			}
		}
	}

	internal unsafe static void* DestroyFacNode(std._Fac_node* node, uint _Flags)
	{
		// Always runs the node destructor, but frees the memory only when bit 0 of the flags is
		// set. Flag 1, as used by _Fac_tidy_m, both destroys and frees.
		Module1.FacNodeDestructor(node);
		if ((_Flags & 1u) != 0u) 
		{
			Module1.delete(node);
		}
		// The pointer is returned even after it has been freed, so callers must not dereference it
		// when they passed bit 0.
		return node;
	}

	internal unsafe static void RegisterFacet(std.locale.facet* _Facptrarg)
	{
		// Schedules _Fac_tidy_m whenever the list is empty at registration time, so the first
		// facet added after the list was emptied schedules the tidy again.
		if (Module1._Fac_head == null) 
		{
			Module1._AtModuleExit_m(&Module1._Fac_tidy_m);
		}
		// Eight bytes hold the two 32-bit words of a node: the next pointer and the facet pointer.
		std._Fac_node* node = (std._Fac_node*)Module1.AllocateNative(8u);
		bool flag = false;
		std._Fac_node* head;
		try
		{
			// If allocation fails and returns null, head becomes null and the existing list is
			// dropped from _Fac_head.
			if (node != null) 
			{
				*(int*)node = (int)Module1._Fac_head;
				*(int*)((uint*)node + 1) = (int)_Facptrarg;
				head = node;
			}
			else
			{
				head = null;
			}
			// Set only after the node is fully built. If anything throws earlier, the finally
			// block frees the allocation.
			flag = true;
		}
		finally
		{
			if (!flag) 
			{
				Module1.delete(node);
			}
		}
		// The head is replaced only after the try has finished, so a failure partway through
		// leaves the list unchanged.
		Module1._Fac_head = head;
	}

	[SpecialName]
	internal unsafe static std.NativeRef* CopyStringBase(std.NativeRef* self, std.NativeRef* other)
	{
		// Assignment for this base type copies nothing and just returns the destination.
		return self;
	}

	[DebuggerStepThrough]
	internal unsafe static ValueType GetManagedStateObject()
	{
		// Returns the handle boxed as a ValueType, or null when no raw handle is stored.
		if (Module1.ManagedStateHandle != null) 
		{
			IntPtr intPtr = new IntPtr(Module1.ManagedStateHandle);
			return (ValueType)GCHandle.FromIntPtr(intPtr);
		}
		return null;
	}

	[DebuggerStepThrough]
	internal unsafe static void SetManagedStateObject(object value)
	{
		// Clears the raw handle before storing the new lock object, so GetManagedStateObject
		// returns null afterwards.
		Module1.ManagedStateHandle = null;
		Module1.SetManagedStateLock(value);
	}

	[DebuggerStepThrough]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool HasManagedState()
	{
		// Checks only the lock object, not ManagedStateHandle.
		return Module1.GetManagedStateLock() != null;
	}

	[DebuggerStepThrough]
	internal unsafe static void EnsureManagedState()
	{
		// The first call creates a fresh lock object and starts the count at 0. The increment
		// below then makes it 1, and each later call adds one more: the second call gives 2, and
		// so on.
		if (!Module1.HasManagedState()) 
		{
			object val = new object();
			Module1.ManagedStateHandle = null;
			Module1.SetManagedStateLock(val);
			Module1.ManagedRefCount = 0;
		}
		Module1.ManagedRefCount++;
	}

	[DebuggerStepThrough]
	internal static void ReleaseManagedRef()
	{
		// Only the transition to exactly 0 frees the lock. A call made when the count is already 0
		// leaves it at -1 and frees nothing.
		Module1.ManagedRefCount--;
		if (Module1.ManagedRefCount == 0) 
		{
			Module1.FreeManagedStateLock();
		}
	}

	[DebuggerStepThrough]
	internal static void LockManagedState()
	{
		// Monitor.Enter throws ArgumentNullException if no lock object exists, so
		// EnsureManagedState must have run first.
		Monitor.Enter(Module1.GetManagedStateLock());
	}

	[DebuggerStepThrough]
	internal static void UnlockManagedState()
	{
		// Must run on the thread that called LockManagedState. Monitor.Exit throws
		// SynchronizationLockException for a thread that does not hold the lock.
		Monitor.Exit(Module1.GetManagedStateLock());
	}

	[return: MarshalAs(UnmanagedType.U1)]
	[DebuggerStepThrough]
	internal static bool TryLockManagedState()
	{
		// Returns whether the lock was taken. Callers should call TryUnlockManagedState only when
		// this returned true, so enter and exit stay balanced.
		bool result = false;
		if (Module1.HasManagedState()) 
		{
			Monitor.Enter(Module1.GetManagedStateLock());
			result = true;
		}
		return result;
	}

	[DebuggerStepThrough]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool TryUnlockManagedState()
	{
		// Exits only when a lock object exists, and reports whether it did.
		bool result = false;
		if (Module1.HasManagedState()) 
		{
			Monitor.Exit(Module1.GetManagedStateLock());
			result = true;
		}
		return result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	[DebuggerStepThrough]
	internal static bool EnsureAndCheckManagedState()
	{
		// Adds a reference on every call, even when the check below returns false, so each call
		// needs a matching release.
		Module1.EnsureManagedState();
		return Module1.HasManagedState();
	}

	[DebuggerStepThrough]
	internal static void ReleaseManagedRefAlt()
	{
		// Same count-and-free logic as ReleaseManagedRef.
		Module1.ManagedRefCount--;
		if (Module1.ManagedRefCount == 0) 
		{
			Module1.FreeManagedStateLock();
		}
	}

	[DebuggerStepThrough]
	internal unsafe static int _initatexit_m()
	{
		// Returns 1 after setting up the table and 0 when the managed state check fails. In the
		// failure case the table fields are left untouched.
		int result = 0;
		if (Module1.EnsureAndCheckManagedState()) 
		{
			// 128 bytes give 32 slots of 4 bytes each, matching the size set below. AllocHGlobal
			// throws OutOfMemoryException if the block cannot be allocated.
			IntPtr intPtr = Marshal.AllocHGlobal(128);
			Module1.__onexitbegin_m = (delegate*<void>*)Module1._encode_pointer(intPtr.ToPointer());
			// Begin equal to end marks the table as empty.
			Module1.__onexitend_m = Module1.__onexitbegin_m;
			Module1.__exit_list_size = 32u;
			result = 1;
		}
		return result;
	}

	[DebuggerStepThrough]
	internal unsafe static int _initatexit_app_domain()
	{
		// Unlike _initatexit_m, this returns 1 even when the managed state check fails and no
		// table is allocated.
		if (Module1.EnsureAndCheckManagedState()) 
		{
			IntPtr intPtr = Marshal.AllocHGlobal(128);
			Module1.__onexitbegin_app_domain = (delegate*<void>*)Module1._encode_pointer(intPtr.ToPointer());
			Module1.__onexitend_app_domain = Module1.__onexitbegin_app_domain;
			Module1.__exit_list_size_app_domain = 32u;
		}
		return 1;
	}

	[DebuggerStepThrough]
	internal static ModuleHandle GetThisModuleHandle()
	{
		// The module that holds this type is the one whose metadata tokens ResolveMethodPointer
		// resolves.
		return typeof(CrtImplementationDetails.ThisModule).Module.ModuleHandle;
	}

	[DebuggerStepThrough]
	internal unsafe static delegate*<void*> ResolveMethodPointer(delegate*<void*> methodToken)
	{
		// The pointer argument actually carries a metadata method token, which is reinterpreted as
		// an int and resolved in this module. The result is the entry address of the resolved
		// method.
		ModuleHandle moduleHandle = Module1.GetThisModuleHandle();
		RuntimeMethodHandle runtimeMethodHandle = moduleHandle.ResolveMethodHandle((int)methodToken);
		IntPtr functionPointer = runtimeMethodHandle.GetFunctionPointer();
		return (delegate*<void*>)functionPointer.ToPointer();
	}

	internal unsafe static void LogSccMessage(std.NativeBlock28* sMsg)
	{
		// Reads exactly NativeStringSize characters from the data pointer. The sbyte constructor
		// decodes them using the system's default ANSI code page.
		SeldaFen.GitSccLib.Log.Debug(new string(Module1.GetNativeStringData(sMsg), 0, (int)Module1.NativeStringSize(sMsg)));
	}

	/// <summary>
	/// Opens a session. The managed GitSCC object is held by a GCHandle, and the handle's
	/// address becomes the opaque context that the native caller passes back on every later call.
	/// That handle stays allocated until SccUninitializeBridge frees it. Each SccInitializeBridge
	/// therefore needs exactly one matching uninitialize call, or the GitSCC object is never
	/// collected.
	/// </summary>
	internal unsafe static int SccInitializeBridge(void** pContext, HWND__* hWnd, std.NativeBlock28* sCallerName, std.NativeBlock28* sSccName, int* nSccCaps, std.NativeBlock28* sAuxPathLabel, int* nCheckoutCommentLen, int* nCommentLen)
	{
		string auxPathLabel = null;
		string sccName = null;
		SeldaFen.GitSccLib.SccCaps sccCaps;
		int checkoutCommentLen;
		int commentLen;
		// Each call creates a new GitSCC with a new helper, so two sessions never share library
		// state.
		SeldaFen.GitSccLib.GitSCC gitSCC = new SeldaFen.GitSccLib.GitSCC(CApiHelper.Create());
		GCHandle gcHandle = GCHandle.Alloc(gitSCC);
		// The context is written out before SccInitialize runs, so the caller holds a live handle
		// even when the returned code reports failure.
		IntPtr contextHandle = (IntPtr)gcHandle;
		*pContext = contextHandle.ToPointer();
		SeldaFen.GitSccLib.SccRtn sccRtn = gitSCC.SccInitialize(new CWindowWrapper(hWnd), new string(Module1.GetNativeStringData(sCallerName), 0, (int)Module1.NativeStringSize(sCallerName)), out sccName, out sccCaps, out auxPathLabel, out checkoutCommentLen, out commentLen);
		// Each output string follows the same round trip: convert to a temporary ANSI buffer,
		// assign it into the native string, then free the buffer. The free must stay after the
		// assign.
		IntPtr ansiSccName = Marshal.StringToHGlobalAnsi(sccName);
		Module1.NativeStringAssign(sSccName, (sbyte*)ansiSccName.ToPointer());
		Marshal.FreeHGlobal(ansiSccName);
		IntPtr ansiAuxPathLabel = Marshal.StringToHGlobalAnsi(auxPathLabel);
		Module1.NativeStringAssign(sAuxPathLabel, (sbyte*)ansiAuxPathLabel.ToPointer());
		Marshal.FreeHGlobal(ansiAuxPathLabel);
		*nSccCaps = (int)sccCaps;
		*nCheckoutCommentLen = checkoutCommentLen;
		*nCommentLen = commentLen;
		// The library's return code reaches the native caller unchanged, as its integer value.
		return (int)sccRtn;
	}

	internal unsafe static int SccUninitializeBridge(void* pContext)
	{
		// There is no null check here. GCHandle.FromIntPtr throws InvalidOperationException for a
		// zero handle.
		IntPtr intPtr = new IntPtr(pContext);
		GCHandle gcHandle = GCHandle.FromIntPtr(intPtr);
		SeldaFen.GitSccLib.GitSCC gitSCC = (SeldaFen.GitSccLib.GitSCC)gcHandle.Target;
		SeldaFen.GitSccLib.SccRtn result = gitSCC.SccUninitialize();
		// The handle is freed only after SccUninitialize returns, so the object stays reachable
		// during that call. After this line, the context value must not be passed to any bridge
		// again.
		gcHandle.Free();
		return (int)result;
	}

	internal unsafe static int SccCloseProjectBridge(void* pContext)
	{
		SeldaFen.GitSccLib.GitSCC gitSCC;
		// With a null context, gitSCC stays null and the call below throws NullReferenceException
		// back to the caller. The other context-taking bridges follow the same pattern.
		if (pContext != null) 
		{
			IntPtr intPtr = new IntPtr(pContext);
			GCHandle gcHandle = GCHandle.FromIntPtr(intPtr);
			gitSCC = (SeldaFen.GitSccLib.GitSCC)gcHandle.Target;
		}
		else
		{
			gitSCC = null;
		}
		return (int)gitSCC.SccCloseProject();
	}

	internal static int SccBeginBatchBridge()
	{
		// Batch calls are static on GitSCC and need no context.
		return (int)SeldaFen.GitSccLib.GitSCC.SccBeginBatch();
	}

	internal static int SccEndBatchBridge()
	{
		return (int)SeldaFen.GitSccLib.GitSCC.SccEndBatch();
	}

	internal unsafe static int SccRenameBridge(void* pContext, HWND__* hWnd, std.NativeBlock28* sFileName, std.NativeBlock28* sNewName)
	{
		SeldaFen.GitSccLib.GitSCC gitSCC;
		if (pContext != null) 
		{
			IntPtr intPtr = new IntPtr(pContext);
			GCHandle gcHandle = GCHandle.FromIntPtr(intPtr);
			gitSCC = (SeldaFen.GitSccLib.GitSCC)gcHandle.Target;
		}
		else
		{
			gitSCC = null;
		}
		// Both names are converted by pointer and length before the call, and the window is
		// wrapped afresh on each call.
		return (int)gitSCC.SccRename(new CWindowWrapper(hWnd), new string(Module1.GetNativeStringData(sFileName), 0, (int)Module1.NativeStringSize(sFileName)), new string(Module1.GetNativeStringData(sNewName), 0, (int)Module1.NativeStringSize(sNewName)));
	}

	internal unsafe static int SccDiffBridge(void* pContext, HWND__* hWnd, std.NativeBlock28* sFileName, int dwFlags, void* pvOptions)
	{
		object target;
		// The options pointer is read as a GCHandle, the same form SccGetCommandOptionsBridge
		// hands out. This method reads the handle's target but does not free it.
		if (pvOptions != null) 
		{
			IntPtr intPtr = new IntPtr(pvOptions);
			GCHandle gcHandle = GCHandle.FromIntPtr(intPtr);
			target = gcHandle.Target;
		}
		else
		{
			target = null;
		}
		SeldaFen.GitSccLib.GitSCC gitSCC;
		if (pContext != null) 
		{
			IntPtr intPtr2 = new IntPtr(pContext);
			GCHandle gcHandle2 = GCHandle.FromIntPtr(intPtr2);
			gitSCC = (SeldaFen.GitSccLib.GitSCC)gcHandle2.Target;
		}
		else
		{
			gitSCC = null;
		}
		// dwFlags is cast straight to DiffOptions, so every bit the native caller sets reaches the
		// library unchanged.
		return (int)gitSCC.SccDiff(new CWindowWrapper(hWnd), new string(Module1.GetNativeStringData(sFileName), 0, (int)Module1.NativeStringSize(sFileName)), (SeldaFen.GitSccLib.DiffOptions)dwFlags, target);
	}

	internal unsafe static int SccDirDiffBridge(void* pContext, HWND__* hWnd, std.NativeBlock28* sDirName, int dwFlags, void* pvOptions)
	{
		object target;
		// Same option-handle and context handling as SccDiffBridge, applied to a directory name.
		if (pvOptions != null) 
		{
			IntPtr intPtr = new IntPtr(pvOptions);
			GCHandle gcHandle = GCHandle.FromIntPtr(intPtr);
			target = gcHandle.Target;
		}
		else
		{
			target = null;
		}
		SeldaFen.GitSccLib.GitSCC gitSCC;
		if (pContext != null) 
		{
			IntPtr intPtr2 = new IntPtr(pContext);
			GCHandle gcHandle2 = GCHandle.FromIntPtr(intPtr2);
			gitSCC = (SeldaFen.GitSccLib.GitSCC)gcHandle2.Target;
		}
		else
		{
			gitSCC = null;
		}
		return (int)gitSCC.SccDirDiff(new CWindowWrapper(hWnd), new string(Module1.GetNativeStringData(sDirName), 0, (int)Module1.NativeStringSize(sDirName)), (SeldaFen.GitSccLib.DiffOptions)dwFlags, target);
	}

	internal unsafe static int SccPropertiesBridge(void* pContext, HWND__* hWnd, std.NativeBlock28* sFileName)
	{
		SeldaFen.GitSccLib.GitSCC gitSCC;
		if (pContext != null) 
		{
			IntPtr intPtr = new IntPtr(pContext);
			GCHandle gcHandle = GCHandle.FromIntPtr(intPtr);
			gitSCC = (SeldaFen.GitSccLib.GitSCC)gcHandle.Target;
		}
		else
		{
			gitSCC = null;
		}
		// Only the file name is passed in, and nothing is written back apart from the return code.
		return (int)gitSCC.SccProperties(new CWindowWrapper(hWnd), new string(Module1.GetNativeStringData(sFileName), 0, (int)Module1.NativeStringSize(sFileName)));
	}

	internal unsafe static int SccGetEventsBridge(void* pContext, std.NativeBlock28* sFileName, int* lStatus, int* nEventsRemaining)
	{
		string fileName = null;
		IntPtr ansiFileName;
		SeldaFen.GitSccLib.SccStatus status;
		int eventsRemaining;
		SeldaFen.GitSccLib.GitSCC gitSCC;
		if (pContext != null) 
		{
			IntPtr intPtr2 = new IntPtr(pContext);
			GCHandle gcHandle = GCHandle.FromIntPtr(intPtr2);
			gitSCC = (SeldaFen.GitSccLib.GitSCC)gcHandle.Target;
		}
		else
		{
			gitSCC = null;
		}
		// The three outputs are written to the native side even when the returned code reports
		// failure.
		SeldaFen.GitSccLib.SccRtn result = gitSCC.SccGetEvents(out fileName, out status, out eventsRemaining);
		// A null file name becomes a null pointer from StringToHGlobalAnsi. The native string then
		// receives a null C-string, and the code gives no guard for that case.
		ansiFileName = Marshal.StringToHGlobalAnsi(fileName);
		Module1.NativeStringAssign(sFileName, (sbyte*)ansiFileName.ToPointer());
		Marshal.FreeHGlobal(ansiFileName);
		*lStatus = (int)status;
		*nEventsRemaining = eventsRemaining;
		return (int)result;
	}

	internal unsafe static int SccCheckCommandBridge(void* pContext, HWND__* hWnd, SCCCOMMAND nCommand)
	{
		SeldaFen.GitSccLib.GitSCC gitSCC;
		if (pContext != null) 
		{
			IntPtr intPtr = new IntPtr(pContext);
			GCHandle gcHandle = GCHandle.FromIntPtr(intPtr);
			gitSCC = (SeldaFen.GitSccLib.GitSCC)gcHandle.Target;
		}
		else
		{
			gitSCC = null;
		}
		// The command value is passed through without conversion.
		return (int)gitSCC.SccCheckCommandOptions(new CWindowWrapper(hWnd), nCommand);
	}

	internal unsafe static int SccGetCommandOptionsBridge(void* pContext, HWND__* hWnd, SCCCOMMAND nCommand, void** pvOptions)
	{
		// options starts as null and is passed by ref. The library therefore sees "no previous
		// options" on every call, and it may set a new object or leave the value null.
		object options = null;
		SeldaFen.GitSccLib.GitSCC gitSCC;
		GCHandle gcHandle;
		IntPtr intPtr;
		if (pContext != null) 
		{
			IntPtr intPtr2 = new IntPtr(pContext);
			GCHandle gcHandle2 = GCHandle.FromIntPtr(intPtr2);
			gitSCC = (SeldaFen.GitSccLib.GitSCC)gcHandle2.Target;
		}
		else
		{
			gitSCC = null;
		}
		SeldaFen.GitSccLib.SccRtn result = gitSCC.SccGetCommandOptions(new CWindowWrapper(hWnd), nCommand, ref options);
		if (options != null) 
		{
			// A new handle is allocated on every call that returns options. Nothing in this method
			// frees it, and it keeps the options object alive for as long as it stays allocated.
			gcHandle = GCHandle.Alloc(options);
			intPtr = (IntPtr)gcHandle;
			*pvOptions = intPtr.ToPointer();
		}
		else
		{
			*pvOptions = null;
		}
		return (int)result;
	}

	internal unsafe static int SccGetUserOptionBridge(void* pContext, int nOption, int* lVal)
	{
		SeldaFen.GitSccLib.GitSCC gitSCC;
		SeldaFen.GitSccLib.SccOptValues sccOptValues;
		if (pContext != null) 
		{
			IntPtr intPtr = new IntPtr(pContext);
			GCHandle gcHandle = GCHandle.FromIntPtr(intPtr);
			gitSCC = (SeldaFen.GitSccLib.GitSCC)gcHandle.Target;
		}
		else
		{
			gitSCC = null;
		}
		// *lVal receives the option value whether or not the return code reports success.
		SeldaFen.GitSccLib.SccRtn sccRtn = gitSCC.SccGetUserOption((SeldaFen.GitSccLib.SccOptions)nOption, out sccOptValues);
		*lVal = (int)sccOptValues;
		return (int)sccRtn;
	}

	internal unsafe static int SccSetOptionBridge(void* pContext, int nOption, int dwVal)
	{
		SeldaFen.GitSccLib.GitSCC gitSCC;
		if (pContext != null) 
		{
			IntPtr intPtr = new IntPtr(pContext);
			GCHandle gcHandle = GCHandle.FromIntPtr(intPtr);
			gitSCC = (SeldaFen.GitSccLib.GitSCC)gcHandle.Target;
		}
		else
		{
			gitSCC = null;
		}
		// Both integers are cast straight to the library enums, with no range check.
		return (int)gitSCC.SccSetOption((SeldaFen.GitSccLib.SccOptions)nOption, (SeldaFen.GitSccLib.SccOptValues)dwVal);
	}

	internal unsafe static int SccCreateSubProjectBridge(void* pContext, HWND__* hWnd, std.NativeBlock28* sUser, std.NativeBlock28* sParentProjPath, std.NativeBlock28* sSubProjName, std.NativeBlock28* sAuxProjPath, std.NativeBlock28* sSubProjPath)
	{
		string auxProjPath = null;
		string user = null;
		string subProjPath = null;
		// User and auxiliary path are in/out, so their current native values are read before the
		// call. The sub-project path is output only.
		user = new string(Module1.GetNativeStringData(sUser), 0, (int)Module1.NativeStringSize(sUser));
		auxProjPath = new string(Module1.GetNativeStringData(sAuxProjPath), 0, (int)Module1.NativeStringSize(sAuxProjPath));
		SeldaFen.GitSccLib.GitSCC gitSCC;
		if (pContext != null) 
		{
			IntPtr intPtr = new IntPtr(pContext);
			GCHandle gcHandle = GCHandle.FromIntPtr(intPtr);
			gitSCC = (SeldaFen.GitSccLib.GitSCC)gcHandle.Target;
		}
		else
		{
			gitSCC = null;
		}
		// The parent path and sub-project name are passed in only and are not written back.
		SeldaFen.GitSccLib.SccRtn sccRtn = gitSCC.SccCreateSubProject(new CWindowWrapper(hWnd), ref user, new string(Module1.GetNativeStringData(sParentProjPath), 0, (int)Module1.NativeStringSize(sParentProjPath)), new string(Module1.GetNativeStringData(sSubProjName), 0, (int)Module1.NativeStringSize(sSubProjName)), ref auxProjPath, out subProjPath);
		// All three string results are written back even if the return code reports failure.
		IntPtr ansiUser = Marshal.StringToHGlobalAnsi(user);
		Module1.NativeStringAssign(sUser, (sbyte*)ansiUser.ToPointer());
		Marshal.FreeHGlobal(ansiUser);
		IntPtr ansiAuxProjPath = Marshal.StringToHGlobalAnsi(auxProjPath);
		Module1.NativeStringAssign(sAuxProjPath, (sbyte*)ansiAuxProjPath.ToPointer());
		Marshal.FreeHGlobal(ansiAuxProjPath);
		IntPtr ansiSubProjPath = Marshal.StringToHGlobalAnsi(subProjPath);
		Module1.NativeStringAssign(sSubProjPath, (sbyte*)ansiSubProjPath.ToPointer());
		Marshal.FreeHGlobal(ansiSubProjPath);
		return (int)sccRtn;
	}

	internal unsafe static int SccGetParentProjectPathBridge(void* pContext, HWND__* hWnd, std.NativeBlock28* sUser, std.NativeBlock28* sProjPath, std.NativeBlock28* sAuxProjPath, std.NativeBlock28* sParentProjPath)
	{
		string user = null;
		string auxProjPath = null;
		string parentProjPath = null;
		// As in SccCreateSubProjectBridge, user and auxiliary path are read before the call
		// because the library may change them.
		user = new string(Module1.GetNativeStringData(sUser), 0, (int)Module1.NativeStringSize(sUser));
		auxProjPath = new string(Module1.GetNativeStringData(sAuxProjPath), 0, (int)Module1.NativeStringSize(sAuxProjPath));
		SeldaFen.GitSccLib.GitSCC gitSCC;
		if (pContext != null) 
		{
			IntPtr intPtr = new IntPtr(pContext);
			GCHandle gcHandle = GCHandle.FromIntPtr(intPtr);
			gitSCC = (SeldaFen.GitSccLib.GitSCC)gcHandle.Target;
		}
		else
		{
			gitSCC = null;
		}
		SeldaFen.GitSccLib.SccRtn sccRtn = gitSCC.SccGetParentProjectPath(new CWindowWrapper(hWnd), ref user, new string(Module1.GetNativeStringData(sProjPath), 0, (int)Module1.NativeStringSize(sProjPath)), ref auxProjPath, out parentProjPath);
		// User, auxiliary path and parent path are written back in that order through temporary
		// ANSI buffers.
		IntPtr ansiUser = Marshal.StringToHGlobalAnsi(user);
		Module1.NativeStringAssign(sUser, (sbyte*)ansiUser.ToPointer());
		Marshal.FreeHGlobal(ansiUser);
		IntPtr ansiAuxProjPath = Marshal.StringToHGlobalAnsi(auxProjPath);
		Module1.NativeStringAssign(sAuxProjPath, (sbyte*)ansiAuxProjPath.ToPointer());
		Marshal.FreeHGlobal(ansiAuxProjPath);
		IntPtr ansiParentProjPath = Marshal.StringToHGlobalAnsi(parentProjPath);
		Module1.NativeStringAssign(sParentProjPath, (sbyte*)ansiParentProjPath.ToPointer());
		Marshal.FreeHGlobal(ansiParentProjPath);
		return (int)sccRtn;
	}

	internal unsafe static void SccInstallBridge(HWND__* hWnd, std.NativeBlock28* sPathToDll, [MarshalAs(UnmanagedType.U1)] bool bSetAsDefault)
	{
		// Static call with no session context. The DLL path is converted by pointer and length.
		SeldaFen.GitSccLib.GitSCC.Install(new CWindowWrapper(hWnd), new string(Module1.GetNativeStringData(sPathToDll), 0, (int)Module1.NativeStringSize(sPathToDll)), bSetAsDefault);
	}

	internal unsafe static void SccUninstallBridge(HWND__* hWnd)
	{
		SeldaFen.GitSccLib.GitSCC.Uninstall(new CWindowWrapper(hWnd));
	}

	internal unsafe static void SccFrontendBridge(HWND__* hWnd)
	{
		// Like SccInitializeBridge, this builds a new helper for each call.
		SeldaFen.GitSccLib.GitSCC.Frontend(new CWindowWrapper(hWnd), CApiHelper.Create());
	}

	internal unsafe static void DestroyDqBase(std.dq* t)
	{
		// Forwards to the base routine through a pointer cast. All the Destroy*Base helpers below
		// end in one of the declared native destroy routines after one or more such casts.
		Module1.DestroyLocaleData((std.dy*)t);
	}

	internal unsafe static void DestroyDuBase(std.du* t)
	{
		Module1.DestroyLocaleNode((std.dz*)t);
	}

	internal unsafe static std.ee* ResetEeBase(std.ee* t)
	{
		// Each Reset*Base helper forwards through casts until it reaches ResetIteratorBase, then
		// returns its own argument and ignores the base routine's result.
		Module1.ResetEkBase((std.ek*)t);
		return t;
	}

	internal unsafe static std.ef* ResetEfBase(std.ef* t)
	{
		Module1.ResetElBase((std.el*)t);
		return t;
	}

	internal unsafe static void DestroyEjBase(std.ej* t)
	{
		Module1.DestroyIteratorBase((std.eq*)t);
	}

	internal unsafe static std.ek* ResetEkBase(std.ek* t)
	{
		Module1.ResetIteratorBase((std._Iterator_base_aux*)t);
		return t;
	}

	internal unsafe static std.el* ResetElBase(std.el* t)
	{
		Module1.ResetIteratorBase((std._Iterator_base_aux*)t);
		return t;
	}

	internal unsafe static std.er* ResetErBase(std.er* t)
	{
		Module1.ResetEsBase((std.es*)t);
		return t;
	}

	internal unsafe static std.es* ResetEsBase(std.es* t)
	{
		Module1.ResetIteratorBase((std._Iterator_base_aux*)t);
		return t;
	}

	internal unsafe static std.et* ResetEtBase(std.et* t)
	{
		Module1.ResetEuBase((std.eu*)t);
		return t;
	}

	internal unsafe static std.eu* ResetEuBase(std.eu* t)
	{
		Module1.ResetIteratorBase((std._Iterator_base_aux*)t);
		return t;
	}

	internal unsafe static void* DeleteNativeString(std.NativeBlock28* t, uint flags)
	{
		// The contents are released first. The block itself is freed only when bit 0 of flags is
		// set, the same rule DestroyFacNode uses.
		Module1.DestroyNativeString(t);
		if ((flags & 1u) != 0u) 
		{
			Module1.delete(t);
		}
		// The pointer is returned even if it was just freed, so callers that passed bit 0 must not
		// use it.
		return t;
	}

	internal unsafe static std.fb* ResetFbBase(std.fb* t)
	{
		Module1.ResetIteratorBase((std._Iterator_base_aux*)t);
		return t;
	}

	internal unsafe static std.fc* ResetFcBase(std.fc* t)
	{
		Module1.ResetFbBase((std.fb*)t);
		return t;
	}

	internal unsafe static void DestroyFeBase(std.fe* t)
	{
		Module1.DestroyEnigmaState((std.fd*)t);
	}

	internal unsafe static void DestroyFoBase(std.fo* t)
	{
		Module1.DestroyBufferState((std.fn*)t);
	}

	internal unsafe static void DestroyFrBase(std.fr* t)
	{
		// One link in the chain that ends at DestroyBufferState.
		Module1.DestroyFoBase((std.fo*)t);
	}

	internal unsafe static void DestroyFtBase(std.ft* t)
	{
		// Another link in the chain that ends at DestroyBufferState.
		Module1.DestroyFrBase((std.fr*)t);
	}

	internal unsafe static void DestroyFuBase(std.fu* t)
	{
		// The outermost link of the DestroyBufferState chain, four casts deep.
		Module1.DestroyFtBase((std.ft*)t);
	}

	internal unsafe static std.fx* ResetFxBase(std.fx* t)
	{
		Module1.ResetIteratorBase((std._Iterator_base_aux*)t);
		return t;
	}

	internal unsafe static std.fy* ResetFyBase(std.fy* t)
	{
		Module1.ResetFxBase((std.fx*)t);
		return t;
	}

	internal unsafe static void DestroyGgBase(std.gg* t)
	{
		Module1.DestroyNodeState((std.gf*)t);
	}

	internal unsafe static void DestroyGjBase(std.gj* t)
	{
		// One link in the chain that ends at DestroyNodeState.
		Module1.DestroyGgBase((std.gg*)t);
	}

	internal unsafe static void DestroyGlBase(std.gl* t)
	{
		Module1.DestroyGjBase((std.gj*)t);
	}

	internal unsafe static void DestroyGmBase(std.gm* t)
	{
		// The outermost link of the DestroyNodeState chain, four casts deep.
		Module1.DestroyGlBase((std.gl*)t);
	}

	internal unsafe static std.gp* ResetGpBase(std.gp* t)
	{
		Module1.ResetIteratorBase((std._Iterator_base_aux*)t);
		return t;
	}

	internal unsafe static std.gq* ResetGqBase(std.gq* t)
	{
		Module1.ResetGpBase((std.gp*)t);
		return t;
	}

	internal unsafe static void DestroyGsBase(std.gs* t)
	{
		// A single cast, then the native string-base destroy routine.
		Module1.DestroyStringBase((std.gr*)t);
	}

	internal unsafe static std.gw* ResetGwBase(std.gw* t)
	{
		Module1.ResetIteratorBase((std._Iterator_base_aux*)t);
		return t;
	}

	internal unsafe static std.gx* ResetGxBase(std.gx* t)
	{
		// Reaches ResetIteratorBase through ResetGwBase.
		Module1.ResetGwBase((std.gw*)t);
		return t;
	}
	#endregion
}
