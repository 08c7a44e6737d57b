// Stand-in for the DALLENOR console's message box: a Windows Forms MessageBox with the console's
// message types and help topics.
using System.Windows.Forms;

namespace Talrelor.DALLENOR
{
  public static class DallenorMessageBox
  {
    public enum MessageType
    {
      Information = MessageBoxIcon.Information,
      Question = MessageBoxIcon.Question,
      Warning = MessageBoxIcon.Warning
    }

    public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageType type)
    {
      return Show(1, text, caption, buttons, type, null, null);
    }

    public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageType type, string helpFile, string helpKeyword)
    {
      return Show(1, text, caption, buttons, type, helpFile, helpKeyword);
    }

    /// <summary>
    /// defaultButton counts from 1. A help keyword without a help file is a topic in the
    /// current F1 help file.
    /// </summary>
    public static DialogResult Show(int defaultButton, string text, string caption, MessageBoxButtons buttons, MessageType type, string helpFile, string helpKeyword)
    {
      MessageBoxDefaultButton button = (MessageBoxDefaultButton)((defaultButton - 1) * (int)MessageBoxDefaultButton.Button2);
      helpFile = helpFile ?? F1HelpFilter.HelpFile;
      if (helpKeyword == null || helpFile == null)
      {
        return MessageBox.Show(text, caption, buttons, (MessageBoxIcon)type, button);
      }
      return MessageBox.Show(text, caption, buttons, (MessageBoxIcon)type, button, 0, helpFile, HelpNavigator.Topic, helpKeyword);
    }
  }
}
