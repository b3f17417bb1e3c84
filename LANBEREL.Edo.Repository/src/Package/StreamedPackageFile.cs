/*
 * A package file backed by a stream that it owns and closes on Dispose. Reads through
 * ContentAsArray put the stream back where it was. Writes empty the stream, fill it again and
 * rewind it to 0.
 */
using System.IO;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Edo.Repository.Package {
  public class StreamedPackageFile : AbstractPackageFile<Stream> {
    public StreamedPackageFile(string name, Stream container)
      : base(name, container) {
    }
    public override System.IO.Stream ContentAsStream {
      get {
        // Returns the stream itself, not a copy, at whatever position it was left.
        return _container;
      }
      set {
        // Truncating first stops old bytes from remaining when the new content is shorter.
        _container.SetLength(0);
        value.StreamCopyTo(_container, 0x1000, null, null);
        _container.Position = 0;
      }
    }

    public override byte[] ContentAsArray {
      get {
        // After Dispose the container is null, so this returns an empty array rather than touching
        // the stream.
        if(!HasContent)
          return new byte[] { };
        // The stream must be seekable, because the read starts at 0 and the old position is
        // restored after it.
        long pos = _container.Position;
        _container.Position = 0;
        byte[] result = _container.ReadAllBytes();
        _container.Position = pos;
        return result;
      }
      set {
        _container.SetLength(0);
        _container.Write(value, 0, value.Length);
        _container.Position = 0;
      }
    }

    public override bool HasContent {
      get { return _container.IsNotNull(); }
    }

    public override void Reset() {
      // Rewinds the stream so the next read starts at the first byte.
      _container.Seek(0, SeekOrigin.Begin);
    }

    public override IPackageFile Clone() {
      if(!this.HasContent)
        return this;
      // The copy starts at the beginning, so all bytes are cloned; the position
      // is restored after.
      long pos = _container.Position;
      MemoryStream memoryStream = new MemoryStream();
      _container.Position = 0;
      _container.StreamCopyTo(memoryStream, 0x10000, null, null);
      _container.Position = pos;
      memoryStream.Position = 0;
      return new StreamedPackageFile(_name, memoryStream);
    }

    public override void Dispose() {
      if(!_isDisposed) {
        _container.Close();
        // Nulling the container makes HasContent false, and the flag makes a second Dispose do
        // nothing.
        _container = null;
        _isDisposed = true;
      }
    }
  }
}
