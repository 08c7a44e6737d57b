/*
 * User control that shows the ELSD lamp hours against a maintenance threshold and lets the user
 * change that threshold. UpdateControl pulls both numbers from the remote status XML. Clicking the
 * counter opens a SetMaintenanceLevelForm and, on OK, sends the new threshold back through the
 * same remote, so RemoteELSD must be assigned before either runs.
 */
using System;
using System.Xml;
using System.Windows.Forms;
using System.Globalization;
using System.Drawing.Design;

using Talrelor.DALLENOR;
using Talrelor.DALLENOR.Remote;

namespace Talrelor.DALLENOR
{
  /// <summary>
  /// ELSD Lamp State User Control
  /// </summary>
  public class ELSDLampCounterControl : PMIUserControl
  {
    #region Private Members
    private IRemoteELSD iRemoteELSD;
    #endregion Private Members
    #region Public Properties
    public IRemoteELSD RemoteELSD 
    { 
      get{return iRemoteELSD;} 
      set{iRemoteELSD = value;}
    }
    #endregion Public Properties
    #region Construction
    /// <summary>
    /// Default Constructor
    /// </summary>
    public ELSDLampCounterControl()
    { 
      caption.Text = Resources.GetString("ELSDLampCounter_Caption");
      counter.Units = Resources.GetString("ELSDLampCounter_Units");
      counter.Click+=new EventHandler(lampCounter_Click);
    }
    #endregion Construction
    #region Overidden Methods
    /// <summary>
    /// Updates the state of the control.
    /// </summary>
    public override void UpdateControl()
    {
      string XML = iRemoteELSD.ELSDStatusXml;
      XmlDocument XMLDoc = new XmlDocument();
      XMLDoc.XmlResolver = null;
      XMLDoc.LoadXml(XML);
      XmlNode XMLRootNode = XMLDoc.DocumentElement;

      // Invariant culture makes a value such as 1234.5 parse the same under any UI culture; a
      // missing element or unparsable text throws, and this method catches nothing.
      counter.Value = Convert.ToDouble(XMLRootNode["LampHours"].InnerText, NumberFormatInfo.InvariantInfo);
      counter.Threshold = Convert.ToDouble(XMLRootNode["LampHoursThreshold"].InnerText, NumberFormatInfo.InvariantInfo);
    }
    #endregion Overidden Methods
    #region Event Handlers
    private void lampCounter_Click(object sender, EventArgs e)
    {
      try
      {
        SetMaintenanceLevelForm smlf = null;
        // Only the exact type ACQ-ELSD picks the acqelsd help file; any other type uses the elsd
        // help file overload.
        if (iRemoteELSD.InstrumentType == "ACQ-ELSD")
        {
          smlf = new SetMaintenanceLevelForm(Resources.GetString("LampCounter_Prompt"),
            counter, "acqelsd.chm::", "Preparing_the_ELS_Detector/configuring_the_lamp_life_maintenance_threshold.htm");
        }
        else
        {
            smlf = new SetMaintenanceLevelForm(Resources.GetString("LampCounter_Prompt"),
              counter, "elsd.chm::", "Preparing_the_ELS_Detector/configuring_the_lamp_life_maintenance_threshold.htm", "elsd.chm");
        }
        smlf.Title = Resources.GetString("LampCounter_Caption");
        smlf.Minimum = 0.0f;
        // The dialog limits the threshold to the range 0 through 50000.
        smlf.Maximum = 50000.0f;
        if(smlf.ShowDialog() == DialogResult.OK)
        {
          // Only OK sends a value; the int cast drops any fraction, so 1500.7 is sent as 1500.
          iRemoteELSD.SetLampHoursThreshold((float)(int)smlf.Setting);
        }
        smlf.Dispose();
      }
      catch(Exception exception)
      {
				TraceLog.WriteException(exception);
      }
    }
    #endregion Event Handlers
  }
}
