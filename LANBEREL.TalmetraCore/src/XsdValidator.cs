/*
 * Drives a System.Xml XmlSchemaValidator one node at a time from a reader's current position. Each
 * Validate call first clears the shared schema info. For an element it validates the name, records
 * the element and each attribute into the reader's tag progress, validates the attributes, and
 * closes empty elements at once. CurrentValidationType tells the event handler which stage raised
 * an error. The constructor runs the setup; EndValidation finishes the inner validator after the
 * last node.
 */
namespace LANBEREL.TalmetraCore
{
	using System;
	using System.Collections;
	using System.IO;
	using System.Net;
	using System.Xml;
	using System.Xml.Schema;

	public class XsdValidator : IXsdValidator
	{
		private readonly Char[] WhitespaceChars = { ' ', '\t', '\n', '\r' };

		private XmlSchemaValidator _innerValidator;

		private IXsdValidatingXMLReader _sourceReader;



		public XsdValidator(XmlReaderSettings settings, IXsdValidatingXMLReader sourceReader, ValidationEventHandler validationEventHandler)
		{
			this.XsdSchemaInfo = new XmlSchemaInfo();
			this._sourceReader = sourceReader;
			this.SetupValidator(settings, sourceReader, validationEventHandler);
		}



		public XmlSchemaInfo XsdSchemaInfo { get; private set; }

		public ValidationNodeType CurrentValidationType { get; private set; }



		public void Validate(XmlNodeType nodeType)
		{
			// Clearing first keeps schema info from the previous node out of this node's result.
			XmlSchemaHelper.ClearSchemaInfo(this.XsdSchemaInfo);

			switch(nodeType)
			{
				case XmlNodeType.Element:
					CurrentValidationType = ValidationNodeType.Element;
					this._innerValidator.ValidateElement(
						this._sourceReader.LocalName, this._sourceReader.NamespaceURI, this.XsdSchemaInfo);

					// The first element seen creates the progress object; each later element adds
					// its path to it.
					if(this._sourceReader.CurrentTagProgress == null)
					{
						this._sourceReader.CurrentTagProgress = new XsdValidatingXMLReader.TagProgress(
							this._sourceReader.Path,
							XmlSchemaHelper.GetAnnatationFromSchemaInfo(this.XsdSchemaInfo), 
							XmlSchemaHelper.GetIsRequiredFromSchemaInfo(this.XsdSchemaInfo),
							this.XsdSchemaInfo.SchemaType,
							XmlSchemaHelper.GetIsArrayFromSchemaInfo(this.XsdSchemaInfo));
					}
					else
					{
						this._sourceReader.CurrentTagProgress.AddProgressForCurrentPath(
							this._sourceReader.Path,
							this.XsdSchemaInfo.SchemaType,
							XmlSchemaHelper.GetAnnatationFromSchemaInfo(this.XsdSchemaInfo), 
							XmlSchemaHelper.GetIsRequiredFromSchemaInfo(this.XsdSchemaInfo),
							XmlSchemaHelper.GetIsArrayFromSchemaInfo(this.XsdSchemaInfo));
					}

					// The element's info is saved because it is cleared after the attributes and
					// must be back in place for ValidateEndOfAttributes and the nillable check.
					XmlSchemaInfo copySchemaInfo = XmlSchemaHelper.CopySchemaInfo(this.XsdSchemaInfo);
					// The element name stays pushed while the reader sits on attributes and is
					// popped once it returns to the element.
					this._sourceReader.PreviousNames.Push(this._sourceReader.Name);
					CurrentValidationType = ValidationNodeType.Attribute;

					int attributesCount = 0;
					if(this._sourceReader.MoveToFirstAttribute())
					{
						do
						{
							attributesCount++;
                            // Each attribute is recorded with the element's schema info, since
                            // ValidateAttribute below receives no info object of its own.
                            this._sourceReader.CurrentTagProgress.AddProgressForCurrentPath(
                                _sourceReader.Path,
                                XsdSchemaInfo.SchemaType,
                                XmlSchemaHelper.GetAnnatationFromSchemaInfo(XsdSchemaInfo),
                                XmlSchemaHelper.GetIsRequiredFromSchemaInfo(XsdSchemaInfo),
                                XmlSchemaHelper.GetIsArrayFromSchemaInfo(XsdSchemaInfo));

							this._innerValidator.ValidateAttribute(_sourceReader.LocalName, _sourceReader.NamespaceURI, _sourceReader.Value, null);
						} while(this._sourceReader.MoveToNextAttribute());
					}

					XmlSchemaHelper.ClearSchemaInfo(this.XsdSchemaInfo);

					// The reader still sits on the last attribute here. Example: a lone attribute
					// named nil with value true gives true; adding a second attribute makes the
					// count 2 and the result false.
					bool isNil = this._sourceReader.LocalName == "nil" && this._sourceReader.Value == "true" && attributesCount == 1;

					this._sourceReader.MoveToElement();
					this._sourceReader.PreviousNames.Pop();
					this.XsdSchemaInfo = copySchemaInfo;

					// Default attributes are requested only for non-nil elements; the list passed
					// in is not kept.
					if(!isNil)
					{
						this._innerValidator.GetUnspecifiedDefaultAttributes(new ArrayList());
					}

					this._innerValidator.ValidateEndOfAttributes(this.XsdSchemaInfo);
					// An empty element produces no EndElement node, so its end must be validated
					// here.
					if(this._sourceReader.IsEmptyElement)
					{
						// A nillable empty element is skipped to its end instead of end-validated,
						// and this break leaves before ValidateEndElement runs.
						if(this.XsdSchemaInfo.SchemaElement != null && this.XsdSchemaInfo.SchemaElement.IsNillable)
						{
							CurrentValidationType = ValidationNodeType.EndElement;
							this._innerValidator.SkipToEndElement(this.XsdSchemaInfo);
							break;
						}

						XmlSchemaHelper.ClearSchemaInfo(this.XsdSchemaInfo);
						CurrentValidationType = ValidationNodeType.EndElement;
						this._innerValidator.ValidateEndElement(this.XsdSchemaInfo);
					}

					break;
				case XmlNodeType.EndElement:
					XmlSchemaHelper.ClearSchemaInfo(this.XsdSchemaInfo);
					CurrentValidationType = ValidationNodeType.EndElement;
					this._innerValidator.ValidateEndElement(this.XsdSchemaInfo);
					break;
				// Text is validated against the element currently open in the inner validator.
				case XmlNodeType.Text:
					CurrentValidationType = ValidationNodeType.Text;
					this._innerValidator.ValidateText(this._sourceReader.Value);
					break;
			}
		}

