/*
 * Exposes an ELSD instrument's controls as SOAP web methods, each passing its arguments straight
 * to a remote ELSDCom object reached through .NET remoting on a local TCP port. The BaseInstrCom
 * override creates that proxy and stores it in the field every web method calls.
 */
using System;
using System.Web.Services;
using Talrelor.DALLENOR;

namespace Talrelor.DALLENOR
{
	public class ELSDService : InstrWebControl
	{
		/// <summary>
		/// Set only by the BaseInstrCom getter; the web methods use it as is, so that getter must
		/// have run on this instance first.
		/// </summary>
		private ELSDCom com;

		public ELSDService()
		{
		}

		protected override InstrCom BaseInstrCom
		{
			get 
			{
				// Activator.GetObject builds a proxy without contacting the server, and each read
				// replaces the field with a new proxy.
				this.com = (ELSDCom)Activator.GetObject(typeof(ELSDCom), "Tcp://localhost:8584/ELSDCom");
				return this.com;
			}
		}

		[WebMethod]
		public string GetControlStatusXml(string systemname)
		{
			return this.com.GetControlStatusXml(systemname);
		}

		/// <summary>
		/// OneWay means the caller gets no reply, so errors from the instrument call never reach
		/// the client; the methods below behave the same way.
		/// </summary>
		[WebMethod]
		[System.Web.Services.Protocols.SoapDocumentMethod(OneWay=true)]
		public void ResetInstrument(string systemname)
		{
			this.com.ResetInstrument(systemname);
		}


		[WebMethod]
		[System.Web.Services.Protocols.SoapDocumentMethod(OneWay=true)]
		public void SetGain(string systemname, float gain)
		{
			this.com.SetGain(systemname, gain);
		}


		[WebMethod]
		[System.Web.Services.Protocols.SoapDocumentMethod(OneWay=true)]
		public void SetGas(string systemname, float gas)
		{
			this.com.SetGas(systemname, gas);
		}

		[WebMethod]
		[System.Web.Services.Protocols.SoapDocumentMethod(OneWay=true)]
		public void SetDriftTubeTemperature(string systemname, float temperature, float limit)
		{
			this.com.SetDriftTubeTemperature(systemname, temperature, limit);
		}

		[WebMethod]
		[System.Web.Services.Protocols.SoapDocumentMethod(OneWay=true)]
		public void SetNebulizerTemperature(string systemname, float temperature, float limit)
		{
			this.com.SetNebulizerTemperature(systemname, temperature, limit);
		}

		[WebMethod]
		[System.Web.Services.Protocols.SoapDocumentMethod(OneWay=true)]
		public void SetColumnHeaterTemperature(string systemname, float temperature, float limit)
		{
			this.com.SetColumnHeaterTemperature(systemname, temperature, limit);
		}

		[WebMethod]
		[System.Web.Services.Protocols.SoapDocumentMethod(OneWay=true)]
		public void LampOn(string systemname, bool on)
		{
			this.com.LampOn(systemname, on);
		}

		[WebMethod]
		[System.Web.Services.Protocols.SoapDocumentMethod(OneWay=true)]
		public void AutoZero(string systemname)
		{
			this.com.AutoZero(systemname);
		}
	}
}
