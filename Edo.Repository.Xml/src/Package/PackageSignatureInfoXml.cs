/*
 * Describes one signature by file name and signer role, both stored as strings in XML attributes.
 * Implementing IPackageFileInfo as well lets a signature stand where a file entry is expected.
 */
using System;
using System.Xml.Serialization;
using LANBEREL.Edo.Repository.Enums;
using LANBEREL.Edo.Repository.Package;
using LANBEREL.Utility.Extensions.EnumExtensions;

namespace Edo.Repository.Xml.Package
{
   public class PackageSignatureInfoXml : IPackageFileInfo, IPackageSignatureInfo
   {
      private string _role;
      private string _name;

      [XmlAttribute("имяФайла")]
      public string NameXml
      {
         get { return _name; }
         set { _name = value; }
      }

      [XmlIgnore]
      public string Name
      {
         get { return NameXml; }
         set { NameXml = value; }
      }

      [XmlAttribute("роль")]
      public string RoleXml
      {
         get { return _role; }
         set { _role = value; }
      }

      [XmlIgnore]
      public SignerRole Role
      {
         // The role string is parsed on every read, and an assigned role is stored as its string
         // value.
         get { return RoleXml.FromStringValue<SignerRole>(StringComparison.InvariantCulture); }
         set { RoleXml = value.ToStringValue(); }
      }

      public PackageSignatureInfoXml()
      {
         _role = string.Empty;
         _name = string.Empty;
      }

   }
}
