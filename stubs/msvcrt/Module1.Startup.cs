// Stand-in for the C++/CLI runtime's module start-up members (the msvcm start-up code the
// compiler links into every mixed-mode DLL): outside code. Module1 reads these fields and methods
// but none of them is in the tree; no bridge reaches them. This assembly has no native part, so
// there is nothing native to start or tear down; the managed state object and the app-domain exit
// list work as the runtime's do.
using System.Collections.Generic;
using System.Runtime.InteropServices;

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

	static readonly List<System.IntPtr> appDomainExitList = new List<System.IntPtr>();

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

	// Stores the managed state object in ManagedStateHandle.
	internal static unsafe void wj(object value)
	{
		Module1.ManagedStateHandle = GCHandle.ToIntPtr(GCHandle.Alloc(value)).ToPointer();
	}

	// The managed state object, or null.
	internal static unsafe object wk()
	{
		if (Module1.ManagedStateHandle == null)
		{
			return null;
		}
		return GCHandle.FromIntPtr(new System.IntPtr(Module1.ManagedStateHandle)).Target;
	}

	// Releases the managed state object.
	internal static unsafe void wl()
	{
		if (Module1.ManagedStateHandle != null)
		{
			GCHandle.FromIntPtr(new System.IntPtr(Module1.ManagedStateHandle)).Free();
			Module1.ManagedStateHandle = null;
		}
	}

	// Registers a function to run when the app domain exits; 0 on success.
	internal static unsafe int _atexit_m_appdomain(delegate*<void> pf)
	{
		lock (appDomainExitList)
		{
			appDomainExitList.Add((System.IntPtr)pf);
		}
		return 0;
	}

	// Runs the app-domain exit list, last registered first.
	internal static unsafe void _app_exit_callback()
	{
		System.IntPtr[] list;
		lock (appDomainExitList)
		{
			list = appDomainExitList.ToArray();
			appDomainExitList.Clear();
		}
		for (int i = list.Length - 1; i >= 0; i--)
		{
			((delegate*<void>)list[i])();
		}
	}

	// Runs the process exit list: the functions here go through the app-domain list.
	internal static void _exit_callback()
	{
		_app_exit_callback();
	}
}
