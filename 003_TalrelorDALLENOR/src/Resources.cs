/*
 * Binds the shared DallenorResources helpers to one detector's fixed resource name, ICS token and
 * ICS resource file, caching the assembly and resource manager that Initialize sets for later
 * string lookups.
 */
using System.Reflection;
using System.Resources;




namespace Talrelor.DALLENOR
{
  [InitializeResources()]
  internal class Resources : DallenorResources
  {
    const string name = "ELSDDetector";
    const string ELSDType = "ACQ-ELSD";
    const string icsToken = "DallenorELSD";
    const string icsResourceFileName = "DallenorELSD-Resource-r100.xml";
    static System.Resources.ResourceManager rm;
    static Assembly assy;

    public static void Initialize(Assembly a)
    {
      // Initialization runs once; later calls, even with another assembly, are ignored while rm is
      // set.
      if (rm == null)
      {
        assy = a;

        rm = DallenorResources.Initialize(name, assy);

        DallenorResources.AddICSResources(ELSDType, icsToken, icsResourceFileName);
      }
    }

    public static string GetString(string resourceName)
    {
      // Passes rm by reference, so the shared helper may replace the cached manager.
      return DallenorResources.GetString(resourceName, name,  assy, ref rm);
    }

    public static string GetICSEnumeration(string typeName, string id)
    {
      return DallenorResources.GetICSEnumeration(icsToken, typeName, id);
    }
  }
}
