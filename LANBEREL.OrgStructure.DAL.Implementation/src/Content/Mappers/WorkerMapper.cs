/*
 * Translates workers between the business IWorker and the storage Worker row, handing each related
 * object to a child mapper supplied at construction. On save, scalar fields are copied and enums
 * are narrowed to bytes. The owned parts (three addresses, identity document, birthplace,
 * employment contract) are created, updated in place or scheduled for deletion to match the
 * business object. Post and division are looked up by identifier among existing rows and reused
 * when found. The company is resolved from RelatedCompanyIdentifier. Loading copies the other way,
 * fills only the references present in storage, and requires the Company reference.
 */
using System;
using System.Linq;

using LANBEREL.OrgStructure.DAL.Implementation.Content.DataContext;
using LANBEREL.OrgStructure.DAL.Entities;
using LANBEREL.UnitOfWork;
using LANBEREL.UnitOfWork.Linq2Sql;

namespace LANBEREL.OrgStructure.DAL.Implementation.Content.Mappers
{
    internal class WorkerMapper : LinqToSqlMapper<IWorker, Worker, OrgStructureDataContext>
    {
        /// <summary>
        /// Child mappers, one per related type, injected rather than created here; each converts
        /// that type in both directions.
        /// </summary>
        private readonly IRepositoryMapper<IAddress, Address> _addressMapper;
        private readonly IRepositoryMapper<IDivision, Division> _divisionMapper;
        private readonly IRepositoryMapper<IIdentityDocument, IdentityDocument> _identityDocumentMapper;
        private readonly IRepositoryMapper<IPost, Post> _postMapper;
        private readonly IRepositoryMapper<IBirthplace, Birthplace> _birthplaceMapper;
        private readonly IRepositoryMapper<IEmploymentContract, EmploymentContract> _employmentContractMapper;

        public WorkerMapper(
            OrgStructureDataContext context,
            IRepositoryMapper<IAddress, Address> addressMapper,
            IRepositoryMapper<IDivision, Division> divisionMapper,
            IRepositoryMapper<IPost, Post> postMapper,
            IRepositoryMapper<IIdentityDocument, IdentityDocument> identityDocumentMapper,
            IRepositoryMapper<IBirthplace, Birthplace> birthplaceMapper,
            IRepositoryMapper<IEmploymentContract, EmploymentContract> employmentContractMapper )
            : base( context )
        {
            _addressMapper = addressMapper;
            _divisionMapper = divisionMapper;
            _identityDocumentMapper = identityDocumentMapper;
            _postMapper = postMapper;
            _birthplaceMapper = birthplaceMapper;
            _employmentContractMapper = employmentContractMapper;
        }

        #region Overrides of LinqToSqlMapper<IWorker,Worker,OrgStructureDataContext>

