/*
 * Entity Framework ObjectContext model for the demo database: one context class exposes an
 * ObjectSet per entity set, and four entity classes carry scalar columns and navigation
 * references. The assembly-level relationship attributes declare that each ordered statement and
 * each financial statement points to at most one Egrul_Store and at most one Edo_ContractingParty,
 * while one of those may be shared by many statements. The navigation properties look these
 * relationships up by the same names. Every scalar setter reports its change to the context's
 * change tracker, so edits to attached entities are written on SaveChanges.
 */
using System;
using System.Data.Metadata.Edm;
using System.Data.Objects;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using LANBEREL.Services.DAL.ImplementationDemo.EntityDataModel;

[assembly: EdmSchemaAttribute()]
[assembly: EdmRelationshipAttribute("EgrulDemoDBModel", "FK_Egrul_OrderedStatements_1_0", "Egrul_Store", RelationshipMultiplicity.ZeroOrOne, typeof(Egrul_Store), "Egrul_OrderedStatements", RelationshipMultiplicity.Many, typeof(Egrul_OrderedStatements))]
[assembly: EdmRelationshipAttribute("EgrulDemoDBModel", "FK_FinancialStatement_0_0", "Egrul_Store", RelationshipMultiplicity.ZeroOrOne, typeof(Egrul_Store), "FinancialStatement", RelationshipMultiplicity.Many, typeof(FinancialStatement))]
[assembly: EdmRelationshipAttribute("EgrulDemoDBModel", "FK_Egrul_OrderedStatements_0_0", "Edo_ContractingParty", RelationshipMultiplicity.ZeroOrOne, typeof(Edo_ContractingParty), "Egrul_OrderedStatements", RelationshipMultiplicity.Many, typeof(Egrul_OrderedStatements))]
[assembly: EdmRelationshipAttribute("EgrulDemoDBModel", "FK_FinancialStatement_1_0", "Edo_ContractingParty", RelationshipMultiplicity.ZeroOrOne, typeof(Edo_ContractingParty), "FinancialStatement", RelationshipMultiplicity.Many, typeof(FinancialStatement))]

namespace LANBEREL.Services.DAL.ImplementationDemo.EntityDataModel
{
    /// <summary>
    /// Context of the demo database of the contractor check; its model and store come from the
    /// connection string named ContractorsCheckDemoDBEntities.
    /// </summary>
    public partial class ContractorsCheckDemoDBEntities : ObjectContext
    {
        /// <summary>
        /// Cached object sets, each created on the first read of its property and reused for the
        /// life of the context.
        /// </summary>
        private ObjectSet<Egrul_OrderedStatements> _Egrul_OrderedStatements;
        private ObjectSet<FinancialStatement> _FinancialStatements;
        private ObjectSet<Edo_ContractingParty> _Edo_ContractingParty;
        private ObjectSet<Services_DisabledColumns> _Services_DisabledColumns;

        /// <summary>
        /// The "name=" form makes Entity Framework read the model, mapping and store settings from
        /// the named connection string in the application config. The second argument is the
        /// default container, which must match the model's entity container so that set names such
        /// as "FinancialStatements" resolve.
        /// </summary>
        public ContractorsCheckDemoDBEntities() : base("name=ContractorsCheckDemoDBEntities", "ContractorsCheckDemoDBEntities")
        {
        }

        public ObjectSet<Egrul_OrderedStatements> Egrul_OrderedStatements
        {
            // The ?? creates the set only while the field is still null, so every later read
            // returns the same instance. The string is the entity set name in the container, not
            // the type name.
            get { return _Egrul_OrderedStatements ?? (_Egrul_OrderedStatements = CreateObjectSet<Egrul_OrderedStatements>("Egrul_OrderedStatements")); }
        }

        public ObjectSet<FinancialStatement> FinancialStatements
        {
            // The set name here is plural, unlike the entity type FinancialStatement, so the
            // string must follow the container's set name.
            get { return _FinancialStatements ?? (_FinancialStatements = CreateObjectSet<FinancialStatement>("FinancialStatements")); }
        }

