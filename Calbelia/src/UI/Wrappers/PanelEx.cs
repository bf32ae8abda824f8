using System.Windows.Forms;

namespace Calbelia.UI.Wrappers
{
  /// <summary>
  /// The panel of the page previews.
  /// </summary>
  public class PanelEx : Panel
  {
  }
}
