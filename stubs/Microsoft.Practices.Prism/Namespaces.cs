// Replacement for Prism 4 (Microsoft.Practices.Prism), which no registry here serves: files of
// the product import these namespaces without using anything from them; the markers keep the
// namespaces there. The XAML namespace of the composite application library maps to the regions.
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://www.codeplex.com/CompositeWPF", "Microsoft.Practices.Prism.Regions")]

namespace Microsoft.Practices.Prism.EventAggregation
{
    internal static class NamespaceMarker
    {
    }
}

namespace Microsoft.Practices.Prism.Mvvm
{
    internal static class NamespaceMarker
    {
    }
}

namespace Microsoft.Practices.Prism.Services
{
    internal static class NamespaceMarker
    {
    }
}
