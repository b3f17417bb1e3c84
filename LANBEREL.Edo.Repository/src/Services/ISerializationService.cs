/*
 * Turns an entity into a stream with a given encoding, and back again.
 */
using System.IO;
using System.Text;

namespace LANBEREL.Edo.Repository.Services {
    public interface ISerializationService {
        Stream Serialize<T>(T entity, Encoding encoding) where T: class;
        T Deserialize<T>(Stream data) where T: class;
    }
}
