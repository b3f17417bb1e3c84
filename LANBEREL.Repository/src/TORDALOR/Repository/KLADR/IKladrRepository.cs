/*
 * Gets an IKladr, and sets one from a file stream.
 */
using System.IO;

namespace TORDALOR.Repository.KLADR {
  public interface IKladrRepository {
    IKladr GetKladr();
    void SetKladr(Stream fileStream);
  }
}
