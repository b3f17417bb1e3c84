/*
 * Wraps an XmlReader that does no validation of its own and passes each element, end-element and
 * text node to an XsdValidator, collecting schema errors as ITalmetraError objects in Errors.
 * While reading, Read keeps a stack of ancestor names so that Path can give the slash-separated
 * location of the current node. The validator reports problems through OnValidationEvent. That
 * method reads the message arguments and resource key out of the exception by reflection, maps the
 * key to a ValidationErrorType, and turns the arguments into ErrorInfo entries through
 * EvaluateErrorInfos and GetErrorInfoForTag. Each entry is then resolved to an ITagPath through
 * the TagProgress tree in CurrentTagProgress, which must be set before such errors arrive.
 */
using LANBEREL.TalmetraCore.Entities;
using LANBEREL.TalmetraCore.Enums;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Reflection;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml;
using System.Xml.Schema;

namespace LANBEREL.TalmetraCore
{
    /// <summary>
    /// An XmlReader whose node data is forwarded from _coreReader, while Read adds path tracking
    /// and drives schema validation.
    /// </summary>
    public class XsdValidatingXMLReader : XmlReader, IXsdValidatingXMLReader
    {
        private const char pathSeparator = '/';
        private const char attributeChar = '@';
        /// <summary>
        /// Compared against MaxOccursString, because an unbounded maxOccurs is reported as this
        /// text rather than as a number greater than one.
        /// </summary>
        private const string unbounded = "unbounded";


        /// <summary>
        /// Built last in each constructor; it receives this reader and OnValidationEvent as its
        /// error callback.
        /// </summary>
        private IXsdValidator _xsdValidator;
        /// <summary>
        /// The underlying reader that every XmlReader member below forwards to; it is created with
        /// ValidationType.None, so it never checks the schema itself.
        /// </summary>
        private XmlReader _coreReader;
        private ITalmetraEntitiesFactory _talmetraEntitiesFactory;

        /// <summary>
        /// Single-schema form; it wraps the stream in a one-item list and otherwise matches the
        /// multi-schema constructor.
        /// </summary>
        public XsdValidatingXMLReader(Stream xmlStream, Stream schemaStream, ITalmetraEntitiesFactory talmetraEntitiesFactory)
        {
            PathSeparator = pathSeparator;
            AttributeChar = attributeChar;
            PreviousNames = new Stack<String>();
            Errors = new List<ITalmetraError>();
            _talmetraEntitiesFactory = talmetraEntitiesFactory;
            XmlReaderSettings settings = SetupReaderSettings(new List<Stream>() { schemaStream });
            this._coreReader = XmlReader.Create(xmlStream, settings);

            // Runs after _coreReader is assigned, so the validator is handed a reader that can
            // already be read.
            SetupValidator(settings, this);
        }

        /// <summary>
        /// Multi-schema form; every stream is compiled into one XmlSchemaSet shared by the reader
        /// settings and the validator.
        /// </summary>
        public XsdValidatingXMLReader(Stream xmlStream, IEnumerable<Stream> schemasStream, ITalmetraEntitiesFactory talmetraEntitiesFactory)
        {
            PathSeparator = pathSeparator;
            AttributeChar = attributeChar;
            PreviousNames = new Stack<String>();
            Errors = new List<ITalmetraError>();
            _talmetraEntitiesFactory = talmetraEntitiesFactory;

            XmlReaderSettings settings = SetupReaderSettings(schemasStream);
            this._coreReader = XmlReader.Create(xmlStream, settings);

            SetupValidator(settings, this);
        }

        #region Properties

        public char PathSeparator
        {
            get;
            private set;
        }

        public char AttributeChar
        {
            get;
            private set;
        }

        public string Path
        {
            get
            {
                Boolean isAttribute = false;
                if (_coreReader.NodeType == System.Xml.XmlNodeType.Attribute)
                {
                    isAttribute = true;
                }

                string pathName = isAttribute ? AttributeChar.ToString() + Name : Name;

                // A Stack enumerates newest first, so Reverse puts the root first; TrimStart
                // removes the leading separator left when the stack is empty, which turns "/Doc"
                // into "Doc" for the root element.
                return (String.Join(PathSeparator.ToString(), PreviousNames.Reverse().ToArray()) + PathSeparator + pathName).TrimStart(PathSeparator);
            }
        }

        /// <summary>
        /// Names of the ancestors of the current node, maintained by Read from depth changes; the
        /// top is the direct parent.
        /// </summary>
        public Stack<String> PreviousNames
        {
            get;
            set;
        }

