// Stand-in for Talrelor.DALLENOR.StatusPlot, the live status plot of the DALLENOR console, on ZedGraph's ZedGraphControl.
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Talrelor.DALLENOR.PlotControl;
using Talrelor.DALLENOR.PlotControl.PointFilters;
using Talrelor.DALLENOR.Remote;
using ZedGraph;

namespace Talrelor.DALLENOR
{
	/// <summary>
	/// Plots the CurrentSignal of each instrument named to Initialize against elapsed minutes,
	/// sampled every SampleIntervalMs while EnableUpdates is set. Unzoomed, the x axis follows the
	/// last WindowMinutes; zooming, saving and printing are ZedGraph's.
	/// </summary>
	public class StatusPlot : UserControl
	{
		public delegate void ZoomChangedEventHandler(object sender, EventArgs e);

		internal const string PropertiesCategory = "Plot";

		private IContainer components;
		private ZedGraphControl graph;
		private Timer sampleTimer;
		private readonly Stopwatch clock = new Stopwatch();
		private readonly Color[] pens = new Color[10];
		private IInstrumentBase[] instruments = new IInstrumentBase[0];
		private string pressureUnits;
		private double pressureConversionFactor;
		private double windowMinutes = 10;
		private string gridLineStyle = "NONE";
		private bool gridLinesPerMinorTick;
		private bool fullMenu = true;

		public event ZoomChangedEventHandler ZoomChanged;