        public override void MapBusinesToStorage( IWorker bEntity, Worker sEntity )
        {
            // Stored as a string, the same form the post and division lookups below compare
            // against.
            sEntity.Identifier = bEntity.Identifier.ToString();
            sEntity.Birthday = bEntity.Birthday;
            sEntity.Citizenship = bEntity.Citizenship;
            sEntity.FirstName = bEntity.FirstName;
            // The enum's numeric value is stored as a byte; loading casts it back and reads a null
            // column as 0.
            sEntity.Gender = (byte) bEntity.Gender;
            sEntity.INN = bEntity.INN;
            sEntity.LastName = bEntity.LastName;
            sEntity.NumberOfRecruitmentOrder = bEntity.NumberOfRecruitmentOrder;
            sEntity.NumberOfTerminationOrder = bEntity.NumberOfTerminationOrder;
            sEntity.OfficePhoneNumber = bEntity.OfficePhoneNumber;
            sEntity.Patronymic = bEntity.Patronymic;
            sEntity.PersonalPhoneNumber = bEntity.PersonalPhoneNumber;
            sEntity.PersonnelNumber = bEntity.PersonnelNumber;
            sEntity.RecruitmentDate = bEntity.RecruitmentDate;
            sEntity.RegNumberForForeignPerson = bEntity.RegNumberForForeignPerson;
            sEntity.ReqiusiteOfDocumentForStatusConfirm = bEntity.ReqiusiteOfDocumentForStatusConfirm;
            sEntity.SNILS = bEntity.SNILS;
            sEntity.Status = (byte) bEntity.Status;
            sEntity.TerminationDate = bEntity.TerminationDate;
            sEntity.TerminationOrderDate = bEntity.TerminationOrderDate;
            sEntity.WorkingConditions = (byte) bEntity.WorkingConditions;
            sEntity.WorkType = (byte) bEntity.WorkType;

            // Owned-reference pattern used for the addresses, document, birthplace and contract:
            // when the business side has a value, the existing row is updated in place or a new
            // one is attached; when only storage has one, it is scheduled for deletion and
            // unlinked; when both are null, nothing changes.
            if( bEntity.RealAddress != null )
            {
                if( sEntity.RealAddress == null )
                {
                    sEntity.RealAddress = new Address();
                }
                _addressMapper.MapBusinesToStorage( bEntity.RealAddress, sEntity.RealAddress );
            }
            else if( sEntity.RealAddress != null )
            {
                // DeleteOnSubmit only schedules the delete; the row is removed when the context's
                // changes are submitted, so the reference is also cleared to detach it now.
                DataContext.Addresses.DeleteOnSubmit( sEntity.RealAddress );
                sEntity.RealAddress = null;
            }

            if( bEntity.ForeignAddress != null )
            {
                if( sEntity.ForeignAddress == null )
                {
                    sEntity.ForeignAddress = new Address();
                }
                _addressMapper.MapBusinesToStorage( bEntity.ForeignAddress, sEntity.ForeignAddress );
            }
            else if( sEntity.ForeignAddress != null )
            {
                DataContext.Addresses.DeleteOnSubmit( sEntity.ForeignAddress );
                sEntity.ForeignAddress = null;
            }

            if( bEntity.RegistrationAddress != null )
            {
                if ( sEntity.RegistrationAddress == null )
                {
                    sEntity.RegistrationAddress = new Address();
                }
                _addressMapper.MapBusinesToStorage( bEntity.RegistrationAddress, sEntity.RegistrationAddress );
            }
            else if ( sEntity.RegistrationAddress != null )
            {
                DataContext.Addresses.DeleteOnSubmit( sEntity.RegistrationAddress );
                sEntity.RegistrationAddress = null;
            }

            // Posts are shared rows rather than owned ones. The existing row with the same
            // identifier is reused so that several workers can point to it, and a new Post is
            // attached only when none matches. Either way the business post's fields are copied
            // onto it.
            if( bEntity.Post != null )
            {
                // The identifier is converted to its string form so it matches the string column;
                // this query hits the database on every save with a post.
                Post post = DataContext.Posts.FirstOrDefault( p => p.Identifier == bEntity.Post.Identifier.ToString() );
                if( post != null )
                {
                    sEntity.Post = post;
                }
                else
                {
                    sEntity.Post = new Post();
                }

                _postMapper.MapBusinesToStorage( bEntity.Post, sEntity.Post );
            }
            else
            {
                // Unlike the owned references, no delete is scheduled; only this worker's link to
                // the post is removed.
                sEntity.Post = null;
            }

            if( bEntity.IdentityDocument != null )
            {
                if( sEntity.IdentityDocument == null )
                {
                    sEntity.IdentityDocument = new IdentityDocument();
                }
                _identityDocumentMapper.MapBusinesToStorage( bEntity.IdentityDocument, sEntity.IdentityDocument );
            }
            else if( sEntity.IdentityDocument != null )
            {
                DataContext.IdentityDocuments.DeleteOnSubmit( sEntity.IdentityDocument );
                sEntity.IdentityDocument = null;
            }

            // Same lookup-and-reuse handling as Post, applied to the worker's division.
            if( bEntity.Division != null )
            {
                Division currentDivision = DataContext.Divisions.FirstOrDefault
                                           ( p => p.Identifier == bEntity.Division.Identifier.ToString() );
                if ( currentDivision == null )
                {
                    sEntity.Division = new Division();
                }
                else
                {
                    sEntity.Division = currentDivision;
                }

                _divisionMapper.MapBusinesToStorage( bEntity.Division, sEntity.Division );
            }
            else
            {
                // Only the link is cleared; the division row itself stays.
                sEntity.Division = null;
            }

            if( bEntity.Birthplace != null )
            {
                if( sEntity.Birthplace == null )
                {
                    sEntity.Birthplace = new Birthplace();
                }
                _birthplaceMapper.MapBusinesToStorage( bEntity.Birthplace, sEntity.Birthplace );
            }
            else if( sEntity.Birthplace != null )
            {
                DataContext.Birthplaces.DeleteOnSubmit( sEntity.Birthplace );
                sEntity.Birthplace = null;
            }

            if( bEntity.EmploymentContract != null )
            {
                if( sEntity.EmploymentContract == null )
                {
                    sEntity.EmploymentContract = new EmploymentContract();
                }
                _employmentContractMapper.MapBusinesToStorage( bEntity.EmploymentContract, sEntity.EmploymentContract );
            }
            else if( sEntity.EmploymentContract != null )
            {
                DataContext.EmploymentContracts.DeleteOnSubmit( sEntity.EmploymentContract );
                sEntity.EmploymentContract = null;
            }

            // Инициализация поля Company :
            var relatedComp = DataContext.Companies.FirstOrDefault ( c => c.Identifier == bEntity.RelatedCompanyIdentifier );
            // If no company matches RelatedCompanyIdentifier, FirstOrDefault yields null and the
            // worker is left without a company. The identifier is compared as-is, without the
            // ToString used for post and division.
            sEntity.Company = relatedComp;
        }

