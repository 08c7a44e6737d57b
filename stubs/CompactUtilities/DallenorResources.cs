// Stand-in for the string tables of the compact page framework (CompactUtilities): a page's resource manager for each table that its assembly embeds.
using System.Reflection;
using System.Resources;

namespace Talrelor.DALLENOR.CompactUtilities
{
	public class DallenorResources
	{
		/// <summary>
		/// The table embedded in the assembly as Talrelor.DALLENOR.name.
		/// </summary>
		protected static ResourceManager Initialize(string name, Assembly assembly)
		{
			return new ResourceManager("Talrelor.DALLENOR." + name, assembly);
		}

		protected static string GetString(string resourceName, string name, Assembly assembly, ref ResourceManager rm)
		{
			if (rm == null)
				rm = Initialize(name, assembly);
			return rm.GetString(resourceName);
		}
	}
}