        /// <summary>
        /// Root of the progress tree used to resolve error paths; the root node stands for the
        /// first path segment, which the TagProgress path walks drop.
        /// </summary>
        public TagProgress CurrentTagProgress
        {
            get;
            set;
        }

        /// <summary>
        /// Accumulates one entry per validation event, including a generic entry when the error
        /// kind cannot be recognised.
        /// </summary>
        public List<ITalmetraError> Errors { get; private set; }

        #endregion

        #region Methods

        /// <summary>
        /// Advances the core reader, keeps PreviousNames in step with the depth change, and feeds
        /// structural and text nodes to the validator.
        /// </summary>
        public override bool Read()
        {
            // Depth and Name are taken before advancing because afterwards they describe the new
            // node; the old name is what must be pushed when descending.
            Int32 currentDepth = Depth;
            String currentName = Name;

            // EndValidation is called each time the core reader reports no more nodes, and false
            // is returned to the caller.
            if (!_coreReader.Read())
            {
                _xsdValidator.EndValidation();
                return false;
            }
            // Going one level deeper means the previous node is now the parent. For example, from
            // element "Body" at depth 1 to its child at depth 2, "Body" is pushed. Comments and
            // whitespace are ignored by the settings, so they cause no depth steps here.
            if (Depth > currentDepth)
            {
                PreviousNames.Push(currentName);
            }
            else if (Depth < currentDepth)
            {
                // Going back up, for example onto the EndElement of the parent, drops the
                // innermost ancestor.
                PreviousNames.Pop();
            }


            // Only these three node kinds are validated; declarations, CDATA and other node types
            // are read without a Validate call.
            if (NodeType == System.Xml.XmlNodeType.Element || NodeType == System.Xml.XmlNodeType.EndElement || NodeType == System.Xml.XmlNodeType.Text)
            {
                _xsdValidator.Validate(NodeType);
            }

            return true;
        }

