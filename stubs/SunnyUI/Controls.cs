// Stand-in for the SunnyUI control library (not served by any registry here): only the members this program calls.
using System.Windows.Forms;

namespace Sunny.UI
{
    /// <summary>A plain WinForms text box.</summary>
    public class UITextBox : TextBox
    {
    }

    /// <summary>A plain WinForms progress bar.</summary>
    public class UIProcessBar : ProgressBar
    {
    }

    /// <summary>A plain WinForms button.</summary>
    public class UIHeaderButton : Button
    {
    }
}
