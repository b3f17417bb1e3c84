using System;
using System.ComponentModel;
using System.Data.EntityClient;
using System.Data.Objects;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using LANBEREL.UnitOfWork.EntityFramework.Entity;
namespace LANBEREL.OrgStructure.DAL.ImplementationDemo.EntityDataModel
{
	#region Entities

	[EdmEntityTypeAttribute(NamespaceName="OrgStructureDemoDBModel", Name="OS_Post")]
	[Serializable()]
	[DataContractAttribute(IsReference=true)]
	public partial class OS_Post : EntityObject, IStoreEntity
	{
		[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Entity.Design.EntityClassGenerator", "4.0.0.0")]
		public static OS_Post CreateOS_Post(global::System.Int64 id, global::System.String identifier, global::System.String postTitle)
		{
			OS_Post oS_Post = new OS_Post();
			oS_Post.ID = id;
			oS_Post.Identifier = identifier;
			oS_Post.PostTitle = postTitle;
			return oS_Post;
		}
		
		#region Primitive Properties
		
		[EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
		[DataMemberAttribute()]
		[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Entity.Design.EntityClassGenerator", "4.0.0.0")]
		public global::System.Int64 ID
		{
			get
			{
				return _ID;
			}
			set
			{
				OnIDChanging(value);
				ReportPropertyChanging("ID");
				_ID = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("ID");
				OnIDChanged();
			}
		}
		[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Entity.Design.EntityClassGenerator", "4.0.0.0")]
		private global::System.Int64 _ID;
		[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Entity.Design.EntityClassGenerator", "4.0.0.0")]
		partial void OnIDChanging(global::System.Int64 value);
		[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Entity.Design.EntityClassGenerator", "4.0.0.0")]
		partial void OnIDChanged();
		
		[EdmScalarPropertyAttribute(IsNullable=false)]
		[DataMemberAttribute()]
		[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Entity.Design.EntityClassGenerator", "4.0.0.0")]
		public global::System.String Identifier
		{
			get
			{
				return _Identifier;
			}
			set
			{
				OnIdentifierChanging(value);
				ReportPropertyChanging("Identifier");
				_Identifier = StructuralObject.SetValidValue(value, false);
				ReportPropertyChanged("Identifier");
				OnIdentifierChanged();
			}
		}
		[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Entity.Design.EntityClassGenerator", "4.0.0.0")]
		private global::System.String _Identifier;
		[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Entity.Design.EntityClassGenerator", "4.0.0.0")]
		partial void OnIdentifierChanging(global::System.String value);
		[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Entity.Design.EntityClassGenerator", "4.0.0.0")]
		partial void OnIdentifierChanged();
		
		[EdmScalarPropertyAttribute(IsNullable=false)]
		[DataMemberAttribute()]
		[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Entity.Design.EntityClassGenerator", "4.0.0.0")]
		public global::System.String PostTitle
		{
			get
			{
				return _PostTitle;
			}
			set
			{
				OnPostTitleChanging(value);
				ReportPropertyChanging("PostTitle");
				_PostTitle = StructuralObject.SetValidValue(value, false);
				ReportPropertyChanged("PostTitle");
				OnPostTitleChanged();
			}
		}
		[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Entity.Design.EntityClassGenerator", "4.0.0.0")]
		private global::System.String _PostTitle;
		[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Entity.Design.EntityClassGenerator", "4.0.0.0")]
		partial void OnPostTitleChanging(global::System.String value);
		[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Entity.Design.EntityClassGenerator", "4.0.0.0")]
		partial void OnPostTitleChanged();

        #endregion

		
		#region Navigation Properties
		
		[XmlIgnoreAttribute()]
		[SoapIgnoreAttribute()]
		[DataMemberAttribute()]
		[EdmRelationshipNavigationPropertyAttribute("OrgStructureDemoDBModel", "FK_OS_Post_0_0", "Company")]
		[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Entity.Design.EntityClassGenerator", "4.0.0.0")]
		public Company Company
		{
			get
			{
				return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Company>("OrgStructureDemoDBModel.FK_OS_Post_0_0", "Company").Value;
			}
			set
			{
				((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Company>("OrgStructureDemoDBModel.FK_OS_Post_0_0", "Company").Value = value;
			}
		}
		[BrowsableAttribute(false)]
		[DataMemberAttribute()]
		[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Entity.Design.EntityClassGenerator", "4.0.0.0")]
		public EntityReference<Company> CompanyReference
		{
			get
			{
				return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Company>("OrgStructureDemoDBModel.FK_OS_Post_0_0", "Company");
			}
			set
			{
				if ((value != null))
				{
					((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Company>("OrgStructureDemoDBModel.FK_OS_Post_0_0", "Company", value);
				}
			}
		}
		
		[XmlIgnoreAttribute()]
		[SoapIgnoreAttribute()]
		[DataMemberAttribute()]
		[EdmRelationshipNavigationPropertyAttribute("OrgStructureDemoDBModel", "FK_OS_Worker_2_0", "OS_Worker")]
		[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Entity.Design.EntityClassGenerator", "4.0.0.0")]
		public EntityCollection<OS_Worker> OS_Worker
		{
			get
			{
				return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<OS_Worker>("OrgStructureDemoDBModel.FK_OS_Worker_2_0", "OS_Worker");
			}
			set
			{
				if ((value != null))
				{
					((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<OS_Worker>("OrgStructureDemoDBModel.FK_OS_Worker_2_0", "OS_Worker", value);
				}
			}
		}

		#endregion
	}
	#endregion

	#region Complex Types
		
	#endregion
	
}
