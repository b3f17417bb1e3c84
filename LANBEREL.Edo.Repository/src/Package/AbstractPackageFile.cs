/*
 * Package file contents held in a container of type T. ArrayPackageFile keeps a byte array and
 * hands out streams over it. SignatureFile wraps any such file and adds an owner file and an
 * optional certificate. Every content call goes through the wrapped file, so a change made through
 * either object is seen by both.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Edo.Repository.Package {
	/// <summary>
	/// Keeps the name and container. Subclasses decide how the container is read, written, cloned
	/// and released.
	/// </summary>
	public abstract class AbstractPackageFile<T> : IPackageFile, IDisposable where T : class {
		protected string _name;
		protected T _container;
		protected bool _isDisposed;

		public abstract Stream ContentAsStream { get; set; }
		public abstract byte[] ContentAsArray { get; set; }
		public abstract bool HasContent { get; }

		public abstract void Reset();
		public abstract IPackageFile Clone();
		public abstract void Dispose();

		public AbstractPackageFile(string name, T container) {
			_name = name;
			_container = container;
		}

		public string Name {
			get {
				return _name;
			}
			set {
				_name = value;
			}
		}
	}

	public class ArrayPackageFile : AbstractPackageFile<byte[]> {
		public ArrayPackageFile(string name, byte[] container) : base(name, container) { }

		public override System.IO.Stream ContentAsStream {
			get {
				if(!HasContent)
					return new MemoryStream();
				// Each get returns a fresh MemoryStream at position 0 over the same array, so two
				// callers never share a position.
				return new MemoryStream(_container);
			}
			set {
				// Replaces the array, so streams obtained earlier still point to the old one.
				_container = value.ReadAllBytes();
			}
		}

		public override byte[] ContentAsArray {
			get {
				return _container;
			}
			set {
				_container = value;
			}
		}

		public override bool HasContent {
			get { return _container != null; }
		}

		public override void Reset() {
		}

		public override IPackageFile Clone() {
			// With no content the same instance is returned, so it is shared with the clone.
			if(!HasContent)
				return this;
			// Copying the bytes keeps the clone's content separate from this array.
			byte[] newBytes = new byte[_container.Length];
			_container.CopyTo(newBytes, 0);
			return new ArrayPackageFile(_name, newBytes);
		}

		/// <summary>
		/// Nothing to release: the array is left to the garbage collector.
		/// </summary>
		public override void Dispose() {
		}
	}

  public class SignatureFile<T> : ISignatureFile where T : class {
    private AbstractPackageFile<T> _file;
    private IPackageFile _owner;
    private X509Certificate2 _certificate;

    public SignatureFile(AbstractPackageFile<T> file, IPackageFile owner, X509Certificate2 certificate) {
      _file = file;
      _owner = owner;
      _certificate = certificate;
    }

    /// <summary>
    /// Passes a null certificate, so HasCertificate is false.
    /// </summary>
    public SignatureFile(AbstractPackageFile<T> file, IPackageFile owner) : this(file, owner, null) { }

    public bool HasCertificate {
      get { return _certificate.IsNotNull(); }
    }

    public bool HasOwner {
      get { return _owner.IsNotNull(); }
    }

    public IPackageFile Owner {
      get { return _owner; }
    }

    public X509Certificate2 Certificate {
      get { return _certificate; }
    }

    public string Name {
      get { return _file.Name; }
      set {  _file.Name = value; }
    }
    
    public System.IO.Stream ContentAsStream {
      get { return _file.ContentAsStream; }
      set { _file.ContentAsStream = value; }
    }
    public byte[] ContentAsArray {
      get { return _file.ContentAsArray; }
      set { _file.ContentAsArray = value; }
    }
    public bool HasContent {
      get { return _file.HasContent; }
    }
    public void Reset() {
      _file.Reset();
    }
    public IPackageFile Clone() {
      // Wraps a clone of the wrapped file, keeping the owner and certificate.
      IPackageFile fileClone = _file.Clone();
      AbstractPackageFile<T> typedClone = fileClone as AbstractPackageFile<T>;
      // If the wrapped clone is some other file type, it is returned unwrapped and the owner and
      // certificate are dropped.
      if(typedClone == null)
        return fileClone;
      return new SignatureFile<T>(typedClone, _owner, _certificate);
    }
    public void Dispose() {
      // Disposing the signature disposes the wrapped file too, and that may be shared with another
      // SignatureFile.
      _file.Dispose();
    }
  }
}
