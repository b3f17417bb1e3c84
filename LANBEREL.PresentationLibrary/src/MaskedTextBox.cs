using System.Windows.Controls;

namespace LANBEREL.PresentationLibrary
{
    /// <summary>
    /// Text box for codes entered by mask (a KPP, for instance). In its plain form it keeps the
    /// look and input of a text box.
    /// </summary>
    public class MaskedTextBox : TextBox
    {
    }
}
