/*
 * Contract exposing a single read-write string named xsdEqual.
 */
using System.Windows.Controls;

namespace LANBEREL.WpfFormEngine.ExecutionForms
{
    public interface IEqualXSD
    {
        string xsdEqual { get; set; }
    }
}
