// Stand-in for the DALLENOR console's resource services: the plug-ins' string tables, the ICS
// enumeration files and the console's message table (MessageCentral.Resources).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Xml;

namespace Talrelor.DALLENOR
{
  /// <summary>
  /// Base of each assembly's Resources class. String tables are the embedded .resources whose
  /// name ends with "." + name + ".resources". An ICS file is
  /// &lt;ICSResources token="T"&gt;&lt;Type name="N"&gt;&lt;Value id="I"&gt;text&lt;/Value&gt;...&lt;/Type&gt;...&lt;/ICSResources&gt;.
  /// </summary>
  public class DallenorResources
  {
    internal static readonly List<ResourceManager> tables = new List<ResourceManager>();
    static readonly Dictionary<string, string> icsTexts = new Dictionary<string, string>();

    internal static CultureInfo Culture
    {
      get { return EnglishResourceContext.depth > 0 ? CultureInfo.InvariantCulture : CultureInfo.CurrentUICulture; }
    }

    public static ResourceManager Initialize(string name, Assembly assy)
    {
      string suffix = "." + name + ".resources";
      foreach (string resource in assy.GetManifestResourceNames())
      {
        if (resource.EndsWith(suffix))
        {
          ResourceManager rm = new ResourceManager(resource.Substring(0, resource.Length - ".resources".Length), assy);
          lock (tables)
          {
            tables.Add(rm);
          }
          return rm;
        }
      }
      throw new MissingManifestResourceException(name + " in " + assy.FullName);
    }

    /// <summary>
    /// Before the caller's table is loaded (rm null), runs the static Initialize(Assembly) of the
    /// caller's assembly's [InitializeResources] class, which loads it into rm.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static string GetString(string key, string name, Assembly assy, ref ResourceManager rm)
    {
      if (rm == null)
      {
        assy = assy ?? Assembly.GetCallingAssembly();
        foreach (Type type in assy.GetTypes())
        {
          if (type.IsDefined(typeof(InitializeResourcesAttribute), false))
          {
            type.GetMethod("Initialize", new Type[] { typeof(Assembly) }).Invoke(null, new object[] { assy });
          }
        }
      }
      return rm.GetString(key, Culture);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void AddICSResources(string instrumentType, string icsToken, string fileName)
    {
      XmlDocument doc = new XmlDocument();
      doc.XmlResolver = null;
      doc.Load(Path.Combine(Path.GetDirectoryName(Assembly.GetCallingAssembly().Location), fileName));
      lock (icsTexts)
      {
        foreach (XmlElement type in doc.DocumentElement.SelectNodes("Type"))
        {
          foreach (XmlElement value in type.SelectNodes("Value"))
          {
            icsTexts[icsToken + "/" + type.GetAttribute("name") + "/" + value.GetAttribute("id")] = value.InnerText;
          }
        }
      }
    }

    public static string GetICSEnumeration(string icsToken, string typeName, string id)
    {
      lock (icsTexts)
      {
        return icsTexts[icsToken + "/" + typeName + "/" + id];
      }
    }
  }

  /// <summary>
  /// Inside a using block of this, resource strings are read in English (the neutral culture).
  /// </summary>
  public class EnglishResourceContext : IDisposable
  {
    [ThreadStatic]
    internal static int depth;

    public EnglishResourceContext()
    {
      depth++;
    }

    public void Dispose()
    {
      depth--;
    }
  }

  /// <summary>
  /// Marks an assembly's Resources class, whose static Initialize(Assembly) loads its string
  /// table and ICS files.
  /// </summary>
  [AttributeUsage(AttributeTargets.Class)]
  public class InitializeResourcesAttribute : Attribute
  {
  }
}

namespace Talrelor.DALLENOR.MessageCentral
{
  /// <summary>
  /// The console's message table: a key is looked up in every registered string table.
  /// </summary>
  public static class Resources
  {
    public static string GetString(string key)
    {
      lock (DallenorResources.tables)
      {
        foreach (System.Resources.ResourceManager rm in DallenorResources.tables)
        {
          string text = rm.GetString(key, DallenorResources.Culture);
          if (text != null)
          {
            return text;
          }
        }
      }
      return null;
    }
  }
}
