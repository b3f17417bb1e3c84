using System.Collections.Generic;

namespace LANBEREL.Edo.Repository.Package
{
  /// <summary>
  /// ПакетИОМД.
  /// </summary>
  public class CommercialInvoicePackage : Package
  {
    #region Конструкторы

    /// <summary>
    /// Конструктор.
    /// </summary>
    public CommercialInvoicePackage()
      : base(1)
    {}

    #endregion Конструкторы

    #region Переопределения класса Package

    /// <summary>
    /// Имя файла описания пакета.
    /// </summary>
    public override string DescriptionFileName
    {
      // The fallback lookup in GetDescriptionFile also tries "packageDescription.XML".
      get { return "packageDescription.xml"; }
    }

    /// <summary>
    /// Files are cloned one by one, so the copy does not share file objects with the original.
    /// </summary>
    public override IPackage Clone()
    {
      // The new package keeps the main document code of the original.
      CommercialInvoicePackage package = new CommercialInvoicePackage();
      package.MainDocumentTypeCode = MainDocumentTypeCode;
      foreach (KeyValuePair<string, IPackageFile> file in _files)
      {
        package.AddFile(file.Value.Clone());
      }

      return package;
    }
    
    #endregion Переопределения класса Package
  }
}
