/*
 * Maps a document to an object representation, returned as a plain object.
 */
using LANBEREL.Pfr.DAL.Entities;

namespace LANBEREL.Pfr.LogicLayer.DocumentObjectRepresentation
{
    public interface IDocToObjRepresentationFactory
    {
        object GetObjectRepresentationFor(IDocument document);
    }
}
