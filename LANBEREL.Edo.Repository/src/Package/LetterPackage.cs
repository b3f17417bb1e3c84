/*
 * Package types that differ only in the main document code they pass to the base constructor; each
 * one returns the same description file name. Every Clone builds a new package of the same type.
 * It then copies MainDocumentTypeCode, so a code changed after construction survives, and clones
 * each file into it.
 */
namespace LANBEREL.Edo.Repository.Package {
  /// <summary>
  /// Starts with code 208.
  /// </summary>
  public class LetterPackage : Package {
    public LetterPackage() : base(208) { }
    public override string DescriptionFileName {
      get {
        return "packageDescription.xml";
      }
    }
    public override IPackage Clone() {
      LetterPackage newPackage = new LetterPackage();
      // This is set after the constructor, so it overrides the code that the constructor put in.
      newPackage.MainDocumentTypeCode = MainDocumentTypeCode;
      // Each file's own Clone decides whether bytes are copied. A file with no content comes back
      // as the same instance.
      foreach (var fileEntry in _files) {
        newPackage.AddFile(fileEntry.Value.Clone());
      }
      return newPackage;
    }
  }

  /// <summary>
  /// Starts with code 204.
  /// </summary>
  public class TitleCustomerPackage : Package {
    public TitleCustomerPackage() : base(204) { }
    public override string DescriptionFileName {
      get {
        return "packageDescription.xml";
      }
    }
    public override IPackage Clone() {
      TitleCustomerPackage newPackage = new TitleCustomerPackage();
      newPackage.MainDocumentTypeCode = MainDocumentTypeCode;
      foreach (var fileEntry in _files) {
        newPackage.AddFile(fileEntry.Value.Clone());
      }
      return newPackage;
    }
  }

  /// <summary>
  /// Starts with code 16.
  /// </summary>
  public class NoteConfirmPackage : Package {
    public NoteConfirmPackage() : base(16) { }
    public override string DescriptionFileName {
      get {
        return "packageDescription.xml";
      }
    }
    public override IPackage Clone() {
      NoteConfirmPackage newPackage = new NoteConfirmPackage();
      newPackage.MainDocumentTypeCode = MainDocumentTypeCode;
      foreach (var fileEntry in _files) {
        newPackage.AddFile(fileEntry.Value.Clone());
      }
      return newPackage;
    }
  }

  /// <summary>
  /// Starts with code 32.
  /// </summary>
  public class NoteOfClarificationPackage : Package {
    public NoteOfClarificationPackage() : base(32) { }
    public override string DescriptionFileName {
      get {
        return "packageDescription.xml";
      }
    }
    public override IPackage Clone() {
      NoteOfClarificationPackage newPackage = new NoteOfClarificationPackage();
      newPackage.MainDocumentTypeCode = MainDocumentTypeCode;
      foreach (var fileEntry in _files) {
        newPackage.AddFile(fileEntry.Value.Clone());
      }
      return newPackage;
    }
  }

  /// <summary>
  /// Starts with code 205.
  /// </summary>
  public class CancellationPackage : Package {
    public CancellationPackage() : base(205) { }
    public override string DescriptionFileName {
      get {
        return "packageDescription.xml";
      }
    }
    public override IPackage Clone() {
      CancellationPackage newPackage = new CancellationPackage();
      newPackage.MainDocumentTypeCode = MainDocumentTypeCode;
      foreach (var fileEntry in _files) {
        newPackage.AddFile(fileEntry.Value.Clone());
      }
      return newPackage;
    }
  }

  /// <summary>
  /// Starts with code 209.
  /// </summary>
  public class NoteSignAcceptPackage : Package {
    public NoteSignAcceptPackage() : base(209) { }
    public override string DescriptionFileName {
      get {
        return "packageDescription.xml";
      }
    }
    public override IPackage Clone() {
      NoteSignAcceptPackage newPackage = new NoteSignAcceptPackage();
      newPackage.MainDocumentTypeCode = MainDocumentTypeCode;
      foreach (var fileEntry in _files) {
        newPackage.AddFile(fileEntry.Value.Clone());
      }
      return newPackage;
    }
  }

  /// <summary>
  /// Starts with code 32.
  /// </summary>
  public class NoteSignRejectPackage : Package {
    public NoteSignRejectPackage() : base(32) { }
    public override string DescriptionFileName {
      get {
        return "packageDescription.xml";
      }
    }
    public override IPackage Clone() {
      NoteSignRejectPackage newPackage = new NoteSignRejectPackage();
      newPackage.MainDocumentTypeCode = MainDocumentTypeCode;
      // Files are added in the order that enumerating _files gives them.
      foreach (var fileEntry in _files) {
        newPackage.AddFile(fileEntry.Value.Clone());
      }
      return newPackage;
    }
  }
}
