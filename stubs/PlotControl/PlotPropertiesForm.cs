// Stand-in for the plot properties dialog of Talrelor.DALLENOR.PlotControl.
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Talrelor.DALLENOR.PlotControl
{
	/// <summary>
	/// Edits the plot's display properties (those of category "Plot") in place.
	/// </summary>
	internal class PlotPropertiesForm : Form
	{
		private PropertyGrid propertyGrid;
		private Button okButton;

		public PlotPropertiesForm(StatusPlot plot)
		{
			InitializeComponent();
			propertyGrid.SelectedObject = new PlotProperties(plot);
		}

		/// <summary>
		/// The plot as the grid sees it: only its properties of category "Plot".
		/// </summary>
		private class PlotProperties : CustomTypeDescriptor
		{
			private readonly StatusPlot plot;

			public PlotProperties(StatusPlot plot)
			{
				this.plot = plot;
			}

			public override PropertyDescriptorCollection GetProperties()
			{
				return TypeDescriptor.GetProperties(plot, new Attribute[] { new CategoryAttribute(StatusPlot.PropertiesCategory) });
			}

			public override PropertyDescriptorCollection GetProperties(Attribute[] attributes)
			{
				return GetProperties();
			}

			public override object GetPropertyOwner(PropertyDescriptor pd)
			{
				return plot;
			}
		}

		private void InitializeComponent()
		{
			this.propertyGrid = new System.Windows.Forms.PropertyGrid();
			this.okButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// propertyGrid
			// 
			this.propertyGrid.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.propertyGrid.Location = new System.Drawing.Point(8, 8);
			this.propertyGrid.Name = "propertyGrid";
			this.propertyGrid.Size = new System.Drawing.Size(304, 316);
			this.propertyGrid.ToolbarVisible = false;
			// 
			// okButton
			// 
			this.okButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.okButton.Location = new System.Drawing.Point(237, 332);
			this.okButton.Name = "okButton";
			this.okButton.Size = new System.Drawing.Size(75, 23);
			this.okButton.Text = "OK";
			// 
			// PlotPropertiesForm
			// 
			this.AcceptButton = this.okButton;
			this.ClientSize = new System.Drawing.Size(320, 363);
			this.Controls.Add(this.propertyGrid);
			this.Controls.Add(this.okButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
			this.Name = "PlotPropertiesForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Plot Properties";
			this.ResumeLayout(false);
		}
	}
}
