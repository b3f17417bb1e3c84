using System;
using System.ComponentModel;
using System.Data.EntityClient;
using System.Data.Objects;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using System.CodeDom.Compiler;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.OrgStructure.DAL.ImplementationDemo.EntityDataModel
{
#region Entities
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="OrgStructureDemoDBModel", Name="OS_Worker")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class OS_Worker : EntityObject, LANBEREL.UnitOfWork.EntityFramework.Entity.IStoreEntity
    {
        #region Factory Method
        
        /// <summary>
        /// Create a new OS_Worker object.
        /// </summary>
        /// <param name="firstName">Initial value of the FirstName property.</param>
        /// <param name="id">Initial value of the ID property.</param>
        /// <param name="identifier">Initial value of the Identifier property.</param>
        /// <param name="lastName">Initial value of the LastName property.</param>
        public static OS_Worker CreateOS_Worker(global::System.String firstName, global::System.Int64 id, global::System.String identifier, global::System.String lastName)
        {
            OS_Worker oS_Worker = new OS_Worker();
            oS_Worker.FirstName = firstName;
            oS_Worker.ID = id;
            oS_Worker.Identifier = identifier;
            oS_Worker.LastName = lastName;
            return oS_Worker;
        }

        #endregion

        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute()]
        [DataMemberAttribute()]
        [GeneratedCodeAttribute("System.Data.Entity.Design.EntityClassGenerator", "4.0.0.0")]
        public global::System.Nullable<global::System.DateTime> Birthday
        {
            get
            {
                return _Birthday;
            }
            set
            {
                ReportPropertyChanging("Birthday");
                _Birthday = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Birthday");
            }
        }
        [GeneratedCodeAttribute("System.Data.Entity.Design.EntityClassGenerator", "4.0.0.0")]
        private Nullable<global::System.DateTime> _Birthday;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute()]
        [DataMemberAttribute()]
        [GeneratedCodeAttribute("System.Data.Entity.Design.EntityClassGenerator", "4.0.0.0")]
        public global::System.String Citizenship
        {
            get
            {
                return _Citizenship;
            }
            set
            {
                ReportPropertyChanging("Citizenship");
                _Citizenship = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Citizenship");
            }
        }
        [GeneratedCodeAttribute("System.Data.Entity.Design.EntityClassGenerator", "4.0.0.0")]
        private global::System.String _Citizenship;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(IsNullable=false)]
        [DataMemberAttribute()]
        [GeneratedCodeAttribute("System.Data.Entity.Design.EntityClassGenerator", "4.0.0.0")]
        public global::System.String FirstName
        {
            get
            {
                return _FirstName;
            }
            set
            {
                ReportPropertyChanging("FirstName");
                _FirstName = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("FirstName");
            }
        }
        [GeneratedCodeAttribute("System.Data.Entity.Design.EntityClassGenerator", "4.0.0.0")]
        private global::System.String _FirstName;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute()]
        [DataMemberAttribute()]
        [GeneratedCodeAttribute("System.Data.Entity.Design.EntityClassGenerator", "4.0.0.0")]
        public global::System.Nullable<global::System.Int64> Gender
        {
            get
            {
                return _Gender;
            }
            set
            {
                ReportPropertyChanging("Gender");
                _Gender = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Gender");
            }
        }
        [GeneratedCodeAttribute("System.Data.Entity.Design.EntityClassGenerator", "4.0.0.0")]
        private Nullable<global::System.Int64> _Gender;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        [GeneratedCodeAttribute("System.Data.Entity.Design.EntityClassGenerator", "4.0.0.0")]
        public global::System.Int64 ID
        {
            get
            {
                return _ID;
            }
            set
            {
                ReportPropertyChanging("ID");
                _ID = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ID");
            }
        }
        [GeneratedCodeAttribute("System.Data.Entity.Design.EntityClassGenerator", "4.0.0.0")]
        private global::System.Int64 _ID;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(IsNullable=false)]
        [DataMemberAttribute()]
        [GeneratedCodeAttribute("System.Data.Entity.Design.EntityClassGenerator", "4.0.0.0")]
        public global::System.String Identifier
        {
            get
            {
                return _Identifier;
            }
            set
            {
                ReportPropertyChanging("Identifier");
                _Identifier = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Identifier");
            }
        }
        [GeneratedCodeAttribute("System.Data.Entity.Design.EntityClassGenerator", "4.0.0.0")]
        private global::System.String _Identifier;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute()]
        [DataMemberAttribute()]
        [GeneratedCodeAttribute("System.Data.Entity.Design.EntityClassGenerator", "4.0.0.0")]
        public global::System.String INN
        {
            get
            {
                return _INN;
            }
            set
            {
                ReportPropertyChanging("INN");
                _INN = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("INN");
            }
        }
        [GeneratedCodeAttribute("System.Data.Entity.Design.EntityClassGenerator", "4.0.0.0")]
        private global::System.String _INN;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(IsNullable=false)]
        [DataMemberAttribute()]
        [GeneratedCodeAttribute("System.Data.Entity.Design.EntityClassGenerator", "4.0.0.0")]
        public global::System.String LastName
        {
            get
            {
                return _LastName;
            }
            set
            {
                ReportPropertyChanging("LastName");
                _LastName = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("LastName");
            }
        }
        [GeneratedCodeAttribute("System.Data.Entity.Design.EntityClassGenerator", "4.0.0.0")]
        private global::System.String _LastName;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute()]
        [DataMemberAttribute()]
        [GeneratedCodeAttribute("System.Data.Entity.Design.EntityClassGenerator", "4.0.0.0")]
        public global::System.String NumberOfRecruitmentOrder
        {
            get
            {
                return _NumberOfRecruitmentOrder;
            }
            set
            {
                ReportPropertyChanging("NumberOfRecruitmentOrder");
                _NumberOfRecruitmentOrder = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("NumberOfRecruitmentOrder");
            }
        }
        [GeneratedCodeAttribute("System.Data.Entity.Design.EntityClassGenerator", "4.0.0.0")]
        private global::System.String _NumberOfRecruitmentOrder;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute()]
        [DataMemberAttribute()]
        [GeneratedCodeAttribute("System.Data.Entity.Design.EntityClassGenerator", "4.0.0.0")]
        public global::System.String NumberOfTerminationOrder
        {
            get
            {
                return _NumberOfTerminationOrder;
            }
            set
            {
                ReportPropertyChanging("NumberOfTerminationOrder");
                _NumberOfTerminationOrder = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("NumberOfTerminationOrder");
            }
        }
        [GeneratedCodeAttribute("System.Data.Entity.Design.EntityClassGenerator", "4.0.0.0")]
        private global::System.String _NumberOfTerminationOrder;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute()]
        [DataMemberAttribute()]
        [GeneratedCodeAttribute("System.Data.Entity.Design.EntityClassGenerator", "4.0.0.0")]
        public global::System.String OfficePhoneNumber
        {
            get
            {
                return _OfficePhoneNumber;
            }
            set
            {
                ReportPropertyChanging("OfficePhoneNumber");
                _OfficePhoneNumber = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("OfficePhoneNumber");
            }
        }
        [GeneratedCodeAttribute("System.Data.Entity.Design.EntityClassGenerator", "4.0.0.0")]
        private global::System.String _OfficePhoneNumber;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute()]
        [DataMemberAttribute()]
        [GeneratedCodeAttribute("System.Data.Entity.Design.EntityClassGenerator", "4.0.0.0")]
        public global::System.String Patronymic
        {
            get
            {
                return _Patronymic;
            }
            set
            {
                ReportPropertyChanging("Patronymic");
                _Patronymic = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Patronymic");
            }
        }
        [GeneratedCodeAttribute("System.Data.Entity.Design.EntityClassGenerator", "4.0.0.0")]
        private global::System.String _Patronymic;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute()]
        [DataMemberAttribute()]
        [GeneratedCodeAttribute("System.Data.Entity.Design.EntityClassGenerator", "4.0.0.0")]
        public global::System.String PersonalPhoneNumber
        {
            get
            {
                return _PersonalPhoneNumber;
            }
            set
            {
                ReportPropertyChanging("PersonalPhoneNumber");
                _PersonalPhoneNumber = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("PersonalPhoneNumber");
            }
        }
        [GeneratedCodeAttribute("System.Data.Entity.Design.EntityClassGenerator", "4.0.0.0")]
        private global::System.String _PersonalPhoneNumber;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute()]
        [DataMemberAttribute()]
        [GeneratedCodeAttribute("System.Data.Entity.Design.EntityClassGenerator", "4.0.0.0")]
        public global::System.String PersonnelNumber
        {
            get
            {
                return _PersonnelNumber;
            }
            set
            {
                ReportPropertyChanging("PersonnelNumber");
                _PersonnelNumber = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("PersonnelNumber");
            }
        }
        [GeneratedCodeAttribute("System.Data.Entity.Design.EntityClassGenerator", "4.0.0.0")]
        private global::System.String _PersonnelNumber;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute()]
        [DataMemberAttribute()]
        [GeneratedCodeAttribute("System.Data.Entity.Design.EntityClassGenerator", "4.0.0.0")]
        public global::System.Nullable<global::System.DateTime> RecruitmentDate
        {
            get
            {
                return _RecruitmentDate;
            }
            set
            {
                ReportPropertyChanging("RecruitmentDate");
                _RecruitmentDate = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("RecruitmentDate");
            }
        }
        [GeneratedCodeAttribute("System.Data.Entity.Design.EntityClassGenerator", "4.0.0.0")]
        private Nullable<global::System.DateTime> _RecruitmentDate;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute()]
        [DataMemberAttribute()]
        [GeneratedCodeAttribute("System.Data.Entity.Design.EntityClassGenerator", "4.0.0.0")]
        public global::System.String RegNumberForForeignPerson
        {
            get
            {
                return _RegNumberForForeignPerson;
            }
            set
            {
                ReportPropertyChanging("RegNumberForForeignPerson");
                _RegNumberForForeignPerson = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("RegNumberForForeignPerson");
            }
        }
        [GeneratedCodeAttribute("System.Data.Entity.Design.EntityClassGenerator", "4.0.0.0")]
        private global::System.String _RegNumberForForeignPerson;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute()]
        [DataMemberAttribute()]
        [GeneratedCodeAttribute("System.Data.Entity.Design.EntityClassGenerator", "4.0.0.0")]
        public global::System.String ReqiusiteOfDocumentForStatusConfirm
        {
            get
            {
                return _ReqiusiteOfDocumentForStatusConfirm;
            }
            set
            {
                ReportPropertyChanging("ReqiusiteOfDocumentForStatusConfirm");
                _ReqiusiteOfDocumentForStatusConfirm = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("ReqiusiteOfDocumentForStatusConfirm");
            }
        }
        [GeneratedCodeAttribute("System.Data.Entity.Design.EntityClassGenerator", "4.0.0.0")]
        private global::System.String _ReqiusiteOfDocumentForStatusConfirm;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute()]
        [DataMemberAttribute()]
        [GeneratedCodeAttribute("System.Data.Entity.Design.EntityClassGenerator", "4.0.0.0")]
        public global::System.String SNILS
        {
            get
            {
                return _SNILS;
            }
            set
            {
                ReportPropertyChanging("SNILS");
                _SNILS = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("SNILS");
            }
        }
        [GeneratedCodeAttribute("System.Data.Entity.Design.EntityClassGenerator", "4.0.0.0")]
        private global::System.String _SNILS;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute()]
        [DataMemberAttribute()]
        [GeneratedCodeAttribute("System.Data.Entity.Design.EntityClassGenerator", "4.0.0.0")]
        public global::System.Nullable<global::System.Int64> Status
        {
            get
            {
                return _Status;
            }
            set
            {
                ReportPropertyChanging("Status");
                _Status = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Status");
            }
        }
        [GeneratedCodeAttribute("System.Data.Entity.Design.EntityClassGenerator", "4.0.0.0")]
        private Nullable<global::System.Int64> _Status;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute()]
        [DataMemberAttribute()]
        [GeneratedCodeAttribute("System.Data.Entity.Design.EntityClassGenerator", "4.0.0.0")]
        public global::System.Nullable<global::System.DateTime> TerminationDate
        {
            get
            {
                return _TerminationDate;
            }
            set
            {
                ReportPropertyChanging("TerminationDate");
                _TerminationDate = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("TerminationDate");
            }
        }
        [GeneratedCodeAttribute("System.Data.Entity.Design.EntityClassGenerator", "4.0.0.0")]
        private Nullable<global::System.DateTime> _TerminationDate;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute()]
        [DataMemberAttribute()]
        [GeneratedCodeAttribute("System.Data.Entity.Design.EntityClassGenerator", "4.0.0.0")]
        public global::System.Nullable<global::System.DateTime> TerminationOrderDate
        {
            get
            {
                return _TerminationOrderDate;
            }
            set
            {
                ReportPropertyChanging("TerminationOrderDate");
                _TerminationOrderDate = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("TerminationOrderDate");
            }
        }
        [GeneratedCodeAttribute("System.Data.Entity.Design.EntityClassGenerator", "4.0.0.0")]
        private Nullable<global::System.DateTime> _TerminationOrderDate;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute()]
        [DataMemberAttribute()]
        [GeneratedCodeAttribute("System.Data.Entity.Design.EntityClassGenerator", "4.0.0.0")]
        public global::System.Nullable<global::System.Int64> WorkingConditions
        {
            get
            {
                return _WorkingConditions;
            }
            set
            {
                ReportPropertyChanging("WorkingConditions");
                _WorkingConditions = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("WorkingConditions");
            }
        }
        [GeneratedCodeAttribute("System.Data.Entity.Design.EntityClassGenerator", "4.0.0.0")]
        private Nullable<global::System.Int64> _WorkingConditions;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute()]
        [DataMemberAttribute()]
        [GeneratedCodeAttribute("System.Data.Entity.Design.EntityClassGenerator", "4.0.0.0")]
        public global::System.Nullable<global::System.Int64> WorkType
        {
            get
            {
                return _WorkType;
            }
            set
            {
                ReportPropertyChanging("WorkType");
                _WorkType = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("WorkType");
            }
        }
        [GeneratedCodeAttribute("System.Data.Entity.Design.EntityClassGenerator", "4.0.0.0")]
        private Nullable<global::System.Int64> _WorkType;

        #endregion

        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmRelationshipNavigationPropertyAttribute("OrgStructureDemoDBModel", "FK_OS_Worker_5_0", "Company")]
        [GeneratedCodeAttribute("System.Data.Entity.Design.EntityClassGenerator", "4.0.0.0")]
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        public Company Company
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Company>("OrgStructureDemoDBModel.FK_OS_Worker_5_0", "Company").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Company>("OrgStructureDemoDBModel.FK_OS_Worker_5_0", "Company").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        [GeneratedCodeAttribute("System.Data.Entity.Design.EntityClassGenerator", "4.0.0.0")]
        public EntityReference<Company> CompanyReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Company>("OrgStructureDemoDBModel.FK_OS_Worker_5_0", "Company");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Company>("OrgStructureDemoDBModel.FK_OS_Worker_5_0", "Company", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmRelationshipNavigationPropertyAttribute("OrgStructureDemoDBModel", "FK_OS_Worker_0_0", "OS_Address")]
        [GeneratedCodeAttribute("System.Data.Entity.Design.EntityClassGenerator", "4.0.0.0")]
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        public OS_Address OS_Address
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<OS_Address>("OrgStructureDemoDBModel.FK_OS_Worker_0_0", "OS_Address").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<OS_Address>("OrgStructureDemoDBModel.FK_OS_Worker_0_0", "OS_Address").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        [GeneratedCodeAttribute("System.Data.Entity.Design.EntityClassGenerator", "4.0.0.0")]
        public EntityReference<OS_Address> OS_AddressReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<OS_Address>("OrgStructureDemoDBModel.FK_OS_Worker_0_0", "OS_Address");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<OS_Address>("OrgStructureDemoDBModel.FK_OS_Worker_0_0", "OS_Address", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmRelationshipNavigationPropertyAttribute("OrgStructureDemoDBModel", "FK_OS_Worker_1_0", "OS_Address")]
        [GeneratedCodeAttribute("System.Data.Entity.Design.EntityClassGenerator", "4.0.0.0")]
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        public OS_Address OS_Address1
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<OS_Address>("OrgStructureDemoDBModel.FK_OS_Worker_1_0", "OS_Address").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<OS_Address>("OrgStructureDemoDBModel.FK_OS_Worker_1_0", "OS_Address").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        [GeneratedCodeAttribute("System.Data.Entity.Design.EntityClassGenerator", "4.0.0.0")]
        public EntityReference<OS_Address> OS_Address1Reference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<OS_Address>("OrgStructureDemoDBModel.FK_OS_Worker_1_0", "OS_Address");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<OS_Address>("OrgStructureDemoDBModel.FK_OS_Worker_1_0", "OS_Address", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmRelationshipNavigationPropertyAttribute("OrgStructureDemoDBModel", "FK_OS_Worker_3_0", "OS_Address")]
        [GeneratedCodeAttribute("System.Data.Entity.Design.EntityClassGenerator", "4.0.0.0")]
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        public OS_Address OS_Address2
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<OS_Address>("OrgStructureDemoDBModel.FK_OS_Worker_3_0", "OS_Address").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<OS_Address>("OrgStructureDemoDBModel.FK_OS_Worker_3_0", "OS_Address").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        [GeneratedCodeAttribute("System.Data.Entity.Design.EntityClassGenerator", "4.0.0.0")]
        public EntityReference<OS_Address> OS_Address2Reference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<OS_Address>("OrgStructureDemoDBModel.FK_OS_Worker_3_0", "OS_Address");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<OS_Address>("OrgStructureDemoDBModel.FK_OS_Worker_3_0", "OS_Address", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmRelationshipNavigationPropertyAttribute("OrgStructureDemoDBModel", "FK_OS_Birthplace_0_0", "OS_Birthplace")]
        [GeneratedCodeAttribute("System.Data.Entity.Design.EntityClassGenerator", "4.0.0.0")]
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        public OS_Birthplace OS_Birthplace
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<OS_Birthplace>("OrgStructureDemoDBModel.FK_OS_Birthplace_0_0", "OS_Birthplace").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<OS_Birthplace>("OrgStructureDemoDBModel.FK_OS_Birthplace_0_0", "OS_Birthplace").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        [GeneratedCodeAttribute("System.Data.Entity.Design.EntityClassGenerator", "4.0.0.0")]
        public EntityReference<OS_Birthplace> OS_BirthplaceReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<OS_Birthplace>("OrgStructureDemoDBModel.FK_OS_Birthplace_0_0", "OS_Birthplace");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<OS_Birthplace>("OrgStructureDemoDBModel.FK_OS_Birthplace_0_0", "OS_Birthplace", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmRelationshipNavigationPropertyAttribute("OrgStructureDemoDBModel", "FK_OS_Worker_4_0", "OS_Division")]
        [GeneratedCodeAttribute("System.Data.Entity.Design.EntityClassGenerator", "4.0.0.0")]
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        public OS_Division OS_Division
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<OS_Division>("OrgStructureDemoDBModel.FK_OS_Worker_4_0", "OS_Division").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<OS_Division>("OrgStructureDemoDBModel.FK_OS_Worker_4_0", "OS_Division").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        [GeneratedCodeAttribute("System.Data.Entity.Design.EntityClassGenerator", "4.0.0.0")]
        public EntityReference<OS_Division> OS_DivisionReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<OS_Division>("OrgStructureDemoDBModel.FK_OS_Worker_4_0", "OS_Division");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<OS_Division>("OrgStructureDemoDBModel.FK_OS_Worker_4_0", "OS_Division", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmRelationshipNavigationPropertyAttribute("OrgStructureDemoDBModel", "FK_OS_EmploymentContract_0_0", "OS_EmploymentContract")]
        [GeneratedCodeAttribute("System.Data.Entity.Design.EntityClassGenerator", "4.0.0.0")]
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        public OS_EmploymentContract OS_EmploymentContract
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<OS_EmploymentContract>("OrgStructureDemoDBModel.FK_OS_EmploymentContract_0_0", "OS_EmploymentContract").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<OS_EmploymentContract>("OrgStructureDemoDBModel.FK_OS_EmploymentContract_0_0", "OS_EmploymentContract").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        [GeneratedCodeAttribute("System.Data.Entity.Design.EntityClassGenerator", "4.0.0.0")]
        public EntityReference<OS_EmploymentContract> OS_EmploymentContractReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<OS_EmploymentContract>("OrgStructureDemoDBModel.FK_OS_EmploymentContract_0_0", "OS_EmploymentContract");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<OS_EmploymentContract>("OrgStructureDemoDBModel.FK_OS_EmploymentContract_0_0", "OS_EmploymentContract", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmRelationshipNavigationPropertyAttribute("OrgStructureDemoDBModel", "FK_OS_IdentityDocument_0_0", "OS_IdentityDocument")]
        [GeneratedCodeAttribute("System.Data.Entity.Design.EntityClassGenerator", "4.0.0.0")]
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        public OS_IdentityDocument OS_IdentityDocument
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<OS_IdentityDocument>("OrgStructureDemoDBModel.FK_OS_IdentityDocument_0_0", "OS_IdentityDocument").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<OS_IdentityDocument>("OrgStructureDemoDBModel.FK_OS_IdentityDocument_0_0", "OS_IdentityDocument").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        [GeneratedCodeAttribute("System.Data.Entity.Design.EntityClassGenerator", "4.0.0.0")]
        public EntityReference<OS_IdentityDocument> OS_IdentityDocumentReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<OS_IdentityDocument>("OrgStructureDemoDBModel.FK_OS_IdentityDocument_0_0", "OS_IdentityDocument");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<OS_IdentityDocument>("OrgStructureDemoDBModel.FK_OS_IdentityDocument_0_0", "OS_IdentityDocument", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmRelationshipNavigationPropertyAttribute("OrgStructureDemoDBModel", "FK_OS_Worker_2_0", "OS_Post")]
        [GeneratedCodeAttribute("System.Data.Entity.Design.EntityClassGenerator", "4.0.0.0")]
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        public OS_Post OS_Post
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<OS_Post>("OrgStructureDemoDBModel.FK_OS_Worker_2_0", "OS_Post").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<OS_Post>("OrgStructureDemoDBModel.FK_OS_Worker_2_0", "OS_Post").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        [GeneratedCodeAttribute("System.Data.Entity.Design.EntityClassGenerator", "4.0.0.0")]
        public EntityReference<OS_Post> OS_PostReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<OS_Post>("OrgStructureDemoDBModel.FK_OS_Worker_2_0", "OS_Post");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<OS_Post>("OrgStructureDemoDBModel.FK_OS_Worker_2_0", "OS_Post", value);
                }
            }
        }

        #endregion

        public bool? IsFired 
        {
            get
            {
                return (TerminationOrderDate != null || !NumberOfTerminationOrder.IsNullEmptyOrWhiteSpace());
            }
        }
    }
    
#endregion

    
}
