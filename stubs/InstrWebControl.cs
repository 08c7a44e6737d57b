// Stand-in for the instrument web service base of the instrument server's web pages: a
// WebService that reaches its instrument's control object through BaseInstrCom.
using System.Web.Services;

namespace Talrelor.DALLENOR
{
  public abstract class InstrWebControl : WebService
  {
    readonly InstrCom instrCom;

    protected InstrWebControl()
    {
      instrCom = BaseInstrCom;
    }

    protected abstract InstrCom BaseInstrCom { get; }

    [WebMethod]
    public string GetPageControlDefaultsXml(string systemname, string pageName)
    {
      return instrCom.GetPageControlDefaultsXml(systemname, pageName);
    }
  }
}
