// Stand-in for the page base of the compact page framework (CompactUtilities): a status page that updates itself from its instrument once a second.
using System;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;

namespace Talrelor.DALLENOR.CompactUtilities
{
	/// <summary>
	/// A page with a lamp: the page framework gives it a lamp button.
	/// </summary>
	public interface ILamp
	{
		bool LampOn { get; set; }
		void SetLamp(bool on);
	}

	public abstract class UpdatingPageControl : UserControl
	{
		public delegate void UpdateUserControlsDelegate(string controlDefaultsXml);

		private Timer timer;
		private bool defaultsApplied;

		public string SystemName { get; set; }

		/// <summary>
		/// Raised after each update cycle.
		/// </summary>
		public event EventHandler Updated;

		/// <summary>
		/// Starts the update cycle, which runs once a second while SystemName is set.
		/// </summary>
		protected void Initialize()
		{
			timer = new Timer();
			timer.Interval = 1000;
			timer.Tick += delegate
			{
				if (SystemName == null)
					return;
				try
				{
					UpdatePage();
				}
				catch (Exception)
				{
				}
			};
			timer.Start();
		}

		/// <summary>
		/// One update cycle: the page's control defaults until they have been applied, then its
		/// status, shown on its controls.
		/// </summary>
		public void UpdatePage()
		{
			if (!defaultsApplied)
				defaultsApplied = InitializeDefaults();
			XmlNode status = null;
			instrumentSpecificUpdate(ref status);
			UpdateControls(status);
			if (Updated != null)
				Updated(this, EventArgs.Empty);
		}

		public abstract bool InitializeDefaults();

		public abstract void instrumentSpecificUpdate(ref XmlNode xn);

		/// <summary>
		/// Shows the status: the first child of the root holds an element for each control, named
		/// as the control, and GeneralStatus/LampOn for an ILamp page.
		/// </summary>
		public virtual void UpdateControls(object statusXMLNode)
		{
			XmlDocument doc = statusXMLNode as XmlDocument;
			if (doc == null)
				return;
			XmlNode status = doc.DocumentElement.FirstChild;
			foreach (XmlNode element in status.ChildNodes)
			{
				Control control = Controls[element.Name];
				if (control is ControllerReadbackLabel)
					((ControllerReadbackLabel)control).ShowStatus(element.InnerText);
				else if (control is LEDStatusControl)
					((LEDStatusControl)control).CurrentLEDState = (LEDState)Enum.Parse(typeof(LEDState), element.InnerText.Replace(" ", ""));
			}
			XmlNode lampOn = status.SelectSingleNode("GeneralStatus/LampOn");
			if (this is ILamp && lampOn != null)
				((ILamp)this).LampOn = bool.Parse(lampOn.InnerText);
		}

		/// <summary>
		/// Applies the control defaults: each Control element names a control, and each of its
		/// children a property of it with its invariant value.
		/// </summary>
		protected void UpdateUserControls(string controlDefaultsXml)
		{
			XmlDocument doc = new XmlDocument();
			doc.LoadXml(controlDefaultsXml);
			foreach (XmlElement defaults in doc.DocumentElement.SelectNodes("Control"))
			{
				Control control = Controls[defaults.GetAttribute("Name")];
				if (control == null)
					continue;
				foreach (XmlElement property in defaults.ChildNodes)
				{
					PropertyInfo p = control.GetType().GetProperty(property.Name);
					p.SetValue(control, TypeDescriptor.GetConverter(p.PropertyType).ConvertFromInvariantString(property.InnerText), null);
				}
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && timer != null)
				timer.Dispose();
			base.Dispose(disposing);
		}
	}
}
