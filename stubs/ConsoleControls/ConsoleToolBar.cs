// Stand-in for the DALLENOR console's toolbar (ConsoleToolBar) and navigator tree (ConsoleTreeView).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Talrelor.DALLENOR
{
	/// <summary>
	/// A vertical toolbar at the left of a form. Buttons are found by their kind, by their kind and
	/// instrument id, or by their tag string. Each kind has three faces (image 0, 1, 2). A click runs
	/// the button's delegate and then ToolButtonClick, both with the button (a ToolStripItem whose
	/// Name is the kind) as sender.
	/// </summary>
	public class ConsoleToolBar : ToolStrip
	{
		public enum ToolButton
		{
			Spacer, StopFlow, Lamp, Lit, Home, Plot, Normal, ZoomUp, BubbleGood, Dynamic
		}

		public delegate void ToolButtonDelegate(object sender, EventArgs e);

		public event EventHandler ToolButtonClick;

		private class ToolBarButton : ToolStripButton
		{
			public ToolButton Kind;
			public string InstrumentId;
			public ToolButtonDelegate Handler;
			public readonly Image[] Faces = new Image[3];
		}

		private static readonly Color[] faceColors = { Color.LightSteelBlue, Color.Gold, Color.Tomato };

		public ConsoleToolBar(Size size, ToolButton[] buttons)
		{
			Dock = DockStyle.Left;
			LayoutStyle = ToolStripLayoutStyle.VerticalStackWithOverflow;
			GripStyle = ToolStripGripStyle.Hidden;
			RenderMode = ToolStripRenderMode.System;
			ImageScalingSize = new Size(32, 24);
			BackColor = Color.FromArgb(213, 223, 238);
			Height = size.Height;
			foreach (ToolButton kind in buttons)
			{
				if (kind == ToolButton.Spacer)
				{
					Items.Add(new ToolStripSeparator());
				}
				else
				{
					AddButton(kind, null, null);
				}
			}
		}

		/// <summary>
		/// Adds a button of a kind; a text is shown beside its image and as its tooltip.
		/// </summary>
		public void AddButton(ToolButton kind, string text, string tag)
		{
			ToolBarButton button = new ToolBarButton();
			button.Kind = kind;
			button.Name = kind.ToString();
			button.Tag = tag;
			button.Text = text;
			button.ToolTipText = text;
			button.DisplayStyle = text == null ? ToolStripItemDisplayStyle.Image : ToolStripItemDisplayStyle.ImageAndText;
			for (int i = 0; i < 3; i++)
			{
				button.Faces[i] = Face(kind, faceColors[i]);
			}
			button.Image = button.Faces[0];
			button.Click += new EventHandler(Button_Click);
			Items.Add(button);
		}

		private static Image Face(ToolButton kind, Color color)
		{
			string caption;
			switch (kind)
			{
				case ToolButton.StopFlow: caption = "Stop"; break;
				case ToolButton.Lit:
				case ToolButton.BubbleGood: caption = "Zero"; break;
				case ToolButton.Normal: caption = "Full"; break;
				case ToolButton.ZoomUp: caption = "Zoom"; break;
				case ToolButton.Dynamic: caption = ""; break;
				default: caption = kind.ToString(); break;
			}
			Bitmap face = new Bitmap(32, 24);
			using (Graphics g = Graphics.FromImage(face))
			using (Brush brush = new SolidBrush(color))
			using (Font font = new Font(Control.DefaultFont.FontFamily, 7f, FontStyle.Bold))
			{
				g.FillRectangle(brush, 0, 0, 31, 23);
				g.DrawRectangle(Pens.SteelBlue, 0, 0, 31, 23);
				TextRenderer.DrawText(g, caption, font, new Rectangle(0, 0, 32, 24), Color.Navy,
					TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine);
			}
			return face;
		}

		private void Button_Click(object sender, EventArgs e)
		{
			ToolBarButton button = (ToolBarButton)sender;
			if (button.Handler != null)
			{
				button.Handler(button, e);
			}
			if (ToolButtonClick != null)
			{
				ToolButtonClick(button, e);
			}
		}

		private List<ToolBarButton> Find(Predicate<ToolBarButton> match)
		{
			List<ToolBarButton> found = new List<ToolBarButton>();
			foreach (ToolStripItem item in Items)
			{
				ToolBarButton button = item as ToolBarButton;
				if (button != null && match(button))
				{
					found.Add(button);
				}
			}
			return found;
		}

		public void SetButtonDelegate(ToolButton kind, ToolButtonDelegate handler)
		{
			foreach (ToolBarButton button in Find(b => b.Kind == kind))
			{
				button.Handler = handler;
			}
		}

		/// <summary>
		/// Gives the last added button of the kind its delegate and the instrument id it belongs to.
		/// </summary>
		public void SetButtonDelegate(ToolButton kind, ToolButtonDelegate handler, string instrumentId)
		{
			List<ToolBarButton> buttons = Find(b => b.Kind == kind);
			ToolBarButton button = buttons[buttons.Count - 1];
			button.Handler = handler;
			button.InstrumentId = instrumentId;
		}

		public void SetButtonTag(ToolButton kind, string tag)
		{
			foreach (ToolBarButton button in Find(b => b.Kind == kind))
			{
				button.Tag = tag;
			}
		}

		public void SetButtonTooltip(ToolButton kind, string text)
		{
			foreach (ToolBarButton button in Find(b => b.Kind == kind))
			{
				button.ToolTipText = text;
			}
		}

		public void EnableButton(ToolButton kind, bool enable)
		{
			Enable(Find(b => b.Kind == kind), enable);
		}

		public void EnableButton(ToolButton kind, bool enable, string instrumentId)
		{
			Enable(Find(b => b.Kind == kind && b.InstrumentId == instrumentId), enable);
		}

		public void EnableButton(string tag, bool enable)
		{
			Enable(Find(b => (b.Tag as string) == tag), enable);
		}

		/// <summary>
		/// Disables the buttons with the tag while their instrument is offline.
		/// </summary>
		public void SetOffline(string tag, bool offline)
		{
			EnableButton(tag, !offline);
		}

		public void SetButtonImage(ToolButton kind, int index)
		{
			ShowFace(Find(b => b.Kind == kind), index);
		}

		public void SetButtonImage(string tag, int index)
		{
			ShowFace(Find(b => (b.Tag as string) == tag), index);
		}

		private static void Enable(List<ToolBarButton> buttons, bool enable)
		{
			foreach (ToolBarButton button in buttons)
			{
				button.Enabled = enable;
			}
		}

		private static void ShowFace(List<ToolBarButton> buttons, int index)
		{
			foreach (ToolBarButton button in buttons)
			{
				if (button.Image != button.Faces[index])
				{
					button.Image = button.Faces[index];
				}
			}
		}
	}

	/// <summary>
	/// The console's navigator tree: selecting a node runs the callback registered for the path of
	/// node Names from the root to it, joined with "|".
	/// </summary>
	public class ConsoleTreeView : TreeView
	{
		public delegate void TreeViewDelegate();

		private readonly Dictionary<string, TreeViewDelegate> callbacks = new Dictionary<string, TreeViewDelegate>();

		public void SetCallback(string namePath, TreeViewDelegate callback)
		{
			callbacks[namePath] = callback;
		}

		protected override void OnAfterSelect(TreeViewEventArgs e)
		{
			base.OnAfterSelect(e);
			string path = e.Node.Name;
			for (TreeNode node = e.Node.Parent; node != null; node = node.Parent)
			{
				path = node.Name + "|" + path;
			}
			TreeViewDelegate callback;
			if (callbacks.TryGetValue(path, out callback))
			{
				callback();
			}
		}
	}
}
