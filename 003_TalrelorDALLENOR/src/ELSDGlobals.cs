/*
 * Static helpers for an ELSD instrument. SetLamp reads the lamp state from the remote status XML,
 * asks the user to confirm switching it, and then sends the opposite state. SetLampControl turns a
 * status XML root into the enabled flag and image index of the toolbar's ELSD_SetLamp button.
 * AutoZero forwards an autozero request. Each method catches any exception and writes it to
 * TraceLog instead of rethrowing, so callers get no failure signal.
 */
using System;
using System.Xml;
using System.Windows.Forms;

using Talrelor.DALLENOR;
using Talrelor.DALLENOR.Remote;

namespace Talrelor.DALLENOR
{
  /// <summary>
	/// Summary description for ELSDGlobals.
	/// </summary>
  public class ELSDGlobals
  {
    #region Construction
	    /// <summary>
	    /// The private constructor keeps the class from being instantiated; every member is static.
	    /// </summary>
	    private ELSDGlobals()
    {
    }
    #endregion Construction
    public static void SetLamp(IRemoteELSD iRemote)
    {
      try
      {
        // A null remote skips everything, so no prompt is shown.
        if(iRemote != null)
        {
          string XML = iRemote.ELSDStatusXml;
			    XmlDocument XMLDoc = new XmlDocument();
			    // A null resolver stops the loader from fetching external DTDs or entities that
			    // the status XML refers to.
			    XMLDoc.XmlResolver = null;
			    XMLDoc.LoadXml(XML);
			    XmlNode XMLRootNode = XMLDoc.DocumentElement;

			    //get the lamp info
          string onCaption = Resources.GetICSEnumeration("tLampState", "LampOn_1");
          string powerState = XMLRootNode["Lamp"].InnerText;
          
          // Only an exact match with the localized on caption counts as on; any other text,
          // including an error state, reads as off, so confirming would request the lamp on.
          bool lampIsOn = powerState == onCaption;

          DialogResult result = DallenorMessageBox.Show(String.Format(Resources.GetString("ELSDControlPanel_SetLampCaption"), lampIsOn ? Resources.GetString("ELSDControlPanel_SetLampOn") : Resources.GetString("ELSDControlPanel_SetLampOff")),
            Resources.GetString("ELSDControlPanel_SetLampPrompt"),
            MessageBoxButtons.YesNo, 
            DallenorMessageBox.MessageType.Question,
            null, 
            "Preparing_the_System/Working_with_Instrument_Methods/turning_on_or_off_the_lamp.htm");          if(result == DialogResult.Yes)
          {
              iRemote.SetLamp(!lampIsOn);
          }
        }
      }
      catch(Exception exception)
      {
        // A missing Lamp element makes the indexer return null and InnerText throw; that exception
        // also lands here and is only logged.
        TraceLog.WriteException(exception);
      }
    }

    public static void SetLampControl(ConsoleToolBar toolBar, bool isOffLine, XmlNode XmlStatusRoot)
    {
        SetLampControl(toolBar, isOffLine, XmlStatusRoot, string.Empty);
    }

    /// <summary>
    /// SetLampControl
    /// </summary>
    /// <param name="toolBar">toolbar</param>
    /// <param name="isOffLine">isOffLine</param>
    /// <param name="XmlStatusRoot">XmlStatusRoot</param>
    /// <param name="instID">Instrument ID</param>
    public static void SetLampControl(ConsoleToolBar toolBar, bool isOffLine, XmlNode XmlStatusRoot, string instID)
    {
      if(toolBar == null) return;

      try
      {
        //get the lamp info
        string powerState = XmlStatusRoot["Lamp"].InnerText;
        string onCaption = Resources.GetICSEnumeration("tLampState", "LampOn_1");
        bool lampIsOn = (powerState == onCaption);
        bool lampHasError = powerState == Resources.GetICSEnumeration("tLampState", "LampError_2");
        // The compare is case-sensitive, so only the exact text true counts as exclusive.
        bool exclusive = XmlStatusRoot["IsExclusive"].InnerText == "true";

        // Only enable Lamp setting if not offline, no error and not exclusive
        bool enableLampSetting = !isOffLine && !exclusive && !lampHasError;

        // Error is tested first, so image 2 wins even when the instrument is offline or exclusive.
        // Otherwise a blocked button gets image 1, and an enabled one gets 1 when the lamp is on
        // and 0 when it is off. For example, online, not exclusive and lamp on gives an enabled
        // button with image 1.
        if (lampHasError)
        {
            // Disable lamp setting when there is a lamp error.
            toolBar.EnableButton("ELSD_SetLamp", false);
            toolBar.SetButtonImage("ELSD_SetLamp", 2);
        }
        else if (!enableLampSetting)
        {
            toolBar.EnableButton("ELSD_SetLamp", false);
            toolBar.SetButtonImage("ELSD_SetLamp", 1);
        }
        else
        {
            toolBar.EnableButton("ELSD_SetLamp", true);
            toolBar.SetButtonImage("ELSD_SetLamp", lampIsOn ? 1 : 0);
        }
      }
      catch(Exception exception)
      {
        TraceLog.WriteException(exception);
      }
    }

    public static void AutoZero(IRemoteELSD iRemote)
    {
      try
      {
        iRemote.Autozero();
      }
      catch(Exception exception)
			{
				TraceLog.WriteException(exception);
			}

    }
  }
}
