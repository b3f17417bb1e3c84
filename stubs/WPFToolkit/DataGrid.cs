// Stand-in replacement for the WPF Toolkit (assembly WPFToolkit, namespace Microsoft.Windows.Controls):
// its DataGrid, handed on to the DataGrid that WPF itself has carried since .NET 4, which keeps
// that grid's look and behaviour.
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.microsoft.com/wpf/2008/toolkit", "Microsoft.Windows.Controls")]

namespace Microsoft.Windows.Controls
{
    public class DataGrid : System.Windows.Controls.DataGrid
    {
    }

    public class DataGridTemplateColumn : System.Windows.Controls.DataGridTemplateColumn
    {
    }
}
