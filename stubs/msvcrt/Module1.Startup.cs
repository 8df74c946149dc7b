// Stand-in for the C++/CLI runtime's module start-up members (the msvcm start-up code the
// compiler links into every mixed-mode DLL): outside code. Module1 reads these fields and methods
// but none of them is in the tree; no bridge reaches them, so each is a plain default that lets the
// bridge build. This assembly has no native part to start or tear down.

internal partial class Module1
{
	// DllMain and vcclrit reasons; uint.MaxValue means "not set".
	internal static uint __native_dllmain_reason = uint.MaxValue;
	internal static uint __native_vcclrit_reason = uint.MaxValue;
	internal static __enative_startup_state __native_startup_state;

	// Start-up flags (CCTOR: the module constructor).
	internal static bool InitializedPerProcess;
	internal static bool InitializedVtables;
	internal static bool InitializedNative;
	internal static bool InitializedNativeFromCCTOR;

	// Count of app domains holding the module.
	internal static int AppDomainCount;

	// Head of the facet list (see RegisterFacet).
	internal static unsafe std._Fac_node* _Fac_head;

	// Process exit list: begin, end, capacity.
	internal static unsafe delegate*<void>* __onexitbegin_m;
	internal static unsafe delegate*<void>* __onexitend_m;
	internal static uint __exit_list_size;

	// Per-process (managed) initialization: none here.
	internal static bool HasPerProcess()
	{
		return false;
	}

	// No native part here.
	internal static bool HasNative()
	{
		return false;
	}

	// Nothing to do.
	internal static void InitializeDefaultDomain()
	{
	}

	// Nothing to do.
	internal static unsafe void InitializeLanguageSupport(CrtImplementationDetails.LanguageSupport* support)
	{
	}

	// Nothing to do.
	internal static void UninitializeDefaultDomain()
	{
	}

	// The facets are native: none here.
	internal static unsafe void FacNodeDestructor(std._Fac_node* node)
	{
	}

	// The managed state's lock object, the app-domain and process exit lists: nothing is kept here.
	internal static void SetManagedStateLock(object value)
	{
	}

	internal static object GetManagedStateLock()
	{
		return null;
	}

	internal static void FreeManagedStateLock()
	{
	}

	internal static unsafe int _atexit_m_appdomain(delegate*<void> pf)
	{
		return 0;
	}

	internal static void _app_exit_callback()
	{
	}

	internal static void _exit_callback()
	{
	}
}
