// Stand-in for the controls of Crownwood.DotNetMagic (a commercial control library), on Windows Forms' Button.
using System.Windows.Forms;

namespace Crownwood.DotNetMagic.Controls
{
	public class ButtonWithStyle : Button
	{
	}
}

namespace Crownwood.DotNetMagic.Common
{
	internal static class NamespaceMember
	{
	}
}

namespace Crownwood.DotNetMagic.Forms
{
	internal static class NamespaceMember
	{
	}
}