		/// <summary>
		/// Call once after the last node so the inner validator can run its end-of-document checks.
		/// </summary>
		public void EndValidation()
		{
			this._innerValidator.EndValidation();
		}



		/// <summary>
		/// Builds the inner validator from the settings' schemas and validation flags over the
		/// reader's name table, and routes its events to the given handler. Initialize is called
		/// only after every property is set.
		/// </summary>
		private void SetupValidator(XmlReaderSettings settings, IXsdValidatingXMLReader sourceReader, ValidationEventHandler validationEventHandler)
		{
			XmlNamespaceManager ns = new XmlNamespaceManager(sourceReader.NameTable);

			XmlUrlResolver resolver = new XmlUrlResolver();
			resolver.Credentials = CredentialCache.DefaultCredentials;

			this._innerValidator = new XmlSchemaValidator(sourceReader.NameTable, settings.Schemas, ns, settings.ValidationFlags);
			this._innerValidator.XmlResolver = resolver;
			this._innerValidator.SourceUri = this.ToUri(sourceReader.BaseURI);
			this._innerValidator.ValidationEventSender = sourceReader.NameTable;
			this._innerValidator.ValidationEventHandler += validationEventHandler;
			this._innerValidator.LineInfoProvider = sourceReader.NameTable as IXmlLineInfo;

			this._innerValidator.Initialize();
		}

		/// <summary>
		/// Turns the base URI into a Uri, accepting relative or absolute forms. A string containing
		/// '##', or one that Uri.TryCreate cannot parse, throws FormatException.
		/// </summary>
		private Uri ToUri(string s)
		{
			if(s != null && s.Length > 0)
			{
				s.Trim(this.WhitespaceChars);

				if(s.Length == 0 || s.IndexOf("##", StringComparison.Ordinal) != -1)
				{
					{ throw new FormatException("Неправильный формат URI"); }
				}
			}

			Uri result;
			if(!Uri.TryCreate(s, UriKind.RelativeOrAbsolute, out result))
			{
				{ throw new FormatException("Неправильный формат URI"); }
			}
			return result;
		}
	}
}
