/*
 * Creates one ResourceManager for the embedded resources on first access and returns bitmaps from
 * it by name. resourceCulture stays null unless assigned, so lookups use the thread's current UI
 * culture.
 */
namespace SeldaFen.GitSccLib.Properties
{
	/// <summary>
	/// The library's images, read from Resources.resx (embedded as
	/// SeldaFen.GitSccLib.Properties.Resources.resources), in the shape Visual Studio generates.
	/// </summary>
	internal class Resources
	{
		private static global::System.Resources.ResourceManager resourceMan;

		private static global::System.Globalization.CultureInfo resourceCulture;

		internal static global::System.Resources.ResourceManager ResourceManager
		{
			get
			{
				if (object.ReferenceEquals(resourceMan, null))
				{
					resourceMan = new global::System.Resources.ResourceManager("SeldaFen.GitSccLib.Properties.Resources", typeof(Resources).Assembly);
				}
				return resourceMan;
			}
		}

		internal static global::System.Drawing.Bitmap arrow_refresh
		{
			// A missing name yields null, while a resource of another type makes the cast throw.
			get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("arrow_refresh", resourceCulture))); }
		}

		internal static global::System.Drawing.Bitmap git
		{
			get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("git", resourceCulture))); }
		}
	}
}
