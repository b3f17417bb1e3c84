/*
 * Holds one file name in the имяФайла attribute, with Name as its alias; a new instance starts
 * with an empty name rather than null.
 */
using System.Xml.Serialization;
using LANBEREL.Edo.Repository.Package;

namespace Edo.Repository.Xml.Package
{
   public class PackageFileInfoXml : IPackageFileInfo
   {
      [XmlAttribute("имяФайла")]
      public string NameXml { get; set; }

      [XmlIgnore]
      public string Name
      {
         get { return NameXml; }
         set { NameXml = value; }
      }

      public PackageFileInfoXml()
      {
         NameXml = string.Empty;
      }
   }
}
