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

	// Initialized per process / vtables / native; native initialized from the module constructor.
	internal static bool jr;
	internal static bool js;
	internal static bool jt;
	internal static bool kc;

	// Count of app domains holding the module.
	internal static int ju;

	// Head of the facet list (see RegisterFacet).
	internal static unsafe std._Fac_node* ly;

	// Process exit list: begin, end, capacity.
	internal static unsafe delegate*<void>* nl;
	internal static unsafe delegate*<void>* nm;
	internal static uint nk;

	// Has per-process (managed) initialization: none here.
	internal static bool ue()
	{
		return false;
	}

	// Has native initialization: no native part here.
	internal static bool uf()
	{
		return false;
	}

	// Initializes the default app domain: nothing to do.
	internal static void ui()
	{
	}

	// Language support initialization: nothing to do.
	internal static unsafe void uw(b.LanguageSupport* support)
	{
	}

	// Uninitializes the default domain: nothing to do.
	internal static void uz()
	{
	}

	// Destroys a facet node; the facets are native, none here.
	internal static unsafe void wb(std._Fac_node* node)
	{
	}

	// The managed state object, app-domain and process exit lists: nothing is kept here.
	internal static void wj(object value)
	{
	}

	internal static object wk()
	{
		return null;
	}

	internal static void wl()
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