        public override void MapStorageToBusines( Worker sEntity, IWorker bEntity )
        {
            // new Guid throws FormatException when the stored identifier string is not a valid
            // Guid.
            bEntity.Identifier = new Guid( sEntity.Identifier );
            bEntity.Birthday = sEntity.Birthday;
            bEntity.Citizenship = sEntity.Citizenship;
            bEntity.FirstName = sEntity.FirstName;
            // A null column becomes enum value 0; for example, a null Gender maps to (Gender)0.
            bEntity.Gender = (Repository.Enums.Gender) ( sEntity.Gender ?? 0 );
            bEntity.INN = sEntity.INN;
            bEntity.LastName = sEntity.LastName;
            bEntity.NumberOfRecruitmentOrder = sEntity.NumberOfRecruitmentOrder;
            bEntity.NumberOfTerminationOrder = sEntity.NumberOfTerminationOrder;
            bEntity.OfficePhoneNumber = sEntity.OfficePhoneNumber;
            bEntity.Patronymic = sEntity.Patronymic;
            bEntity.PersonalPhoneNumber = sEntity.PersonalPhoneNumber;
            bEntity.PersonnelNumber = sEntity.PersonnelNumber;
            bEntity.RecruitmentDate = sEntity.RecruitmentDate;
            bEntity.RegNumberForForeignPerson = sEntity.RegNumberForForeignPerson;
            bEntity.ReqiusiteOfDocumentForStatusConfirm = sEntity.ReqiusiteOfDocumentForStatusConfirm;
            bEntity.SNILS = sEntity.SNILS;
            bEntity.Status = (Repository.Enums.Status) ( sEntity.Status ?? 0 );
            bEntity.TerminationDate = sEntity.TerminationDate;
            bEntity.TerminationOrderDate = sEntity.TerminationOrderDate;
            bEntity.WorkingConditions = (Repository.Enums.WorkingConditions) ( sEntity.WorkingConditions ?? 0 );
            bEntity.WorkType = (Repository.Enums.WorkType) ( sEntity.WorkType ?? 0 );

            // A reference that is null in storage leaves the business property untouched, so a
            // freshly created WorkerEntity keeps its default.
            if( sEntity.RealAddress != null )
            {
                bEntity.RealAddress = _addressMapper.MapStorageToBusines( sEntity.RealAddress );
            }

            if( sEntity.ForeignAddress != null )
            {
                bEntity.ForeignAddress = _addressMapper.MapStorageToBusines( sEntity.ForeignAddress );
            }

            if( sEntity.RegistrationAddress != null )
            {
                bEntity.RegistrationAddress = _addressMapper.MapStorageToBusines( sEntity.RegistrationAddress );
            }

            if( sEntity.Post != null )
            {
                bEntity.Post = _postMapper.MapStorageToBusines( sEntity.Post );
            }

            if( sEntity.IdentityDocument != null )
            {
                bEntity.IdentityDocument = _identityDocumentMapper.MapStorageToBusines( sEntity.IdentityDocument );
            }

            if ( sEntity.Division != null )
            {
                bEntity.Division = _divisionMapper.MapStorageToBusines( sEntity.Division );
            }

            if( sEntity.Birthplace != null )
            {
                bEntity.Birthplace = _birthplaceMapper.MapStorageToBusines( sEntity.Birthplace );
            }

            if( sEntity.EmploymentContract != null )
            {
                bEntity.EmploymentContract = _employmentContractMapper.MapStorageToBusines( sEntity.EmploymentContract );
            }

            // Company is read without a null check, so loading requires every worker row to
            // reference a company; the context's load options fetch it together with the worker.
            bEntity.RelatedCompanyIdentifier = sEntity.Company.Identifier;
        }

        public override IWorker MapStorageToBusines( Worker sEntity )
        {
            // A new WorkerEntity is built and filled through the two-argument overload, so both
            // load paths share one copy routine.
            WorkerEntity entity = new WorkerEntity();
            MapStorageToBusines( sEntity, entity );
            return entity;
        }

        #endregion
    }
}
