/*
 * Turns a stored document into a typed object by looking up its type and version in a map, then
 * XML-deserializing its content into the class the map names. Load reads the map from an embedded
 * XML resource into DocumentsMaps, whose Info list holds one DocMapInfo per mapped type and
 * version. GetObjectRepresentationFor matches a document against those entries and deserializes
 * its content. It returns null for a null document or one with no matching entry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml;
using System.Xml.Serialization;

using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Utility.Extensions.EnumExtensions;
using LANBEREL.Utility.Extensions.ObjectExtensions;
using LANBEREL.Utility.Extensions.StringExtensions;

namespace LANBEREL.Pfr.LogicLayer.DocumentObjectRepresentation
{
  [XmlRoot("DocumentsMaps")]
  [Serializable]
  public class DocumentsMaps : IDocToObjRepresentationFactory
  {
    public static DocumentsMaps Load()
    {
      var asm = typeof(DocumentsMaps).Assembly;
      using (var stream = asm.GetManifestResourceStream(@"LANBEREL.Pfr.LogicLayer.WorkWithDocuments.DocumentObjectRepresentation.RepresentationFactory.Implementation.Xml.Map.xml"))
        return (DocumentsMaps)new XmlSerializer(typeof(DocumentsMaps)).Deserialize(stream);
    }

    [XmlElement("DocMapInfo")]
    public List<DocMapInfo> Info
    {
      get { return infoField; }
      set { infoField = value; }
    }

    private List<DocMapInfo> infoField = new List<DocMapInfo>();

    public object GetObjectRepresentationFor(IDocument document)
    {
      if(document.IsNull())
        return null;

      var docTypeString    = document.DocumentType.ToStringValue();
      // A comma in the version text becomes a dot, so "1,0" can match a map entry written as
      // "1.0".
      var docVersionString = document.Version.ToString().Replace(",", ".");

      // Both the type string and the version must match. If entries repeat, only the first in map
      // order is used.
      var fullProxyObjectName = Info.FirstOrDefault(i => i.DocumentType == docTypeString && i.Version == docVersionString)
                                    .With(d => d.FullProxyObjectName);

      // A document with no mapping, or a mapping without a type name, yields null rather than an
      // exception.
      if (fullProxyObjectName.IsNullEmpty()) return null;

      // Type.GetType needs an assembly-qualified name unless the type lives in this assembly or
      // mscorlib. An unresolved name gives null, and XmlSerializer rejects it.
      var xmlSerializer = new XmlSerializer(Type.GetType(fullProxyObjectName));

      // The stream is rewound because earlier reads may have moved it, and deserialization starts
      // at the current position.
      document.Content.Position = 0;

      return xmlSerializer.Deserialize(document.Content);
    }
  }

  public class DocMapInfo
  {
    [XmlAttribute("DocumentType")]
    public string DocumentType
    {
      get { return docTypeField; }
      set { docTypeField = value; }
    }

    [XmlAttribute("Version")]
    public string Version
    {
      get { return versionField; }
      set { versionField = value; }
    }

    [XmlAttribute("FullProxyObjectName")]
    public string FullProxyObjectName
    {
      get { return fullProxyObjectNameField; }
      set { fullProxyObjectNameField = value; }
    }

    private string docTypeField;
    private string versionField;
    private string fullProxyObjectNameField;
  }
}