        public ObjectSet<Edo_ContractingParty> Edo_ContractingParty
        {
            get { return _Edo_ContractingParty ?? (_Edo_ContractingParty = CreateObjectSet<Edo_ContractingParty>("Edo_ContractingParty")); }
        }

        public ObjectSet<Services_DisabledColumns> Services_DisabledColumns
        {
            get { return _Services_DisabledColumns ?? (_Services_DisabledColumns = CreateObjectSet<Services_DisabledColumns>("Services_DisabledColumns")); }
        }

        /// <summary>
        /// AddObject puts the entity into the Added state under the named set, and it is inserted
        /// on the next SaveChanges. A second tracked entity with the same Collumn key value makes
        /// AddObject throw.
        /// </summary>
        public void AddToServices_DisabledColumns(Services_DisabledColumns services_DisabledColumns)
        {
            base.AddObject("Services_DisabledColumns", services_DisabledColumns);
        }
    }

    /// <summary>
    /// Заказанная выписка ЕГРЮЛ/ЕГРИП; its content is in Egrul_Store.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName = "EgrulDemoDBModel", Name = "Egrul_OrderedStatements")]
    [Serializable()]
    [DataContractAttribute(IsReference = true)]
    public class Egrul_OrderedStatements : EntityObject
    {
        /// <summary>
        /// Backing fields; the properties below read them directly and report every write to the
        /// change tracker.
        /// </summary>
        private long _ID;
        private string _Identifier;
        private string _CompanyName;
        private DateTime _CreationDate;
        private long _FormatType;
        private string _Inn;
        private string _Ogrn;
        private bool _IsWithSignature;

        /// <summary>
        /// Entity key; for an entity already attached to a context, Entity Framework rejects
        /// changes to a key property with an exception.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = true, IsNullable = false)]
        [DataMemberAttribute()]
        public long ID
        {
            get { return _ID; }
            // ReportPropertyChanging must come before the assignment and ReportPropertyChanged
            // after it. This lets the state manager keep the original value and mark the column
            // modified; without both calls, an attached entity's new value would not be saved.
            set { ReportPropertyChanging("ID"); _ID = value; ReportPropertyChanged("ID"); }
        }

        [EdmScalarPropertyAttribute(IsNullable = false)]
        [DataMemberAttribute()]
        public string Identifier
        {
            get { return _Identifier; }
            // SetValidValue with isNullable false throws a ConstraintException for null, so
            // Identifier can never be set to null. CompanyName, Inn and Ogrn take null freely.
            set { ReportPropertyChanging("Identifier"); _Identifier = StructuralObject.SetValidValue(value, false); ReportPropertyChanged("Identifier"); }
        }

        [EdmScalarPropertyAttribute()]
        [DataMemberAttribute()]
        public string CompanyName
        {
            get { return _CompanyName; }
            set { ReportPropertyChanging("CompanyName"); _CompanyName = value; ReportPropertyChanged("CompanyName"); }
        }

        [EdmScalarPropertyAttribute(IsNullable = false)]
        [DataMemberAttribute()]
        public DateTime CreationDate
        {
            get { return _CreationDate; }
            set { ReportPropertyChanging("CreationDate"); _CreationDate = value; ReportPropertyChanged("CreationDate"); }
        }

        [EdmScalarPropertyAttribute(IsNullable = false)]
        [DataMemberAttribute()]
        public long FormatType
        {
            get { return _FormatType; }
            set { ReportPropertyChanging("FormatType"); _FormatType = value; ReportPropertyChanged("FormatType"); }
        }

        [EdmScalarPropertyAttribute()]
        [DataMemberAttribute()]
        public string Inn
        {
            get { return _Inn; }
            set { ReportPropertyChanging("Inn"); _Inn = value; ReportPropertyChanged("Inn"); }
        }

        [EdmScalarPropertyAttribute()]
        [DataMemberAttribute()]
        public string Ogrn
        {
            get { return _Ogrn; }
            set { ReportPropertyChanging("Ogrn"); _Ogrn = value; ReportPropertyChanged("Ogrn"); }
        }

