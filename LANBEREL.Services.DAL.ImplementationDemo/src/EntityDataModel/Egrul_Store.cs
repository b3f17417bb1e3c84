using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using System.CodeDom.Compiler;
using System.Data.Objects.DataClasses;


namespace LANBEREL.Services.DAL.ImplementationDemo.EntityDataModel
{
    [EdmEntityTypeAttribute(NamespaceName="EgrulDemoDBModel", Name="Egrul_Store")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class Egrul_Store : EntityObject
    {
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        [GeneratedCodeAttribute("System.Data.Entity.Design.EntityClassGenerator", "4.0.0.0")]
        public long ID
        {
            get
            {
                return _ID;
            }
            set
            {
                this.ReportPropertyChanging("ID");
                this._ID = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("ID");
            }
        }
        [GeneratedCodeAttribute("System.Data.Entity.Design.EntityClassGenerator", "4.0.0.0")]
        private long _ID;
        
        [EdmScalarPropertyAttribute()]
        [DataMemberAttribute()]
        [GeneratedCodeAttribute("System.Data.Entity.Design.EntityClassGenerator", "4.0.0.0")]
        public global::System.Byte[] BinaryData
        {
            get
            {
                return StructuralObject.GetValidValue(this._BinaryData);
            }
            set
            {
                this.ReportPropertyChanging("BinaryData");
                this._BinaryData = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("BinaryData");
            }
        }
        [GeneratedCodeAttribute("System.Data.Entity.Design.EntityClassGenerator", "4.0.0.0")]
        private global::System.Byte[] _BinaryData;
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("EgrulDemoDBModel", "FK_Egrul_OrderedStatements_1_0", "Egrul_OrderedStatements")]
        [GeneratedCodeAttribute("System.Data.Entity.Design.EntityClassGenerator", "4.0.0.0")]
        public EntityCollection<Egrul_OrderedStatements> Egrul_OrderedStatements
        {
            get
            {
                return ((IEntityWithRelationships)(this)).RelationshipManager.GetRelatedCollection<Egrul_OrderedStatements>("EgrulDemoDBModel.FK_Egrul_OrderedStatements_1_0", "Egrul_OrderedStatements");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)(this)).RelationshipManager.InitializeRelatedCollection<Egrul_OrderedStatements>("EgrulDemoDBModel.FK_Egrul_OrderedStatements_1_0", "Egrul_OrderedStatements", value);
                }
            }
        }
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("EgrulDemoDBModel", "FK_FinancialStatement_0_0", "FinancialStatement")]
        [GeneratedCodeAttribute("System.Data.Entity.Design.EntityClassGenerator", "4.0.0.0")]
        public EntityCollection<FinancialStatement> FinancialStatements
        {
            get
            {
                return ((IEntityWithRelationships)(this)).RelationshipManager.GetRelatedCollection<FinancialStatement>("EgrulDemoDBModel.FK_FinancialStatement_0_0", "FinancialStatement");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)(this)).RelationshipManager.InitializeRelatedCollection<FinancialStatement>("EgrulDemoDBModel.FK_FinancialStatement_0_0", "FinancialStatement", value);
                }
            }
        }
        #region Factory Method
        /// <summary>
        /// Create a new Egrul_Store object.
        /// </summary>
        /// <param name="id">Initial value of the ID property.</param>
        [GeneratedCodeAttribute("System.Data.Entity.Design.EntityClassGenerator", "4.0.0.0")]
        public static Egrul_Store CreateEgrul_Store(long id)
        {
            Egrul_Store egrul_Store = new Egrul_Store();
            egrul_Store.ID = id;
            return egrul_Store;
        }
        #endregion
    }
}
