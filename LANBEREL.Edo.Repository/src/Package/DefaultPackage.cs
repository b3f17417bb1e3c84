/*
 * A package whose main document code comes from a DocumentType value.
 */
using LANBEREL.Edo.Repository.Enums;

namespace LANBEREL.Edo.Repository.Package {
  public class DefaultPackage : Package {
    public DefaultPackage(DocumentType mainDocumentType) : base((int)mainDocumentType) { }
    public override string DescriptionFileName {
      get {
        return "packageDescription.xml";
      }
    }

    public override IPackage Clone() {
      // The code is cast back to DocumentType, so the clone keeps the same code. Each file is
      // cloned on its own, and files whose Clone returns themselves are shared.
      DefaultPackage newPackage = new DefaultPackage((DocumentType)this.MainDocumentTypeCode);
      foreach (var fileEntry in _files) {
        newPackage.AddFile(fileEntry.Value.Clone());
      }
      return newPackage;
    }
  }
}
