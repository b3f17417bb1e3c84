using System.IO;
using System.Text;
using System.Xml;
using LANBEREL.Tax.Repository.Misc;

namespace LANBEREL.Tax.LogicLayer.WorkWithDocuments.Import.Utility
{
  /// <summary>
  /// Copies the content of a tax file, writing the file identifier (Файл/@ИдФайл) into it or
  /// reading it from it.
  /// </summary>
  public static class FileTransforms
  {
    private const string FileElement = "Файл";
    private const string FileIdAttribute = "ИдФайл";

    /// <summary>
    /// Copies an XML tax file. When <paramref name="changeId"/> is set the identifier is written
    /// into the copy, otherwise <paramref name="idFile"/> receives the identifier of the file.
    /// </summary>
    public static void TransformXmlTaxFile(Stream input, Stream output, ref string idFile, bool changeId = true, Representative representative = null)
    {
      var document = new XmlDocument { PreserveWhitespace = true, XmlResolver = null };
      document.Load(input);
      var root = document.DocumentElement;
      if (root == null || root.Name != FileElement)
        throw new XmlException("Корневой элемент файла не Файл");

      if (changeId)
        root.SetAttribute(FileIdAttribute, idFile);
      else
        idFile = root.GetAttribute(FileIdAttribute);

      var declaration = document.FirstChild as XmlDeclaration;
      var encoding = declaration != null && !string.IsNullOrEmpty(declaration.Encoding)
        ? Encoding.GetEncoding(declaration.Encoding)
        : Encoding.GetEncoding(1251);
      using (var writer = XmlWriter.Create(output, new XmlWriterSettings { Encoding = encoding, CloseOutput = false }))
        document.Save(writer);
      output.Flush();
    }

    /// <summary>
    /// Copies an XML information request; the identifier is handled as in
    /// <see cref="TransformXmlTaxFile"/>.
    /// </summary>
    public static void TransformXmlQueryFile(Stream input, Stream output, ref string idFile, bool changeId, Representative representative)
    {
      TransformXmlTaxFile(input, output, ref idFile, changeId, representative);
    }

    /// <summary>
    /// Copies a text tax file (lines "Name:Value" in code page 866); the identifier line
    /// (ИдФайл:) is handled as in <see cref="TransformXmlTaxFile"/>.
    /// </summary>
    public static void TransformTextTaxFile(Stream input, Stream output, int counter, ref string idFile, bool changeId, string inn, string kpp, string senderInn, string fileKpp)
    {
      const string idPrefix = FileIdAttribute + ":";
      var encoding = Encoding.GetEncoding(866);
      var reader = new StreamReader(input, encoding);
      var writer = new StreamWriter(output, encoding);
      string line;
      while ((line = reader.ReadLine()) != null)
      {
        if (line.StartsWith(idPrefix))
        {
          if (changeId)
            line = idPrefix + idFile;
          else
            idFile = line.Substring(idPrefix.Length);
        }
        writer.Write(line + "\r\n");
      }
      writer.Flush();
    }
  }
}
