// Stand-in for the DALLENOR console's F1 help filter: remembers the current help file and topic
// and shows them when F1 is pressed.
using System;
using System.Windows.Forms;

namespace Talrelor.DALLENOR
{
  public class F1HelpFilter : IMessageFilter
  {
    const int WM_KEYDOWN = 0x100;
    static Control owner;
    static string keyword;

    static F1HelpFilter()
    {
      Application.AddMessageFilter(new F1HelpFilter());
    }

    internal static string HelpFile { get; private set; }

    public static void GetHelpID(ref string fileName, ref string helpKeyword)
    {
      fileName = HelpFile;
      helpKeyword = keyword;
    }

    /// <summary>
    /// fileName is the help file followed by "::".
    /// </summary>
    public static void SetHelpID(Control control, string fileName, string helpKeyword)
    {
      SetHelpID(control, fileName, helpKeyword, fileName.Substring(0, fileName.IndexOf("::")));
    }

    public static void SetHelpID(Control control, string fileName, string helpKeyword, string helpFile)
    {
      owner = control;
      HelpFile = helpFile;
      keyword = helpKeyword;
    }

    public static void SetPreviousHelpID(string fileName, string helpKeyword)
    {
      HelpFile = fileName;
      keyword = helpKeyword;
    }

    public static void SetDefaultHelpID()
    {
      SetPreviousHelpID(null, null);
      owner = null;
    }

    public static void ShowContextHelp()
    {
      if (HelpFile != null)
      {
        Help.ShowHelp(owner, HelpFile, HelpNavigator.Topic, keyword);
      }
    }

    public bool PreFilterMessage(ref Message m)
    {
      if (m.Msg == WM_KEYDOWN && (Keys)(int)m.WParam == Keys.F1)
      {
        ShowContextHelp();
        return true;
      }
      return false;
    }
  }
}