        [EdmScalarPropertyAttribute(IsNullable = false)]
        [DataMemberAttribute()]
        public bool IsWithSignature
        {
            get { return _IsWithSignature; }
            set { ReportPropertyChanging("IsWithSignature"); _IsWithSignature = value; ReportPropertyChanged("IsWithSignature"); }
        }

        /// <summary>
        /// The attribute ties this property to the assembly-level relationship of the same name and
        /// role. The role Egrul_Store is the ZeroOrOne end, so the value may be null.
        /// </summary>
        [EdmRelationshipNavigationPropertyAttribute("EgrulDemoDBModel", "FK_Egrul_OrderedStatements_1_0", "Egrul_Store")]
        public Egrul_Store Egrul_Store
        {
            // Both accessors go through the EntityReference, so setting the property changes the
            // relationship the context tracks rather than a plain field.
            get { return Egrul_StoreReference.Value; }
            set { Egrul_StoreReference.Value = value; }
        }

        public EntityReference<Egrul_Store> Egrul_StoreReference
        {
            // The relationship name must be qualified with the model namespace and match the
            // assembly attribute exactly, and the role name must match one of its ends; a mismatch
            // fails at runtime, not at compile time.
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Egrul_Store>("EgrulDemoDBModel.FK_Egrul_OrderedStatements_1_0", "Egrul_Store"); }
        }

        [EdmRelationshipNavigationPropertyAttribute("EgrulDemoDBModel", "FK_Egrul_OrderedStatements_0_0", "Edo_ContractingParty")]
        public Edo_ContractingParty Edo_ContractingParty
        {
            get { return Edo_ContractingPartyReference.Value; }
            set { Edo_ContractingPartyReference.Value = value; }
        }

