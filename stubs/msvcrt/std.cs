// Stand-in for the MSVC C++ standard library (STL) types that Module1 names: outside code (the
// native runtime the provider DLL links), declared here as opaque value types: Module1 only points
// at them. The three std::string members the bridges call are in stubs/msvcstl.
using System.Runtime.CompilerServices;

namespace std
{
	/// <summary>The 32-bit MSVC std::string (basic_string&lt;char&gt;).</summary>
	[NativeCppClass]
	internal struct NativeBlock28
	{
	}

	[NativeCppClass]
	internal struct NativeBlock24
	{
	}

	/// <summary>A node of the facet list: next pointer, facet pointer.</summary>
	[NativeCppClass]
	internal struct _Fac_node
	{
	}

	/// <summary>
	/// These four are declared as unrelated empty structs here, whereas in the C++ standard library
	/// logic_error and runtime_error derive from exception, and length_error derives from
	/// logic_error.
	/// </summary>
	[NativeCppClass]
	internal struct exception
	{
	}

	[NativeCppClass]
	internal struct logic_error
	{
	}

	[NativeCppClass]
	internal struct runtime_error
	{
	}

	[NativeCppClass]
	internal struct length_error
	{
	}

	[NativeCppClass]
	internal struct locale
	{
		[NativeCppClass]
		internal struct facet
		{
		}
	}

	[NativeCppClass]
	internal struct da
	{
	}

	[NativeCppClass]
	internal struct db
	{
	}

	[NativeCppClass]
	internal struct dc
	{
	}

	[NativeCppClass]
	internal struct de
	{
	}

	[NativeCppClass]
	internal struct df
	{
	}

	[NativeCppClass]
	internal struct dg
	{
	}

	[NativeCppClass]
	internal struct dh
	{
	}

	[NativeCppClass]
	internal struct di
	{
	}

	[NativeCppClass]
	internal struct dj
	{
	}

	[NativeCppClass]
	internal struct dk
	{
	}

	[NativeCppClass]
	internal struct dq
	{
	}

	[NativeCppClass]
	internal struct du
	{
	}

	[NativeCppClass]
	internal struct dy
	{
	}

	[NativeCppClass]
	internal struct dz
	{
	}

	[NativeCppClass]
	internal struct ee
	{
	}

	[NativeCppClass]
	internal struct ef
	{
	}

	[NativeCppClass]
	internal struct ej
	{
	}

	[NativeCppClass]
	internal struct ek
	{
	}

	[NativeCppClass]
	internal struct el
	{
	}

	[NativeCppClass]
	internal struct eq
	{
	}

	[NativeCppClass]
	internal struct er
	{
	}

	[NativeCppClass]
	internal struct es
	{
	}

	[NativeCppClass]
	internal struct et
	{
	}

	[NativeCppClass]
	internal struct eu
	{
	}

	[NativeCppClass]
	internal struct fb
	{
	}

	[NativeCppClass]
	internal struct fc
	{
	}

	[NativeCppClass]
	internal struct fd
	{
	}

	[NativeCppClass]
	internal struct fe
	{
	}

	[NativeCppClass]
	internal struct fn
	{
	}

	[NativeCppClass]
	internal struct fo
	{
	}

	[NativeCppClass]
	internal struct fr
	{
	}

	[NativeCppClass]
	internal struct ft
	{
	}

	[NativeCppClass]
	internal struct fu
	{
	}

	[NativeCppClass]
	internal struct fx
	{
	}

	[NativeCppClass]
	internal struct fy
	{
	}

	[NativeCppClass]
	internal struct gf
	{
	}

	[NativeCppClass]
	internal struct gg
	{
	}

	[NativeCppClass]
	internal struct gj
	{
	}

	[NativeCppClass]
	internal struct gl
	{
	}

	[NativeCppClass]
	internal struct gm
	{
	}

	[NativeCppClass]
	internal struct gp
	{
	}

	[NativeCppClass]
	internal struct gq
	{
	}

	[NativeCppClass]
	internal struct gr
	{
	}

	[NativeCppClass]
	internal struct gs
	{
	}

	[NativeCppClass]
	internal struct gw
	{
	}

	[NativeCppClass]
	internal struct gx
	{
	}

	[NativeCppClass]
	internal struct NativeRef
	{
	}

	[NativeCppClass]
	internal struct NativeRef2
	{
	}

	[NativeCppClass]
	internal struct NativeRef3
	{
	}

	[NativeCppClass]
	internal struct NativeRef4
	{
	}

	[NativeCppClass]
	internal struct NativeRef5
	{
	}

	[NativeCppClass]
	internal struct NativeRef6
	{
	}

	[NativeCppClass]
	internal struct NativeRef7
	{
	}

	[NativeCppClass]
	internal struct NativeRef8
	{
	}

	[NativeCppClass]
	internal struct NativeRef9
	{
	}

	[NativeCppClass]
	internal struct _Container_base_aux
	{
	}

	[NativeCppClass]
	internal struct _Iterator_base_aux
	{
	}
}
