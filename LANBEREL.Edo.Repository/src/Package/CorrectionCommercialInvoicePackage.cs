namespace LANBEREL.Edo.Repository.Package {
  public class CorrectionCommercialInvoicePackage : Package {
    public CorrectionCommercialInvoicePackage() : base(512) { }
    public override string DescriptionFileName {
      get {
        return "packageDescription.xml";
      }
    }
    public override IPackage Clone() {
      // The copy keeps the main document type code of the package being cloned; each file is
      // cloned through its own Clone.
      CorrectionCommercialInvoicePackage newPackage = new CorrectionCommercialInvoicePackage();
      newPackage.MainDocumentTypeCode = MainDocumentTypeCode;
      foreach (var fileEntry in _files) {
        newPackage.AddFile(fileEntry.Value.Clone());
      }
      return newPackage;
    }
  }
}
