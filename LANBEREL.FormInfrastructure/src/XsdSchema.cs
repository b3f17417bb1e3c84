/*
 * Wraps one XSD document and reads its structure on demand: root-level include, import, type and
 * group elements, plus the root's namespace attributes. Each property queries the XDocument again
 * on every access, so arrays and info objects are rebuilt each time. Elements are matched by local
 * name only, whatever their prefix. The parent-links constructor records the alias under which the
 * parent refers to this schema's default namespace.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using LANBEREL.Utility.Extensions;
using XSDSchema = LANBEREL.FormInfrastructure.Data.XSDRepository.XSDSchema;

namespace LANBEREL.FormInfrastructure
{
	/// <summary>
	/// Схема XSD.
	/// </summary>
	public class XsdSchema : IXsdSchema, ISchemaWithXDocument
	{
		private XDocument _schemaContent;
		private IEnumerable<AliasToNamespaceLink> _aliasToNamespaceLinks;
		private const string IncludeTag = "include";
		private const string SimpleTypeTag = "simpleType";
		private const string ComplexTypeTag = "complexType";
		private const string ImportTag = "import";
		private const string GroupTag = "group";

		/// <summary>
		/// Root attribute local names left out of the alias links; "xmlns" also locates the default
		/// namespace.
		/// </summary>
		private const string DefaultNamespace = "xmlns";
		private const string TargetNamespace = "targetNamespace";
		private const string XsNamespace = "xs";

		/// <summary>
		/// Stays null unless the parent-links constructor finds a parent alias for this schema's
		/// default namespace.
		/// </summary>
		private string _namespaceAliasInParent = null;

		public class AliasToNamespaceLink
		{
			public AliasToNamespaceLink(string alias, string fullNamespace)
			{
				Alias = alias;
				Namespace = fullNamespace;
			}
			public string Alias { get; set; }
			public string Namespace { get; set; }
		}

		/// <summary> 
		/// Конструктор. 
		/// </summary> 
		/// <param name="shemaContent">Контент схемы.</param> 
		/// <param name="isMain">Признак основной схемы.</param> 
		public XsdSchema(XDocument shemaContent, bool isMain = false)
		{
			_schemaContent = shemaContent;
			IsMain = isMain;
		}

		/// <summary> 
		/// Конструктор. 
		/// </summary> 
		/// <param name="shemaContent">Контент схемы.</param>
		public XsdSchema(XDocument shemaContent, IEnumerable<AliasToNamespaceLink> parentNamespaceLinks)
			: this(shemaContent, false)
		{
			var defNameSp = DefaultNamespaceName;
			// Example: the parent link (tns, urn:a) matches when this schema's xmlns is "urn:a",
			// and the alias becomes "tns". If no link matches, the alias stays null.
			var alias = parentNamespaceLinks.FirstOrDefault(l => l.Namespace == defNameSp);
			if (alias != null)
			{
				NamespaceAliasInParent = alias.Alias;
			}
		}

		/// <summary>
		/// Инклуды схемы.
		/// </summary>
		public IEnumerable<IIncludeSchemaInfo> IncludedSchemasElements
		{
			get {
				// The query is deferred, so each enumeration creates new IncludeSchemaInfo
				// objects.
				return XDocumentSchema.Root.Elements()
					.Where(e=>{return e.Name.LocalName == IncludeTag;})
					.Select(e=> { return new XSDSchema.IncludeSchemaInfo(e); })
					.Cast<IIncludeSchemaInfo>();
			}
		}

		/// <summary>
		/// Типы схемы.
		/// </summary>
		public XElement[] TypesElements {
			get {
				// Only direct children of the root count; types nested inside elements are not
				// returned.
				return XDocumentSchema.Root.Elements().Where(e => { return e.Name.LocalName == SimpleTypeTag || e.Name.LocalName == ComplexTypeTag; } ).ToArray();
			}
		}

		public XElement[] GroupsElements {
			get {
				return XDocumentSchema.Root.Elements().Where(e => { return e.Name.LocalName == GroupTag; } ).ToArray();
			}
		}

		public XElement[] FirstLevelElements{
			get {
				// Every direct child of the root, of any kind, in document order.
				return XDocumentSchema.Root.Elements().ToArray();
			}
		}
		/// <summary>
		/// Импорты схемы.
		/// </summary>
		public IEnumerable<IImportSchemaInfo> ImportSchemaElements {
			get {
				return XDocumentSchema.Root.Elements()
					.Where(e=>{return e.Name.LocalName == ImportTag;})
					.Select(e => { return new XSDSchema.ImportSchemaInfo(e);})
					.Cast<IImportSchemaInfo>();
			}
		}

		/// <summary>
		/// Имя namespace по умолчанию.
		/// </summary>
		public string DefaultNamespaceName {
			get {
				// Null if the root has no xmlns attribute.
				return XDocumentSchema.Root.Attributes().FirstOrDefault(e => e.Name.LocalName == DefaultNamespace)?.Value;
			}
		}

		/// <summary>
		/// Имя целевого namespace.
		/// </summary>
		public string TargetNamespaceName {
			get {
				// First throws InvalidOperationException when the root has no targetNamespace
				// attribute.
				return XDocumentSchema.Root.Attributes().First(e => e.Name.LocalName == TargetNamespace).Value;
			}
		}

		/// <summary>
		/// Список ссылок alias - namespace.
		/// </summary>
		public IEnumerable<AliasToNamespaceLink> AliasToNamespaceLinks {
			get {
				// Every other root attribute becomes a link, so xmlns:tns="urn:a" gives (tns,
				// urn:a). Plain attributes such as elementFormDefault are included as well.
				return XDocumentSchema.Root.Attributes()
					.Where(a=>
					{
						return a.Name.LocalName != DefaultNamespace 
							&& a.Name.LocalName != TargetNamespace 
							&& a.Name.LocalName != XsNamespace;
					})
					.With(r=>
					{
						return r.Select(e =>
						{
							return new AliasToNamespaceLink(e.Name.LocalName, e.Value);
						});
					});
			}
		}

		/// <summary>
		/// Контент схемы.
		/// </summary>
		public XDocument XDocumentSchema {
			get {
				return _schemaContent;
			}
		}
		/// <summary>
		/// Основная схема.
		/// </summary>
		public bool IsMain { get; private set; }
		/// <summary>
		/// Схема - инклуд.
		/// </summary>
		public bool IsInclude { get; set; }
		/// <summary>
		/// Схема - импорт.
		/// </summary>
		public bool IsImport { get; set; }
		/// <summary>
		/// Set only by the parent-links constructor; read-only to callers.
		/// </summary>
		public string NamespaceAliasInParent {
			get {
				return _namespaceAliasInParent;
			}
			private set {
				_namespaceAliasInParent = value;
			}
		}
	}
}