        public EntityReference<Edo_ContractingParty> Edo_ContractingPartyReference
        {
            // Here the _0_0 suffix links to Edo_ContractingParty and _1_0 links to Egrul_Store,
            // which is the reverse of FinancialStatement. Copy names from the assembly attributes,
            // not by pattern.
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Edo_ContractingParty>("EgrulDemoDBModel.FK_Egrul_OrderedStatements_0_0", "Edo_ContractingParty"); }
        }
    }

    /// <summary>
    /// Финансовая отчетность контрагента; its content is in Egrul_Store.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName = "EgrulDemoDBModel", Name = "FinancialStatement")]
    [Serializable()]
    [DataContractAttribute(IsReference = true)]
    public class FinancialStatement : EntityObject
    {
        private long _ID;
        private string _Identifier;
        private string _CompanyName;
        private DateTime _CreationDate;
        private long _FormatType;
        private string _Inn;
        /// <summary>
        /// Year is stored as a non-nullable long.
        /// </summary>
        private long _Year;

        [EdmScalarPropertyAttribute(EntityKeyProperty = true, IsNullable = false)]
        [DataMemberAttribute()]
        public long ID
        {
            get { return _ID; }
            set { ReportPropertyChanging("ID"); _ID = value; ReportPropertyChanged("ID"); }
        }

        /// <summary>
        /// Same null check as the ordered statement: SetValidValue throws if Identifier is set to
        /// null.
        /// </summary>
        [EdmScalarPropertyAttribute(IsNullable = false)]
        [DataMemberAttribute()]
        public string Identifier
        {
            get { return _Identifier; }
            set { ReportPropertyChanging("Identifier"); _Identifier = StructuralObject.SetValidValue(value, false); ReportPropertyChanged("Identifier"); }
        }

        [EdmScalarPropertyAttribute()]
        [DataMemberAttribute()]
        public string CompanyName
        {
            get { return _CompanyName; }
            set { ReportPropertyChanging("CompanyName"); _CompanyName = value; ReportPropertyChanged("CompanyName"); }
        }

        [EdmScalarPropertyAttribute(IsNullable = false)]
        [DataMemberAttribute()]
        public DateTime CreationDate
        {
            get { return _CreationDate; }
            set { ReportPropertyChanging("CreationDate"); _CreationDate = value; ReportPropertyChanged("CreationDate"); }
        }

        [EdmScalarPropertyAttribute(IsNullable = false)]
        [DataMemberAttribute()]
        public long FormatType
        {
            get { return _FormatType; }
            set { ReportPropertyChanging("FormatType"); _FormatType = value; ReportPropertyChanged("FormatType"); }
        }

        [EdmScalarPropertyAttribute()]
        [DataMemberAttribute()]
        public string Inn
        {
            get { return _Inn; }
            set { ReportPropertyChanging("Inn"); _Inn = value; ReportPropertyChanged("Inn"); }
        }

        [EdmScalarPropertyAttribute(IsNullable = false)]
        [DataMemberAttribute()]
        public long Year
        {
            get { return _Year; }
            set { ReportPropertyChanging("Year"); _Year = value; ReportPropertyChanged("Year"); }
        }

        [EdmRelationshipNavigationPropertyAttribute("EgrulDemoDBModel", "FK_FinancialStatement_0_0", "Egrul_Store")]
        public Egrul_Store Egrul_Store
        {
            get { return Egrul_StoreReference.Value; }
            set { Egrul_StoreReference.Value = value; }
        }

        public EntityReference<Egrul_Store> Egrul_StoreReference
        {
            // For FinancialStatement, _0_0 is the Egrul_Store link; see the reversed suffixes on
            // Egrul_OrderedStatements.
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Egrul_Store>("EgrulDemoDBModel.FK_FinancialStatement_0_0", "Egrul_Store"); }
        }

        [EdmRelationshipNavigationPropertyAttribute("EgrulDemoDBModel", "FK_FinancialStatement_1_0", "Edo_ContractingParty")]
        public Edo_ContractingParty Edo_ContractingParty
        {
            get { return Edo_ContractingPartyReference.Value; }
            set { Edo_ContractingPartyReference.Value = value; }
        }

        public EntityReference<Edo_ContractingParty> Edo_ContractingPartyReference
        {
            // _1_0 links this statement to its optional Edo_ContractingParty.
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Edo_ContractingParty>("EgrulDemoDBModel.FK_FinancialStatement_1_0", "Edo_ContractingParty"); }
        }
    }

    /// <summary>
    /// Контрагент ЭДО, to which an extract or a statement may belong.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName = "EgrulDemoDBModel", Name = "Edo_ContractingParty")]
    [Serializable()]
    [DataContractAttribute(IsReference = true)]
    public class Edo_ContractingParty : EntityObject
    {
        private long _ID;
        private string _Identifier;

        /// <summary>
        /// No navigation property leads back to statements. The relationships can only be walked
        /// from the statement side, or found by querying the statement sets.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty = true, IsNullable = false)]
        [DataMemberAttribute()]
        public long ID
        {
            get { return _ID; }
            set { ReportPropertyChanging("ID"); _ID = value; ReportPropertyChanged("ID"); }
        }

        [EdmScalarPropertyAttribute(IsNullable = false)]
        [DataMemberAttribute()]
        public string Identifier
        {
            get { return _Identifier; }
            set { ReportPropertyChanging("Identifier"); _Identifier = StructuralObject.SetValidValue(value, false); ReportPropertyChanged("Identifier"); }
        }
    }

    /// <summary>
    /// Скрытая колонка таблиц сервисов, keyed by its number.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName = "EgrulDemoDBModel", Name = "Services_DisabledColumns")]
    [Serializable()]
    [DataContractAttribute(IsReference = true)]
    public class Services_DisabledColumns : EntityObject
    {
        /// <summary>
        /// Collumn is the only key property, so each column number can appear once among tracked
        /// entities and, by key, once in the set.
        /// </summary>
        private long _Collumn;

        [EdmScalarPropertyAttribute(EntityKeyProperty = true, IsNullable = false)]
        [DataMemberAttribute()]
        public long Collumn
        {
            get { return _Collumn; }
            set { ReportPropertyChanging("Collumn"); _Collumn = value; ReportPropertyChanged("Collumn"); }
        }
    }
}
