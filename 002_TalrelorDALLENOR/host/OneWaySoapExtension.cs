// Part of the web service's host: Mono's ASP.NET never runs a one-way web method (it hands it
// to System.Web.Util.WorkItem.Post, which Mono does not support), so this extension reads the
// call's parameters from the request and runs it itself.
using System;
using System.Globalization;
using System.Reflection;
using System.Web.Services.Protocols;
using System.Xml;

namespace Talrelor.DALLENOR
{
	public class OneWaySoapExtension : SoapExtension
	{
		public override object GetInitializer(Type serviceType)
		{
			return null;
		}

		public override object GetInitializer(LogicalMethodInfo methodInfo, SoapExtensionAttribute attribute)
		{
			return null;
		}

		public override void Initialize(object initializer)
		{
		}

		public override void ProcessMessage(SoapMessage message)
		{
			if (!(message is SoapServerMessage) || message.Stage != SoapMessageStage.BeforeDeserialize || !message.OneWay)
				return;
			XmlDocument request = new XmlDocument();
			request.Load(message.Stream);
			XmlNode call = request.GetElementsByTagName("Body", "http://schemas.xmlsoap.org/soap/envelope/")[0].FirstChild;
			ParameterInfo[] inParameters = message.MethodInfo.InParameters;
			object[] values = new object[inParameters.Length];
			for (int i = 0; i < values.Length; i++)
				values[i] = Convert.ChangeType(call[inParameters[i].Name, call.NamespaceURI].InnerText, inParameters[i].ParameterType, CultureInfo.InvariantCulture);
			message.MethodInfo.Invoke(Activator.CreateInstance(message.MethodInfo.DeclaringType), values);
		}
	}
}
