// Stand-in for the C++/CLI runtime's implementation details (namespace <CrtImplementationDetails>
// of the runtime's start-up code linked into every mixed-mode DLL, here without its angle
// brackets): outside code, declared plain.
using System.Runtime.CompilerServices;

namespace CrtImplementationDetails
{
	/// <summary>The runtime's start-up helper; its first 4 bytes hold a GCHandle (NativeHandle).</summary>
	[NativeCppClass]
	internal struct LanguageSupport
	{
	}

	internal class Progress
	{
		internal enum State
		{
		}
	}

	/// <summary>Names this module (GetThisModuleHandle takes typeof(ThisModule).Module).</summary>
	internal class ThisModule
	{
	}
}
