// Stand-in for the menus of Crownwood.DotNetMagic (a commercial menu library), on Windows Forms' ToolStrip menus.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Crownwood.DotNetMagic.Menus
{
	/// <summary>
	/// One menu entry; the text "-" makes a separator. Update is raised just before the menu
	/// holding it opens.
	/// </summary>
	public class MenuCommand
	{
		internal readonly ToolStripItem item;

		public event EventHandler Click;
		public event EventHandler Update;

		public MenuCommand(string text) : this(text, null)
		{
		}

		public MenuCommand(string text, EventHandler clickHandler)
		{
			if (text == "-")
			{
				item = new ToolStripSeparator();
			}
			else
			{
				ToolStripMenuItem menuItem = new ToolStripMenuItem(text);
				MenuCommands = new MenuCommandCollection(menuItem.DropDownItems);
				menuItem.Click += (s, e) => Click?.Invoke(this, e);
				menuItem.DropDownOpening += (s, e) => MenuCommands.RaiseUpdate();
				item = menuItem;
			}
			Click += clickHandler;
		}

		public MenuCommandCollection MenuCommands { get; }

		public string Text
		{
			get { return item.Text; }
			set { item.Text = value; }
		}

		public bool Enabled
		{
			get { return item.Enabled; }
			set { item.Enabled = value; }
		}

		public bool Visible
		{
			get { return item.Available; }
			set { item.Available = value; }
		}

		internal void RaiseUpdate()
		{
			Update?.Invoke(this, EventArgs.Empty);
		}
	}

	/// <summary>
	/// The commands of a menu, kept in step with the items of the menu that shows them.
	/// </summary>
	public class MenuCommandCollection
	{
		private readonly List<MenuCommand> commands = new List<MenuCommand>();
		private readonly ToolStripItemCollection items;

		internal MenuCommandCollection(ToolStripItemCollection items)
		{
			this.items = items;
		}

		public void Add(MenuCommand command)
		{
			commands.Add(command);
			items.Add(command.item);
		}

		public void AddRange(MenuCommand[] commands)
		{
			foreach (MenuCommand command in commands)
				Add(command);
		}

		internal void RaiseUpdate()
		{
			foreach (MenuCommand command in commands)
				command.RaiseUpdate();
		}
	}

	/// <summary>
	/// A menu bar on the form it is added to.
	/// </summary>
	public class MenuControl : MenuStrip
	{
		public MenuControl()
		{
			MenuCommands = new MenuCommandCollection(Items);
			MenuActivate += (s, e) => MenuCommands.RaiseUpdate();
		}

		public MenuCommandCollection MenuCommands { get; }
	}

	/// <summary>
	/// A context menu shown at a screen point.
	/// </summary>
	public class PopupMenu
	{
		private readonly ContextMenuStrip strip = new ContextMenuStrip();

		public PopupMenu()
		{
			MenuCommands = new MenuCommandCollection(strip.Items);
			strip.Opening += (s, e) => MenuCommands.RaiseUpdate();
		}

		public MenuCommandCollection MenuCommands { get; }

		public void TrackPopup(Point screenPos)
		{
			strip.Show(screenPos);
		}
	}
}
