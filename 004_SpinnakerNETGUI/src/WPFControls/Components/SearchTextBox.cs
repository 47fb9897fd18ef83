using System.Windows.Controls;

namespace SpinnakerNET.GUI.WPFControls.Components
{
    /// <summary>
    /// The text box the property grid and the log viewer search with.
    /// </summary>
    public class SearchTextBox : TextBox
    {
    }
}
