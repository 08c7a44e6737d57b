/*
 * Shows the ELSD picture with two LED boxes inside an InstrumentImage. The module-name constructor
 * fills the base fields for the picture, the normal and glow bitmaps, the LED boxes and their
 * positions, then calls InitializeBase with the LED count. The default constructor only builds the
 * layout and logs any exception.
 */
#region using

using System;
using System.ComponentModel;
using Talrelor.DALLENOR.LogWriter;
using System.Drawing;
using System.Resources;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Windows.Forms;

#endregion

namespace Talrelor.DALLENOR
{
	/// <summary>
	/// encapsules the ELSD InstrumentImage subclass.
	/// </summary>
	public class ElsdInstrumentImage : InstrumentImage
	{
		#region Fields

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.PictureBox elsdPictureBox;
		private System.Windows.Forms.PictureBox ledPictureBox1;
		private System.Windows.Forms.PictureBox ledPictureBox2;

		#endregion

		#region Constructor

		/// <summary>
		/// default constructor
		/// </summary>
		public ElsdInstrumentImage()
		{
			try
			{
				//
				// Required for Windows Form Designer support
				//
				InitializeComponent();
			}
			catch (System.Exception e)
			{
				TraceLog.WriteException(e);
			}
		}

		public ElsdInstrumentImage(string moduleName):base(moduleName)
		{
			// This has to run first, because every line below reads the picture boxes it creates.
			InitializeComponent();
			pictureBox = elsdPictureBox;

			ToolTipText =  Resources.GetString("ELSDName");

			System.Reflection.Assembly thisExe;
			thisExe = this.GetType().Assembly;
			// The normal and highlighted images come from embedded resources in this assembly.
			System.IO.Stream file = thisExe.GetManifestResourceStream("Talrelor.DALLENOR.Images.Elsd.gif");
			bitmap = new Bitmap(file);
			file = thisExe.GetManifestResourceStream("Talrelor.DALLENOR.Images.ELSDglow.gif");
			bitmapHighLighted = new Bitmap(file);
			leds = new PictureBox[]{this.ledPictureBox1,this.ledPictureBox2};
			// Records where the designer placed the LEDs.
			ledLocations = new Point[]{ledPictureBox1.Location,ledPictureBox2.Location};

			// Runs last, after leds is filled, and passes its length of 2.
			base.InitializeBase(leds.Length);
		}


		#endregion

		#region methods

		/// <summary>
		/// Dispose
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#endregion

		#region Component Designer generated code

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ElsdInstrumentImage));
			this.elsdPictureBox = new System.Windows.Forms.PictureBox();
			this.ledPictureBox1 = new System.Windows.Forms.PictureBox();
			this.ledPictureBox2 = new System.Windows.Forms.PictureBox();
			((System.ComponentModel.ISupportInitialize)(this.elsdPictureBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ledPictureBox1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ledPictureBox2)).BeginInit();
			this.SuspendLayout();
			//
			// elsdPictureBox
			//
			resources.ApplyResources(this.elsdPictureBox, "elsdPictureBox");
			this.elsdPictureBox.Name = "elsdPictureBox";
			this.elsdPictureBox.TabStop = false;
			//
			// ledPictureBox1
			//
			resources.ApplyResources(this.ledPictureBox1, "ledPictureBox1");
			this.ledPictureBox1.Name = "ledPictureBox1";
			this.ledPictureBox1.TabStop = false;
			//
			// ledPictureBox2
			//
			resources.ApplyResources(this.ledPictureBox2, "ledPictureBox2");
			this.ledPictureBox2.Name = "ledPictureBox2";
			this.ledPictureBox2.TabStop = false;
			//
			// ElsdInstrumentImage
			//
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.ledPictureBox2);
			this.Controls.Add(this.ledPictureBox1);
			this.Controls.Add(this.elsdPictureBox);
			this.Name = "ElsdInstrumentImage";
			((System.ComponentModel.ISupportInitialize)(this.elsdPictureBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ledPictureBox1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ledPictureBox2)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion
	}
}
