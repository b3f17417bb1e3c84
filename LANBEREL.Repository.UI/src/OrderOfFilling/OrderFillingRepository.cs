/*
 * Resolves filling-order pages from an XML configuration embedded in the assembly. Each lookup
 * matches a report code, a version contained in the entry's version list and an exact part name,
 * then loads the XAML file found at the entry's relative path under the executing directory. The
 * loaded view gets a new OrderOfFillingViewModel as DataContext, and that view model holds this
 * repository so its GoTo command can resolve sibling parts. The configuration is deserialized on
 * first use and kept for later calls. File opening, config loading and the base directory can be
 * injected through the second constructor.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows;
using System.Windows.Markup;
using System.IO;
using LANBEREL.Repository.UI.OrderOfFilling.Repository.Config;
using System.Xml.Serialization;
using LANBEREL.Utility.Extensions;
using System.Xml.XPath;

namespace LANBEREL.Repository.UI.OrderOfFilling
{
    public class OrderFillingRepository : IOrderFillingRepository
    {
        private Func<string, Stream> _openFileDelegate;
        private Func<OrderFillingConfig> _configAccessor;

        private OrderFillingConfig _config;

        private string _executingDirectory;

        public OrderFillingRepository()
        {
            _openFileDelegate = (path) => File.OpenRead(path);
            // Reads the manifest resource whose full name is given by path and deserializes it
            // into OrderFillingConfig; it runs only when a lookup first needs _config.
            _configAccessor = () =>
            {
                var serializer = new XmlSerializer(typeof(OrderFillingConfig));
                var path = "LANBEREL.Repository.UI.OrderOfFilling.Repository.Config.OrderFillingConfig.xml";
                using(var stream = GetType().Assembly.GetManifestResourceStream(path))
                {
                    return (OrderFillingConfig)serializer.Deserialize(stream);
                }
            };
            _executingDirectory =
                Path.GetDirectoryName(Assembly.GetExecutingAssembly().CodeBase).Substring("file:\\".Length);
        }

        /// <summary>
        /// Injection point for the file opener, config source and base directory, so lookups can
        /// run without the file system or embedded resource.
        /// </summary>
        public OrderFillingRepository(Func<string, Stream> openFileDelegate, Func<OrderFillingConfig> configAccessor, string executingDirectory)
        {
            _openFileDelegate = openFileDelegate;
            _configAccessor = configAccessor;
            _executingDirectory = executingDirectory;
        }
        
        public FrameworkElement GetOrderFillingViewFor(string reportUniqueCode, string version, out IOrderOfFillingViewModel viewModel, string partName = "")
        {
            // Loads the configuration once; later calls find _config already set and reuse it.
            LazyInitializer.EnsureInitialized(ref _config, () => _configAccessor());

            // Part names are compared exactly, so a top-level lookup with the default "" matches
            // only entries whose partPath attribute is present and empty; an entry with no
            // attribute deserializes to null and does not match.
            var orderFillingPath = _config.Orders.FirstOrDefault(x => (x.Identifier == reportUniqueCode && x.ReportVersions.Contains(version)) && x.PartPath == partName).With(x => x.PathToXaml);

            if (orderFillingPath.IsNull())
            {
                throw new Exception("Не найден порядок заполнения.");
            }

            // PathToXaml is treated as relative to the executing directory unless it is itself
            // rooted, in which case Path.Combine returns it unchanged.
            var resourcePath = Path.Combine(_executingDirectory, orderFillingPath);

            using (var stream = _openFileDelegate(resourcePath))
            {
                // Each load gets a fresh view model bound to the same report code, version and
                // this repository, so nested GoTo lookups share the cached configuration.
                viewModel = new OrderOfFillingViewModel(reportUniqueCode, version, this);
                // The cast throws if the XAML root is not a FrameworkElement; the stream is
                // disposed only when this block exits, after XamlReader.Load has read it.
                var view = (FrameworkElement)XamlReader.Load(stream);

                if (view.IsNull())
                {
                    throw new Exception("Некорректный ресурс порядка заполнения.");
                }

                view.DataContext = viewModel;

                return view;
            }
        }

        public bool HasOrderFillingFor(string reportUniqueCode, string version, string partName = "")
        {
            LazyInitializer.EnsureInitialized(ref _config, () => _configAccessor());

            // Same matching rule as GetOrderFillingViewFor, but only reports whether an entry
            // exists, so callers can check before loading and avoid its exception.
            return _config.Orders.Exists(x => x.Identifier == reportUniqueCode && x.ReportVersions.Contains(version) && x.PartPath == partName);
        }
    }
}