		public StatusPlot()
		{
			InitializeComponent();
			GraphPane pane = graph.GraphPane;
			pane.Title.Text = "";
			pane.XAxis.Title.Text = "Minutes";
			pane.YAxis.Title.Text = "Signal";
			ApplyGrid();
			ShowWindow(0);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.graph = new ZedGraph.ZedGraphControl();
			this.sampleTimer = new System.Windows.Forms.Timer(this.components);
			this.SuspendLayout();
			// 
			// graph
			// 
			this.graph.Dock = System.Windows.Forms.DockStyle.Fill;
			this.graph.Name = "graph";
			this.graph.ZoomEvent += new ZedGraph.ZedGraphControl.ZoomEventHandler(this.graph_ZoomEvent);
			this.graph.MouseMoveEvent += new ZedGraph.ZedGraphControl.ZedMouseEventHandler(this.graph_MouseMoveEvent);
			this.graph.ContextMenuBuilder += new ZedGraph.ZedGraphControl.ContextMenuBuilderEventHandler(this.graph_ContextMenuBuilder);
			// 
			// sampleTimer
			// 
			this.sampleTimer.Interval = 100;
			this.sampleTimer.Tick += new System.EventHandler(this.sampleTimer_Tick);
			// 
			// StatusPlot
			// 
			this.Controls.Add(this.graph);
			this.Name = "StatusPlot";
			this.Size = new System.Drawing.Size(400, 300);
			this.ResumeLayout(false);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		#region Designer properties

		public bool EnableUpdates
		{
			get { return sampleTimer.Enabled; }
			set { sampleTimer.Enabled = value; }
		}

		/// <summary>
		/// Without the full menu, the plot's own context menu keeps only its view and zoom items.
		/// </summary>
		public bool FullMenu
		{
			get { return fullMenu; }
			set { fullMenu = value; }
		}

		[Category(PropertiesCategory)]
		public bool GridLinesPerMinorTick
		{
			get { return gridLinesPerMinorTick; }
			set { gridLinesPerMinorTick = value; ApplyGrid(); }
		}

		/// <summary>
		/// "NONE" hides the grid; any other style shows it.
		/// </summary>
		[Category(PropertiesCategory)]
		public string GridLineStyle
		{
			get { return gridLineStyle; }
			set { gridLineStyle = value; ApplyGrid(); }
		}

		public int HoverTimePause { get; set; }
		public int HoverTimeStart { get; set; }
		public string InitialXml { get; set; }
		public bool InWindowForm { get; set; }

		/// <summary>
		/// The number of points each curve keeps; the oldest go first.
		/// </summary>
		public int MaxPoints { get; set; } = 2000;

		[Category(PropertiesCategory)] public Color PenDataLine1 { get { return pens[0]; } set { SetPen(0, value); } }
		[Category(PropertiesCategory)] public Color PenDataLine2 { get { return pens[1]; } set { SetPen(1, value); } }
		[Category(PropertiesCategory)] public Color PenDataLine3 { get { return pens[2]; } set { SetPen(2, value); } }
		[Category(PropertiesCategory)] public Color PenDataLine4 { get { return pens[3]; } set { SetPen(3, value); } }
		[Category(PropertiesCategory)] public Color PenDataLine5 { get { return pens[4]; } set { SetPen(4, value); } }
		[Category(PropertiesCategory)] public Color PenDataLine6 { get { return pens[5]; } set { SetPen(5, value); } }
		[Category(PropertiesCategory)] public Color PenDataLine7 { get { return pens[6]; } set { SetPen(6, value); } }
		[Category(PropertiesCategory)] public Color PenDataLine8 { get { return pens[7]; } set { SetPen(7, value); } }
		[Category(PropertiesCategory)] public Color PenDataLine9 { get { return pens[8]; } set { SetPen(8, value); } }
		[Category(PropertiesCategory)] public Color PenDataLine10 { get { return pens[9]; } set { SetPen(9, value); } }

		public string PlotId { get; set; }

		public string PlotImagePath { get; set; }

		[Category(PropertiesCategory)]
		public string PlotLabel
		{
			get { return graph.GraphPane.Title.Text; }
			set { graph.GraphPane.Title.Text = value; graph.Invalidate(); }
		}

		public object PropPage { get; set; }
		public float SampleInterval { get; set; }

		[Category(PropertiesCategory)]
		public int SampleIntervalMs
		{
			get { return sampleTimer.Interval; }
			set { sampleTimer.Interval = value; }
		}

		public string SelectedGrobId { get; set; }
		public string SessionId { get; set; }
		public bool StoreDrawDefInIso { get; set; }
		public string SystemName { get; set; }

		[Category(PropertiesCategory)]
		public bool UseScrollBars
		{
			get { return graph.IsShowHScrollBar; }
			set { graph.IsShowHScrollBar = value; graph.IsShowVScrollBar = value; graph.IsAutoScrollRange = value; }
		}

		public string VisibleChromatogramsXml { get; set; }

		[Category(PropertiesCategory)]
		public double WindowMinutes
		{
			get { return windowMinutes; }
			set { windowMinutes = value; }
		}

		#endregion

		/// <summary>
		/// Starts a curve for each named instrument of the system and restarts the clock.
		/// </summary>
		public void Initialize(IRemote remote, string[] names, string pressureUnits, double pressureConversionFactor)
		{
			GraphPane pane = graph.GraphPane;
			pane.CurveList.Clear();
			instruments = new IInstrumentBase[names.Length];
			for (int i = 0; i < names.Length; i++)
			{
				instruments[i] = remote.GetRemoteInterface(names[i]);
				pane.AddCurve(names[i], new RollingPointPairList(MaxPoints), pens[i % pens.Length], SymbolType.None);
			}
			SetPressureConversion(pressureUnits, pressureConversionFactor);
			clock.Restart();
			ShowWindow(0);
			graph.AxisChange();
			graph.Invalidate();
		}

		/// <summary>
		/// The console's pressure units and the factor from the instruments' pressure to them.
		/// </summary>
		public void SetPressureConversion(string pressureUnits, double pressureConversionFactor)
		{
			this.pressureUnits = pressureUnits;
			this.pressureConversionFactor = pressureConversionFactor;
		}

		public int ZoomDepth
		{
			get { return graph.GraphPane.ZoomStack.Count; }
		}

		public void PopZoom()
		{
			graph.ZoomOut(graph.GraphPane);
		}

		public void ResetFullView()
		{
			graph.ZoomOutAll(graph.GraphPane);
		}

		public void Print(string title)
		{
			GraphPane pane = graph.GraphPane;
			string label = pane.Title.Text;
			pane.Title.Text = title;
			graph.PrintDocument.DocumentName = title;
			graph.DoPrint();
			pane.Title.Text = label;
		}

		public void MenuClickSaveAs(object sender, EventArgs e)
		{
			graph.SaveAsBitmap();
		}

		public void MenuClickPlotProperties(object sender, EventArgs e)
		{
			using (PlotPropertiesForm form = new PlotPropertiesForm(this))
			{
				form.ShowDialog(FindForm());
			}
		}

		protected override void OnBackColorChanged(EventArgs e)
		{
			base.OnBackColorChanged(e);
			graph.GraphPane.Fill = new Fill(BackColor);
		}

		private void SetPen(int index, Color color)
		{
			pens[index] = color;
			if (index < graph.GraphPane.CurveList.Count)
				graph.GraphPane.CurveList[index].Color = color;
			graph.Invalidate();
		}

		private void ApplyGrid()
		{
			bool visible = gridLineStyle != "NONE";
			foreach (Axis axis in new Axis[] { graph.GraphPane.XAxis, graph.GraphPane.YAxis })
			{
				axis.MajorGrid.IsVisible = visible;
				axis.MinorGrid.IsVisible = visible && gridLinesPerMinorTick;
			}
			graph.Invalidate();
		}

		private void ShowWindow(double minutes)
		{
			Scale x = graph.GraphPane.XAxis.Scale;
			x.Min = Math.Max(0, minutes - windowMinutes);
			x.Max = x.Min + windowMinutes;
		}

		private void sampleTimer_Tick(object sender, EventArgs e)
		{
			double minutes = clock.Elapsed.TotalMinutes;
			for (int i = 0; i < instruments.Length; i++)
			{
				double signal;
				if (instruments[i] != null && CurrentSignalFilter.TryRead(instruments[i], out signal))
					graph.GraphPane.CurveList[i].AddPoint(minutes, signal);
			}
			if (ZoomDepth == 0)
				ShowWindow(minutes);
			graph.AxisChange();
			graph.Invalidate();
		}

		private void graph_ZoomEvent(ZedGraphControl sender, ZoomState oldState, ZoomState newState)
		{
			ZoomChanged?.Invoke(this, EventArgs.Empty);
		}

		/// <summary>
		/// A zoom drag goes without its rubber band, which ZedGraph draws through gdi32, missing
		/// under Mono; the zoom itself is ZedGraph's on mouse up.
		/// </summary>
		private bool graph_MouseMoveEvent(ZedGraphControl sender, MouseEventArgs e)
		{
			return e.Button == MouseButtons.Left && ModifierKeys == Keys.None;
		}

		private void graph_ContextMenuBuilder(ZedGraphControl sender, ContextMenuStrip menuStrip, Point mousePt, ZedGraphControl.ContextMenuObjectState objState)
		{
			if (fullMenu)
				return;
			for (int i = menuStrip.Items.Count - 1; i >= 0; i--)
			{
				string tag = menuStrip.Items[i].Tag as string;
				if (tag == "copy" || tag == "page_setup" || tag == "print" || tag == "save_as")
					menuStrip.Items.RemoveAt(i);
			}
		}
	}
}
