// Stand-in for the DALLENOR console's helpers for controls hosted outside the console: loading
// the console's assemblies and images, and COM registration as safe for scripting.
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using Microsoft.Win32;

namespace Talrelor.DALLENOR
{
  public static class Utilities
  {
    static bool loaded;

    /// <summary>
    /// Lets the console's assemblies load from the folder of this one, whatever program hosts it.
    /// </summary>
    public static void DemandLoad()
    {
      if (loaded)
      {
        return;
      }
      loaded = true;
      AppDomain.CurrentDomain.AssemblyResolve += delegate(object sender, ResolveEventArgs e)
      {
        string path = Path.Combine(Path.GetDirectoryName(typeof(Utilities).Assembly.Location), new AssemblyName(e.Name).Name + ".dll");
        return File.Exists(path) ? Assembly.LoadFrom(path) : null;
      };
    }
  }

  public static class ResourceHelper
  {
    /// <summary>
    /// An image embedded in the named assembly, with the colour of the pixel at transparentPixel
    /// made transparent.
    /// </summary>
    public static Bitmap LoadBitmap(string assemblyName, string resourceName, Point transparentPixel)
    {
      Bitmap bitmap = new Bitmap(Assembly.Load(assemblyName).GetManifestResourceStream(resourceName));
      bitmap.MakeTransparent(bitmap.GetPixel(transparentPixel.X, transparentPixel.Y));
      return bitmap;
    }
  }

  public static class ComHelper
  {
    static readonly string[] safeCategories = { "{7DD95801-9882-11CF-9FA9-00AA006C42C4}", "{7DD95802-9882-11CF-9FA9-00AA006C42C4}" };

    /// <summary>
    /// Registers the COM class t in the categories "safe for scripting" and "safe for
    /// initialization".
    /// </summary>
    public static void RegisterSafeForScripting(Type t)
    {
      foreach (string category in safeCategories)
      {
        Registry.ClassesRoot.CreateSubKey(CategoryKey(t, category)).Close();
      }
    }

    public static void UnregisterSafeForScripting(Type t)
    {
      foreach (string category in safeCategories)
      {
        Registry.ClassesRoot.DeleteSubKey(CategoryKey(t, category), false);
      }
    }

    static string CategoryKey(Type t, string category)
    {
      return @"CLSID\{" + t.GUID + @"}\Implemented Categories\" + category;
    }
  }
}
