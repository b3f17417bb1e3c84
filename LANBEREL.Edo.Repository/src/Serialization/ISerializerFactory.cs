/*
 * Hands out a serializer of type T, chosen by type P.
 */
namespace LANBEREL.Edo.Repository.Serialization {
    public interface ISerializerFactory<T> where T: class {
    	T GetSerializer<P>();
    }
}
