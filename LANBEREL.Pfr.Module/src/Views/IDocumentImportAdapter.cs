/*
 * Pairs one document being imported, described by IDocumentInfo, with its attachment documents and
 * its connection. IPfrExchangeImportViewModel lists these objects.
 */
using System.Collections.Generic;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Pfr.LogicLayer.Entities;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Pfr.Module.Views
{
    public interface IDocumentImportAdapter
    {
        /// <summary>
        /// Документ
        /// </summary>
        IDocumentInfo Document { get; }

        /// <summary>
        /// Вложения для документа
        /// </summary>
        ICollection<IDocument> Attachments { get; }

        IConnection Connection { get; }
    }

}
