/*
 * A mutable struct of XSD facts for one node. Occurrence, position and use are kept as raw
 * strings, and annotation and restriction as elements.
 */
using System;
using System.Xml.Linq;

namespace LANBEREL.WpfFormEngine.Parcing
{
    public struct XsdInformation
    {
      public String nodeName;
      public String position;
      public String minOccurs;
      public String maxOccurs;
      public String use;
      public XElement annotation;
      public XElement restriction;
    }
}
