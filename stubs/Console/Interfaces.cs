// Stand-in for the DALLENOR console's plug-in contracts: what a console host implements and what
// an instrument plug-in gives the host.
using System;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Menus;
using Talrelor.DALLENOR.Remote;

namespace Talrelor.DALLENOR
{
  /// <summary>
  /// The console's MDI parent form.
  /// </summary>
  public interface IParentForm
  {
    bool FreezePainting { set; }
    void SetFormCaption(string caption);
    void SetSchematicSize();
  }

  /// <summary>
  /// An instrument plug-in: its navigator nodes, forms, system toolbar buttons and controls.
  /// </summary>
  public interface IFormManager
  {
    void Initialize(string instId, Form mdiParentForm, EventHandler showSystemHandler, EventHandler showPageHandler);
    TreeNode GetSubSystemNavigatorNode(string configuration);
    void RegisterCallbacks(ConsoleTreeView navigatorTree);
    void SetSystemToolBar(ConsoleToolBar toolBar);
    void SetSystemMenu(MenuControl systemMenu);
    void UpdateSystemGui();
    void ShowForm(string formName);
    void LoadForms();
    bool XmlToText(string xmlIn, out string textOut);
    UserControl ControlPanel { get; }
    UserControl StatusControl { get; }
    ICounterControl[] CounterControls { get; }
    IInstrumentBase Instrument { get; }
    InstrumentImage Image { get; }
    string InstrumentId { get; }
  }

  public interface ILeakDetectors
  {
    LeakDetectorUserControl[] LeakDetControls { get; }
  }

  public interface IConsoleArguments
  {
    string ConsoleArguments { get; set; }
  }

  /// <summary>
  /// An instrument's control on the console's system status page.
  /// </summary>
  public interface IStatusControl
  {
    void UpdateControl();
    string MaintenanceThresholdExceededText { get; }
    int SystemRank { get; }
    void ShowInstDialog(string name, string inputXml, out string outputXml);
  }
}
