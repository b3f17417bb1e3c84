/*
 * Reads a БанкТип element from an XML stream and builds a БанкТип object from its Наименование and
 * БИК attributes. InitIDs must run before any read, because Read3_БанкТип and Read2_БанкТип
 * compare names by reference against the strings it stores in the reader's name table.
 * Read3_БанкТип checks that the current element has the expected name and namespace, then
 * delegates to Read2_БанкТип. Read2_БанкТип validates any xsi:type, fills the attributes and
 * passes any child content to UnknownNode.
 */
namespace TORDALOR.Tax.RepositoryXml.Serializers.БанкТип {
    using System.Xml;
    using System.Xml.Serialization;
    using System.Xml.Schema;
    using TORDALOR.Tax.RepositoryXml;
    
    
    /// <remarks/>
    public class XmlSerializationReaderБанкТип : System.Xml.Serialization.XmlSerializationReader {
        
        /// <summary>
        /// Name-table strings set by InitIDs; id2_Item is the namespace that every name is compared
        /// against.
        /// </summary>
        private string id2_Item;
        
        private string id4_БИК;
        
        private string id3_Наименование;
        
        private string id1_БанкТип;
        
        public object Read3_БанкТип() {
            object o = null;
            this.Reader.MoveToContent();
            if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                // Reference equality is enough here because the reader returns names from the same
                // name table that InitIDs filled. An element with any other name or namespace
                // throws instead of being skipped.
                if (((object)(this.Reader.LocalName) == (object)(this.id1_БанкТип)) && ((object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) {
                    o = this.Read2_БанкТип(true, true);
                }
                else {
                    throw this.CreateUnknownNodeException();
                }
            }
            else {
                // A non-element at the root, such as end of input, is passed to UnknownNode, and
                // the method then returns null.
                this.UnknownNode(null, @":БанкТип");
            }
            return ((object)(o));
        }
        
        private TORDALOR.Tax.RepositoryXml.БанкТип Read2_БанкТип(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                // When ReadNull finds a nil element, the method returns null, but only after the
                // xsi:type check below has passed.
                isNull = this.ReadNull();
            }
            if (((checkType == true) 
                        && (xsiType != null))) {
                if ((((object)(xsiType.Name) != (object)(this.id1_БанкТип)) 
                            || ((object)(xsiType.Namespace) != (object)(this.id2_Item)))) {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            if ((isNull == true)) {
                return null;
            }
            TORDALOR.Tax.RepositoryXml.БанкТип o = new TORDALOR.Tax.RepositoryXml.БанкТип();
            // One flag per attribute, so a second Наименование or БИК falls through to UnknownNode
            // instead of overwriting the first value.
            bool[] paramsRead = new bool[2];
            while (this.Reader.MoveToNextAttribute()) {
                if (((!paramsRead[0] 
                            && ((object)(this.Reader.LocalName) == (object)(this.id3_Наименование))) 
                            && ((object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                    o.@Наименование = this.Reader.Value;
                    paramsRead[0] = true;
                }
                else {
                    if (((!paramsRead[1] 
                                && ((object)(this.Reader.LocalName) == (object)(this.id4_БИК))) 
                                && ((object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                        o.@БИК = this.Reader.Value;
                        paramsRead[1] = true;
                    }
                    else {
                        // xmlns declarations are ignored; any other attribute is reported as
                        // unknown, along with the list of expected names.
                        if ((base.IsXmlnsAttribute(this.Reader.Name) == false)) {
                            this.UnknownNode(((object)(o)), @":Наименование, :БИК");
                        }
                    }
                }
            }
            // The reader must move back from the attributes to the element before emptiness can be
            // tested. An empty element is skipped whole, and the object is returned with only its
            // attributes set.
            this.Reader.MoveToElement();
            if ((this.Reader.IsEmptyElement == true)) {
                this.Reader.Skip();
                return o;
            }
            this.Reader.ReadStartElement();
            this.Reader.MoveToContent();
            int whileIterations2 = 0;
            int readerCount3 = this.ReaderCount;
            // БанкТип has no child members, so every node inside the element goes to UnknownNode
            // until the end tag. CheckReaderCount guards against a pass that fails to advance the
            // reader.
            while (((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (this.Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    this.UnknownNode(((object)(o)), "");
                }
                else {
                    this.UnknownNode(((object)(o)), "");
                }
                this.Reader.MoveToContent();
                this.CheckReaderCount(ref whileIterations2, ref readerCount3);
            }
            this.ReadEndElement();
            return o;
        }
        
        protected override void InitCallbacks() {
        }
        
        /// <summary>
        /// Adds each name once per reader, so the reference comparisons in the Read methods can
        /// match.
        /// </summary>
        protected override void InitIDs() {
            this.id2_Item = Reader.NameTable.Add(@"");
            this.id4_БИК = Reader.NameTable.Add(@"БИК");
            this.id3_Наименование = Reader.NameTable.Add(@"Наименование");
            this.id1_БанкТип = Reader.NameTable.Add(@"БанкТип");
        }
    }
}
