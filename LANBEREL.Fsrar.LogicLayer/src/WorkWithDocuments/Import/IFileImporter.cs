/*
 * Turns a file's name and content stream into a document tied to the target connection.
 */
using System.IO;
using LANBEREL.Fsrar.DAL.Entities;

namespace LANBEREL.Fsrar.LogicLayer.WorkWithDocuments.Import
{
    /// <summary>
    /// Контракт импортера.
    /// </summary>
    public interface IFileImporter
    {
       IDocument Import(string fileName, Stream fileContent, IConnection targetConnection);
    }
}
