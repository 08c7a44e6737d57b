// Stand-in for the DALLENOR console's trace log: lines appended to a log file in the temp folder.
using System;
using System.Diagnostics;
using System.IO;

namespace Talrelor.DALLENOR
{
  public static class TraceLog
  {
    static string path = Path.Combine(Path.GetTempPath(), "DallenorConsoleLog.txt");
    static readonly object sync = new object();

    /// <summary>
    /// Logs to fileName in the temp folder, keeping what it holds when append is true.
    /// </summary>
    public static void Initialize(string fileName, bool append)
    {
      lock (sync)
      {
        path = Path.Combine(Path.GetTempPath(), fileName);
        if (!append)
        {
          File.Delete(path);
        }
      }
    }

    public static void Write(TraceLevel level, string message, string source)
    {
      lock (sync)
      {
        File.AppendAllText(path, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + "\t" + level + "\t" + source + "\t" + message + Environment.NewLine);
      }
    }

    public static void WriteException(Exception ex)
    {
      WriteException(ex, ex.Source);
    }

    public static void WriteException(Exception ex, string source)
    {
      Write(TraceLevel.Error, ex.ToString(), source);
    }
  }
}
