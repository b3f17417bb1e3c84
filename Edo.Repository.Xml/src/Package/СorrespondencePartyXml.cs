/*
 * Holds a party as two XML attribute strings. Identifier and Role are non-serialized views over
 * those strings, and Role converts between the attribute text and ParticipantRole.
 */
using System;
using System.Xml.Serialization;
using LANBEREL.Edo.Repository.Enums;
using LANBEREL.Edo.Repository.Package;
using LANBEREL.Utility.Extensions.EnumExtensions;

namespace Edo.Repository.Xml.Package
{
   /// <summary>
   /// XML form of a package party (sender or recipient): its identifier and its role.
   /// </summary>
   public class СorrespondencePartyXml : IСorrespondenceParty
   {
      [XmlAttribute("идентификаторСубъекта")]
      public string IdentifierXml { get; set; }

      [XmlIgnore]
      public string Identifier
      {
         get { return IdentifierXml; }
         set { IdentifierXml = value; }
      }

      [XmlAttribute("типСубъекта")]
      public string RoleXml { get; set; }

      [XmlIgnore]
      public ParticipantRole Role
      {
         // An empty role attribute reads as Unknown.
         get { return string.IsNullOrEmpty(RoleXml) ? ParticipantRole.Unknown : RoleXml.FromStringValue<ParticipantRole>(StringComparison.InvariantCulture); }
         // The role is stored as its string value, so reading it back goes through the same text
         // mapping as a parsed file.
         set { RoleXml = value.ToStringValue(); }
      }

      public IСorrespondenceParty Clone()
      {
         // The copy shares no object with the original, because both fields are strings placed
         // into a new instance.
         return new СorrespondencePartyXml { IdentifierXml = IdentifierXml, RoleXml = RoleXml };
      }

      public СorrespondencePartyXml()
      {
         // Starting from empty strings makes a new party read as Unknown. It also makes the
         // serializer write empty attributes instead of leaving them out.
         IdentifierXml = string.Empty;
         RoleXml = string.Empty;
      }
   }
}
