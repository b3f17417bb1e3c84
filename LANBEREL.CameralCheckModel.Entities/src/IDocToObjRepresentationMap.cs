namespace LANBEREL.CameralCheckModel.Entities
{
    /// <summary>
    /// Map from a declaration format to the class of this assembly that its XML content is read
    /// into. The classes stand in the namespace LANBEREL.CameralCheckModel.Entities.&lt;format&gt;,
    /// so the map needs no entries of its own; the tax module registers one instance at start-up.
    /// </summary>
    public interface IDocToObjRepresentationMap
    {
    }

    /// <summary>
    /// Map of the declaration formats of this assembly.
    /// </summary>
    public class DocumentsMaps : IDocToObjRepresentationMap
    {
        private DocumentsMaps()
        {
        }

        public static DocumentsMaps Load()
        {
            return new DocumentsMaps();
        }
    }
}
