using System;
using System.Collections.Generic;
using System.Linq;
using LANBEREL.Infrastructure.Interface.DocumentExport;

namespace LANBEREL.Infrastructure.LogicLayer.DocumentExport
{
    /// <summary>
    /// Exporters registered by the modules; a document goes to the first one that can export it.
    /// </summary>
    public class DocumentExporterSet : IDocumentExporterSet
    {
        private readonly List<IDocumentExporter> _exporters = new List<IDocumentExporter>();

        public void RegisterExporter(IDocumentExporter exporter)
        {
            lock (_exporters)
            {
                _exporters.Add(exporter);
            }
        }

        public IDocumentExporter GetExporterFor(Guid documentIdentifier)
        {
            lock (_exporters)
            {
                return _exporters.FirstOrDefault(e => e.CanExport(documentIdentifier));
            }
        }
    }
}