        /// <summary>
        /// Translates one schema validation event into an ITalmetraError. The error kind comes from
        /// the exception's resource key, the affected tags come from its message arguments, and
        /// both are resolved against the TagProgress tree.
        /// </summary>
        private void OnValidationEvent(object sender, ValidationEventArgs e)
        {
            List<ErrorInfo> errorInfos = null;

            // Args is a non-public property of the exception, read by reflection; its items are
            // the values inserted into the message, such as element or attribute names.
            string[] args = (string[])e.Exception.GetType().GetProperty("Args", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(e.Exception, null);

            // GetRes is read the same way, and each candidate key from GetResourceKeys is tried
            // until one maps to a ValidationErrorType.
            ValidationErrorType? errorType = GetResourceKeys((string)e.Exception.GetType().GetProperty("GetRes", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(e.Exception, null))
                .Select(key => StringValueAttribute.TryGetFromStringValue<ValidationErrorType>(key)).FirstOrDefault(type => type != null);
            if (errorType != null)
            {
                try
                {
                    // Any exception while building the details, including the default case in
                    // EvaluateErrorInfos or a path with no separator, falls back to a single entry
                    // at the current Path.
                    errorInfos = EvaluateErrorInfos(errorType.Value, args, _xsdValidator.XsdSchemaInfo);
                }
                catch
                {
                    errorInfos = new List<ErrorInfo>() { new ErrorInfo { ErrorPath = Path, ErrorType = errorType.Value } };
                }
            }
            else
            {
                // An unrecognised key adds a fixed custom error and stops, so no tag path is built
                // for it.
                Errors.Add(_talmetraEntitiesFactory.GetCustomTalmetraError("Неизвестная ошибка ФЛК."));
                return;
            }
            // For missing or unexpected content, each reported path is first added to the progress
            // tree so that GetTagPath below can find a node for it.
            switch (errorType)
            {
                case ValidationErrorType.RequiredAttributeNotFound:
                case ValidationErrorType.RequiredChildElementNotFound:
                case ValidationErrorType.IncompleteElementContent:
                case ValidationErrorType.InvalidElementContent:
                    foreach (ErrorInfo info in errorInfos)
                    {
                        CurrentTagProgress.AddProgressForCurrentPath(info.ErrorPath, _xsdValidator.XsdSchemaInfo.SchemaType, info.Annotation, info.IsRequired, info.IsArrayType);
                    }
                    break;
            }

            // This switch uses each entry's own ErrorType, which for InvalidElementContent may
            // have been narrowed to the KnownExtraCount or UnknownExtraCount variants.
            List<ITagPath> messageTags = new List<ITagPath>();
            foreach (ErrorInfo info in errorInfos)
            {
                switch (info.ErrorType)
                {
                    case ValidationErrorType.None:
                    case ValidationErrorType.RequiredAttributeNotFound:
                    case ValidationErrorType.InvalidAttributValue:
                    case ValidationErrorType.RequiredChildElementNotFound:
                    case ValidationErrorType.InvalidElementValue:
                    case ValidationErrorType.IncompleteElementContent:
                    case ValidationErrorType.InvalidElementContent:
                    case ValidationErrorType.InvalidElementContent_KnownExtraCount:
                        {
                            ITagPath tagPath = CurrentTagProgress.GetTagPath(info.ErrorPath, info.Annotation, info.IsRequired, info.IsArrayType);
                            messageTags.Add(tagPath);
                            break;
                        }
                    // For these kinds the ErrorPath points at the parent and Annotation holds the
                    // offending name, so that name is appended as an extra last tag at position 0.
                    case ValidationErrorType.InvalidElementInEmptyParent:
                    case ValidationErrorType.UndeclaredAttribute:
                    case ValidationErrorType.InvalidElementContent_UnknownExtraCount:
                        {
                            ITagPath tagPath = CurrentTagProgress.GetTagPath(info.ErrorPath, info.Annotation, info.IsRequired, info.IsArrayType);
                            tagPath.AddLastTag(info.Annotation, 0, info.Annotation, false, false);
                            messageTags.Add(tagPath);
                            break;

                        }
                    case ValidationErrorType.UndeclaredElement:
                        // UndeclaredElement is the only kind that skips tag paths when no progress
                        // tree is set; the other kinds call CurrentTagProgress directly.
                        if (CurrentTagProgress != null)
                        {
                            ITagPath tagPath = CurrentTagProgress.GetTagPath(info.ErrorPath, info.Annotation, info.IsRequired, info.IsArrayType);
                            tagPath.AddLastTag(info.Annotation, 0, info.Annotation, false, false);
                            messageTags.Add(tagPath);
                        }
                        break;
                }
            }

            // The line number comes from the core reader's current position. The error kind stored
            // is the first entry's, so a narrowed InvalidElementContent variant is reported in
            // place of the original kind.
            Errors.Add(_talmetraEntitiesFactory.GetXsdTalmetraError(
                ((IXmlLineInfo)_coreReader).LineNumber,
                e.Exception.IsNotNull() ? e.Exception.Message : e.Message,
                messageTags, errorInfos.First().ErrorType));
        }

        private void SetupValidator(XmlReaderSettings settings, IXsdValidatingXMLReader sourceReader)
        {
            _xsdValidator = new XsdValidator(settings, sourceReader, OnValidationEvent);
        }

        /// <summary>
        /// Compiles all schema streams into one set and returns settings that skip whitespace and
        /// comments and leave validation to XsdValidator.
        /// </summary>
        private XmlReaderSettings SetupReaderSettings(IEnumerable<Stream> schemasStream)
        {
            XmlReaderSettings settings = new XmlReaderSettings();

            XmlSchemaSet schemaSet = new XmlSchemaSet();
            foreach (Stream schemaStream in schemasStream)
            {
                // A null target namespace makes the set take the namespace declared inside each
                // schema.
                schemaSet.Add(null, XmlReader.Create(schemaStream, settings));
                // Rewinds each schema stream after loading so the caller can read it again; this
                // needs seekable streams.
                schemaStream.Position = 0;
            }

            // The core reader leaves the XML stream open when closed, so the caller keeps
            // ownership of it.
            settings.CloseInput = false;
            settings.IgnoreWhitespace = true;
            settings.IgnoreComments = true;
            settings.Schemas = schemaSet;
            // ValidationType.None keeps the core reader from validating; the schema set is still
            // passed on through these settings to the validator.
            settings.ValidationType = ValidationType.None;
            settings.ValidationFlags = XmlSchemaValidationFlags.ReportValidationWarnings;

            return settings;
        }

        /// <summary>
        /// Chooses which message argument names the offending tag for each error kind and builds
        /// one ErrorInfo per tag. Kinds that list alternatives in one argument yield one entry per
        /// comma-separated item.
        /// </summary>
        private List<ErrorInfo> EvaluateErrorInfos(ValidationErrorType errorType, string[] arguments, IXmlSchemaInfo schemaInfo)
        {
            List<ErrorInfo> tags = new List<ErrorInfo>();
            switch (errorType)
            {
                case ValidationErrorType.InvalidAttributValue:
                    ErrorInfo tagInfo = GetErrorInfoForTag(arguments[0], schemaInfo, errorType);
                    tags.Add(tagInfo);
                    return tags;
                case ValidationErrorType.InvalidElementValue:
                    ErrorInfo tagInfo1 = GetErrorInfoForTag(arguments[0], schemaInfo, errorType);
                    tags.Add(tagInfo1);
                    return tags;
                case ValidationErrorType.InvalidElementContent:
                    // For this kind the tag name is the second argument; the value kinds above use
                    // the first.
                    ErrorInfo tagInfo2 = GetErrorInfoForTag(arguments[1], schemaInfo, errorType);
                    tags.Add(tagInfo2);
                    return tags;
                case ValidationErrorType.IncompleteElementContent:
                    // The second argument lists the expected elements; for example, "'A', 'B'"
                    // becomes the items "'A'" and " 'B'", which GetErrorInfoForTag strips to "A"
                    // and "B".
                    foreach (string item in arguments[1].Split(','))
                    {
                        ErrorInfo tagInfo3 = GetErrorInfoForTag(item, schemaInfo, ValidationErrorType.IncompleteElementContent);
                        tags.Add(tagInfo3);
                    }
                    return tags;
                case ValidationErrorType.RequiredAttributeNotFound:
                    ErrorInfo tagInfo4 = GetErrorInfoForTag(arguments[0], schemaInfo, ValidationErrorType.RequiredAttributeNotFound);
                    tags.Add(tagInfo4);
                    return tags;
                case ValidationErrorType.RequiredChildElementNotFound:
                    // For missing required children the list of names is the third argument.
                    foreach (string item in arguments[2].Split(','))
                    {
                        ErrorInfo tagInfo5 = GetErrorInfoForTag(item, schemaInfo, ValidationErrorType.RequiredChildElementNotFound);
                        tags.Add(tagInfo5);
                    }
                    return tags;
                case ValidationErrorType.UndeclaredAttribute:
                case ValidationErrorType.UndeclaredElement:
                    {
                        string value = arguments[0];
                        ErrorInfo tagInfo5 = GetErrorInfoForTag(value, schemaInfo, errorType);
                        tags.Add(tagInfo5);
                        return tags;
                    }
                case ValidationErrorType.InvalidElementInEmptyParent:
                    {
                        ErrorInfo tagInfo5 = GetErrorInfoForTag(arguments[1], schemaInfo, ValidationErrorType.InvalidElementInEmptyParent);
                        tags.Add(tagInfo5);
                        return tags;
                    }
                // Unhandled kinds throw here, and OnValidationEvent catches this and uses its
                // single-entry fallback.
                default:
                    throw new Exception("Неизвестная ошибка ФЛК.");
            }
        }

        /// <summary>
        /// Builds the ErrorInfo for one tag: the path it belongs at, plus whether the schema makes
        /// it required or repeatable and its annotation text.
        /// </summary>
        private ErrorInfo GetErrorInfoForTag(string tag, IXmlSchemaInfo schemaInfo, ValidationErrorType errorType)
        {
            ErrorInfo tagInfo = new ErrorInfo();
            switch (errorType)
            {
                case ValidationErrorType.IncompleteElementContent:
                    // Quotes, backslashes and surrounding spaces are removed so the bare name can
                    // be matched against schema element names and used in a path.
                    tag = tag.Replace("\"", "").Replace("'", "").Replace("\\", "").Trim();
                    XmlSchemaElement currentTagSchema = null;
                    // When the error is raised on an element, Path names that element, so the
                    // expected tag belongs under its parent. For example, "Doc/Body/Item" gives
                    // the path "Doc/Body/Name" for tag "Name"; otherwise the tag goes under Path
                    // itself.
                    if (_xsdValidator.CurrentValidationType == ValidationNodeType.Element)
                    {
                        // A root-level Path has no separator, so LastIndexOf gives -1 and Remove
                        // throws; the caller's catch then takes over.
                        string currentPath = Path.Remove(Path.LastIndexOf(PathSeparator));
                        tagInfo.ErrorPath = currentPath + PathSeparator + tag;
                        currentTagSchema = XmlSchemaHelper.FindElementInside(tag, CurrentTagProgress.GetTagProgressForPath(currentPath).SchemaType);
                    }
                    else
                    {
                        tagInfo.ErrorPath = Path + PathSeparator + tag;
                        currentTagSchema = XmlSchemaHelper.FindElementInside(tag, CurrentTagProgress.GetTagProgressForPath(Path).SchemaType);
                    }
                    if (currentTagSchema != null)
                    {
                        // Required means minOccurs above zero; array means maxOccurs unbounded or
                        // above one. For example, minOccurs 0 with maxOccurs "unbounded" gives not
                        // required and array.
                        tagInfo.IsRequired = (currentTagSchema.MinOccurs > 0);
                        tagInfo.IsArrayType = currentTagSchema.MaxOccursString == unbounded || currentTagSchema.MaxOccurs > 1;
                        tagInfo.Annotation = currentTagSchema.Annotation.GetAnnatationText();
                    }
                    tagInfo.ErrorType = errorType;
                    return tagInfo;
                case ValidationErrorType.RequiredAttributeNotFound:
                    // The missing attribute is placed under the current element with
                    // AttributeChar, as in "Doc/Item/@code". Here the name is used without quote
                    // stripping.
                    tagInfo.ErrorPath = Path + PathSeparator + AttributeChar.ToString() + tag;
                    tagInfo.ErrorType = errorType;
                    tagInfo.IsArrayType = false;
                    XmlSchemaAttribute currentAttributeInSchema = XmlSchemaHelper.FindAttributeInside(tag, schemaInfo);
                    if (currentAttributeInSchema != null)
                    {
                        tagInfo.IsRequired = (currentAttributeInSchema).Use == XmlSchemaUse.Required;
                        tagInfo.Annotation = currentAttributeInSchema.Annotation.GetAnnatationText();
                    }
                    return tagInfo;
                case ValidationErrorType.RequiredChildElementNotFound:
                    // The missing child's path is built on Path with its last segment removed, and
                    // its schema is looked up in that node's type from the progress tree.
                    string parentPath = Path.Remove(Path.LastIndexOf(PathSeparator));
                    tag = tag.Replace("\"", "").Replace("'", "").Replace("\\", "").Trim();
                    tagInfo.ErrorPath = parentPath + PathSeparator + tag;
                    tagInfo.ErrorType = errorType;
                    XmlSchemaElement currentElementInSchema = XmlSchemaHelper.FindElementInside(tag, CurrentTagProgress.GetTagProgressForPath(parentPath).SchemaType);
                    if (currentElementInSchema != null)
                    {
                        tagInfo.IsRequired = (currentElementInSchema).MinOccurs > 0;
                        tagInfo.IsArrayType = currentElementInSchema.MaxOccursString == unbounded || currentElementInSchema.MaxOccurs > 1;
                        tagInfo.Annotation = currentElementInSchema.Annotation.GetAnnatationText();
                    }
                    return tagInfo;
                case ValidationErrorType.InvalidAttributValue:
                    // Value errors use the current Path unchanged; the attribute's requiredness
                    // comes from its Use in the schema info.
                    tagInfo.ErrorPath = Path;
                    tagInfo.IsArrayType = false;
                    tagInfo.ErrorType = errorType;
                    XmlSchemaAttribute currentAttributeInSchema1 = XmlSchemaHelper.FindAttributeInside(tag, schemaInfo);
                    if (currentAttributeInSchema1 != null)
                    {
                        tagInfo.IsRequired = (currentAttributeInSchema1).Use == XmlSchemaUse.Required;
                        tagInfo.Annotation = currentAttributeInSchema1.Annotation.GetAnnatationText();
                    }
                    return tagInfo;
                case ValidationErrorType.InvalidElementValue:
                    tagInfo.ErrorPath = Path;
                    tagInfo.ErrorType = errorType;
                    // Element value errors copy the metadata already stored for this path in the
                    // progress tree instead of reading the schema again.
                    TagProgress currentElementProgress = CurrentTagProgress.GetTagProgressForPath(Path);
                    if (currentElementProgress != null)
                    {
                        tagInfo.IsRequired = currentElementProgress.IsRequired;
                        tagInfo.IsArrayType = currentElementProgress.IsArrayType;
                        tagInfo.Annotation = currentElementProgress.Annatation;
                    }
                    return tagInfo;
                case ValidationErrorType.InvalidElementContent:
                    // When the validator has schema information for the current element, its
                    // occurrence data and annotation describe the error. Otherwise the tag is
                    // looked up among the parent's declared children.
                    if (!schemaInfo.IsEmptySchema())
                    {
                        tagInfo.ErrorPath = Path;
                        tagInfo.ErrorType = errorType;
                        tagInfo.IsRequired = (schemaInfo.SchemaElement.MinOccurs > 0);
                        tagInfo.IsArrayType = schemaInfo.SchemaElement.MaxOccursString == unbounded || schemaInfo.SchemaElement.MaxOccurs > 1;
                        tagInfo.Annotation = schemaInfo.SchemaElement.Annotation.GetAnnatationText();
                    }
                    else
                    {

                        string parentPath2 = Path.Remove(Path.LastIndexOf(PathSeparator));
                        tagInfo.ErrorPath = Path;
                        XmlSchemaElement element = XmlSchemaHelper.FindElementInside(tag.Replace("\"", "").Replace("'", "").Replace("\\", "").Trim(), CurrentTagProgress.GetTagProgressForPath(parentPath2).SchemaType);
                        if (element != null)
                        {
                            // A name declared under the parent marks a known element appearing
                            // more times than allowed.
                            tagInfo.ErrorType = ValidationErrorType.InvalidElementContent_KnownExtraCount;
                            tagInfo.IsRequired = (element.MinOccurs > 0);
                            tagInfo.IsArrayType = element.MaxOccursString == unbounded || element.MaxOccurs > 1;
                            tagInfo.Annotation = element.Annotation.GetAnnatationText();
                        }
                        else
                        {
                            // A name not declared under the parent is reported against the parent
                            // path, with the raw tag kept as the annotation for the extra last tag
                            // added by OnValidationEvent.
                            tagInfo.ErrorType = ValidationErrorType.InvalidElementContent_UnknownExtraCount;
                            tagInfo.ErrorPath = parentPath2;
                            tagInfo.Annotation = tag;
                        }
                    }

                    return tagInfo;
                case ValidationErrorType.UndeclaredAttribute:
                    {
                        string lastPathElement = String.Empty;
                        // With a prefixed current node, only the text after the last colon of the
                        // tag is kept as the attribute name.
                        if (!_coreReader.Prefix.IsNullEmptyOrWhiteSpace())
                        {
                            int charIndex = tag.LastIndexOf(Char.Parse(":"));
                            String extraAttributePrefix = tag.Substring(0, charIndex);
                            lastPathElement = tag.Substring(charIndex + 1);
                        }
                        else
                        {
                            lastPathElement = tag;
                        }
                        // The undeclared attribute is reported against Path with its last segment
                        // removed, and its name goes into Annotation.
                        string parentPath3 = Path.Remove(Path.LastIndexOf(PathSeparator));
                        tagInfo.ErrorPath = parentPath3;
                        tagInfo.ErrorType = errorType;
                        tagInfo.Annotation = lastPathElement;
                        return tagInfo;
                    }
                case ValidationErrorType.InvalidElementInEmptyParent:
                    {
                        string parentPath3 = Path.Remove(Path.LastIndexOf(PathSeparator));
                        tagInfo.ErrorPath = parentPath3;
                        tagInfo.ErrorType = errorType;
                        tagInfo.Annotation = tag;
                        return tagInfo;
                    }
                // An undeclared element keeps the full current Path, and the tag goes into
                // Annotation so OnValidationEvent can append it.
                case ValidationErrorType.UndeclaredElement:
                    tagInfo.ErrorPath = Path;
                    tagInfo.ErrorType = errorType;
                    tagInfo.Annotation = tag;
                    return tagInfo;
            }
            // Reached only for kinds without a case above; EvaluateErrorInfos passes only kinds
            // that have one.
            return null;
        }

        /// <summary>
        /// The runtime's resource key first; Mono keeps the message text in its place, so the names
        /// of the System.Xml resource constants holding that text follow.
        /// </summary>
        private static IEnumerable<string> GetResourceKeys(string resource)
        {
            yield return resource;
            // Looked up by name, so the search ends after the raw key when the XML assembly has no
            // such type.
            Type resourceType = typeof(XmlReader).Assembly.GetType("System.Xml.Res");
            if (resourceType == null)
            {
                yield break;
            }
            foreach (FieldInfo field in resourceType.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static))
            {
                // Only constant string fields whose value equals the text are matched, and their
                // field names are yielded as further candidate keys.
                if (field.IsLiteral && (field.GetValue(null) as string) == resource)
                {
                    yield return field.Name;
                }
            }
        }

        /// <summary>
        /// Cuts a path at the first occurrence of a fixed localized phrase and keeps the text
        /// before it; a path without the phrase is returned whole.
        /// </summary>
        private static string GetPathWithoutNamespaceText(string path)
        {
            return path.Split(new string[] { " в пространстве " }, StringSplitOptions.None).First();
        }

        #endregion

        #region System.Xml.XmlReader pass-thru members

        /// <summary>
        /// The members from here to the end of the region return the core reader's values or call
        /// the same method on it, so attribute moves change the state that Path and Read depend on.
        /// </summary>
        public override int AttributeCount
        {
            get { return _coreReader.AttributeCount; }
        }

        public override string BaseURI
        {
            get { return _coreReader.BaseURI; }
        }

        public override int Depth
        {
            get { return _coreReader.Depth; }
        }

        public override bool EOF
        {
            get { return _coreReader.EOF; }
        }

        public override bool HasValue
        {
            get { return _coreReader.HasValue; }
        }

        public override bool IsEmptyElement
        {
            get { return _coreReader.IsEmptyElement; }
        }

        public override string LocalName
        {
            get { return _coreReader.LocalName; }
        }

        public override string NamespaceURI
        {
            get { return _coreReader.NamespaceURI; }
        }

        public override XmlNameTable NameTable
        {
            get { return _coreReader.NameTable; }
        }

        public override XmlNodeType NodeType
        {
            get { return _coreReader.NodeType; }
        }

        public override string Prefix
        {
            get { return _coreReader.Prefix; }
        }

        public override ReadState ReadState
        {
            get { return _coreReader.ReadState; }
        }

        public override string Value
        {
            get { return _coreReader.Value; }
        }

        /// <summary>
        /// The base implementation builds the name from the forwarded Prefix and LocalName, giving
        /// "p:local" when a prefix is present.
        /// </summary>
        public override string Name
        {
            get
            {
                return base.Name;
            }
        }

        /// <summary>
        /// Closing does not close the XML stream, because the settings set CloseInput to false.
        /// </summary>
        public override void Close()
        {
            _coreReader.Close();
        }

        public override string GetAttribute(int i)
        {
            return _coreReader.GetAttribute(i);
        }

        public override string GetAttribute(string name)
        {
            return _coreReader.GetAttribute(name);
        }

        public override string GetAttribute(string name, string namespaceURI)
        {
            return _coreReader.GetAttribute(name, namespaceURI);
        }

        public override string LookupNamespace(string prefix)
        {
            return _coreReader.LookupNamespace(prefix);
        }

        public override bool MoveToAttribute(string name)
        {
            return _coreReader.MoveToAttribute(name);
        }

        public override bool MoveToAttribute(string name, string ns)
        {
            return _coreReader.MoveToAttribute(name, ns);
        }

        public override bool MoveToElement()
        {
            return _coreReader.MoveToElement();
        }

        public override bool MoveToFirstAttribute()
        {
            return _coreReader.MoveToFirstAttribute();
        }

        public override bool MoveToNextAttribute()
        {
            return _coreReader.MoveToNextAttribute();
        }

        public override bool ReadAttributeValue()
        {
            return _coreReader.ReadAttributeValue();
        }

        public override void ResolveEntity()
        {
            _coreReader.ResolveEntity();
        }

        #endregion

        /// <summary>
        /// A tree of tags met during validation, one node per occurrence. LastPosition numbers
        /// repeated siblings with the same name so that a path can point at a specific occurrence.
        /// </summary>
        public class TagProgress
        {
            public TagProgress(String tag, String annatation, bool? isRequired, XmlSchemaType schemaType, bool isArrayType, TagProgress parentNode = null)
            : this()
            {
                this.Tag = tag; this.ParentNode = parentNode; this.IsRequired = isRequired;
                this.Annatation = annatation; this.SchemaType = schemaType; this.IsArrayType = isArrayType;
            }

            public TagProgress()
            {
                this.ChildNodes = new List<TagProgress>();
            }

            public String Tag { get; set; }
            public String Annatation { get; set; }
            public bool? IsRequired { get; set; }
            public XmlSchemaType SchemaType { get; set; }
            /// <summary>
            /// Zero-based index among earlier siblings with the same tag; the first occurrence
            /// keeps the default 0.
            /// </summary>
            public int LastPosition { get; set; }
            public IList<TagProgress> ChildNodes { get; set; }
            public TagProgress ParentNode { get; set; }
            public Boolean IsArrayType { get; set; }

            /// <summary>
            /// Appends a node for the last segment of the path. The first segment is dropped
            /// because it stands for this node, and each middle segment moves to the latest child
            /// with that name.
            /// </summary>
            public void AddProgressForCurrentPath(String path, XmlSchemaType schemaType, string annatation, bool? isRequired, bool isArrayType)
            {
                List<String> pathComponents = GetPathWithoutNamespaceText(path).Split(pathSeparator).ToList();
                pathComponents.RemoveAt(0);

                // The index of the final segment. For example, "Doc/Body/Item" leaves ["Body",
                // "Item"], so depth is 1 and "Item" is added under "Body"; a root-only path adds
                // nothing.
                int depth = pathComponents.Count == 0 ? 0 : pathComponents.Count - 1;
                int currentDepth = 0;

                TagProgress currentProgress = this;

                foreach (String component in pathComponents)
                {
                    if (currentDepth == depth)
                    {
                        TagProgress childNode = new TagProgress(component, annatation, isRequired, schemaType, isArrayType, currentProgress);
                        var childWithSameName = currentProgress.ChildNodes.LastOrDefault(n => n.Tag == component);
                        if (childWithSameName != null)
                        {
                            // A repeated name continues the count. For example, if an "Item" with
                            // LastPosition 2 already exists, the new one gets 3.
                            childNode.LastPosition = childWithSameName.LastPosition + 1;
                        }
                        currentProgress.ChildNodes.Add(childNode);
                    }
                    else
                    {
                        // Last throws InvalidOperationException when no child has the name, so
                        // every middle segment must already be in the tree.
                        currentProgress = currentProgress.ChildNodes.Last(n => n.Tag == pathComponents[currentDepth]);
                    }
                    currentDepth++;
                }
            }

            /// <summary>
            /// Turns a path into an ITagPath by following the latest child of each name from this
            /// node. Each step records that node's tag and position, and the caller's metadata
            /// replaces the node's for the final segment.
            /// </summary>
            public ITagPath GetTagPath(String path, String annotation, bool? isRequired, bool isArrayType)
            {
                List<String> pathComponents = GetPathWithoutNamespaceText(path).Split(pathSeparator).ToList();
                pathComponents.RemoveAt(0);

                TagProgress currentProgress = this;
                // The root node is added first, since its segment was removed from the component
                // list.
                ITagPath tagPath = new TagPath(currentProgress.Tag, currentProgress.LastPosition, currentProgress.Annatation, currentProgress.IsRequired, currentProgress.IsArrayType);

                foreach (String component in pathComponents)
                {
                    // isLast compares by name, so it is true for the final segment and for any
                    // other segment with the same name.
                    bool isLast = (pathComponents.Last() == component);

                    currentProgress = currentProgress.ChildNodes.Last(n => n.Tag == component);
                    if (isLast)
                    {
                        tagPath.AddLastTag(currentProgress.Tag, currentProgress.LastPosition, annotation, isRequired, isArrayType);
                    }
                    else
                    {
                        tagPath.AddLastTag(currentProgress.Tag, currentProgress.LastPosition, currentProgress.Annatation, currentProgress.IsRequired, currentProgress.IsArrayType);
                    }
                }
                return tagPath;
            }

            /// <summary>
            /// Finds the latest node for a path, with the first segment taken as this node. A
            /// single-segment path returns this node itself.
            /// </summary>
            public TagProgress GetTagProgressForPath(String path)
            {
                // Unlike the other two walks, this one does not strip namespace text, so it
                // expects paths in the form Path produces.
                List<String> pathComponents = path.Split(pathSeparator).ToList();
                pathComponents.RemoveAt(0);

                TagProgress currentProgress = this;

                foreach (String component in pathComponents)
                {
                    currentProgress = currentProgress.ChildNodes.Last(n => n.Tag == component);
                }
                return currentProgress;
            }
        }

        /// <summary>
        /// Details gathered for one offending tag: where it belongs, how the schema constrains it,
        /// and the possibly narrowed error kind.
        /// </summary>
        private class ErrorInfo
        {
            public String ErrorPath { get; set; }
            public Boolean? IsRequired { get; set; }
            public String Annotation { get; set; }
            public Boolean IsArrayType { get; set; }
            public ValidationErrorType ErrorType { get; set; }
        }
    }
}
