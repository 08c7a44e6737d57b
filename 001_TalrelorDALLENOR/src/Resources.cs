/*
 * Gives lazy, shared access to two string tables, one for general text and one for enumeration
 * names.
 */
using System.IO.IsolatedStorage;
using System.Resources;
using System.Reflection;

using Talrelor.DALLENOR.CompactUtilities;

namespace Talrelor.DALLENOR {
	internal class Resources : DallenorResources {
		private const string name = "ELSDDetector";
		private const string nameICS = "ELSDDetectorICS";

		private static ResourceManager rm;
		private static ResourceManager rmICS;
		private static Assembly assy;

		/// <summary>
		/// Each manager loads only once; later calls leave both untouched.
		/// </summary>
		public static void Initialize(Assembly a) {
			if (rm == null) {
				assy = a;
				rm = Initialize(name, assy);
			}
			if (rmICS == null) {
				assy = a;
				rmICS = Initialize(nameICS, assy);
			}
		}

		/// <summary>
		/// Loads from the executing assembly if not yet done, then returns the named string.
		/// </summary>
		public static string GetString(string resourceName) {
			Initialize(Assembly.GetExecutingAssembly());
			return GetString(resourceName, name, assy, ref rm);
		}

		public static string GetICSEnumeration(string typeName, string id) {
			Initialize(Assembly.GetExecutingAssembly());
			// The lookup key joins the two parts with a double underscore, so "Mode" and "2" look
			// up "Mode__2".
			return GetString(typeName + "__" + id, nameICS, assy, ref rmICS);
		}
	}
}
