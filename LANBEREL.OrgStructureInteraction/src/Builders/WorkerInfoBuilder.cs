/*
 * Copies a worker entity from the data layer into the flat records this layer exposes.
 * BuildShortInfoFrom fills a short summary. BuildInfoFrom flattens the birthplace, contract, three
 * addresses and identity document into prefixed fields, and attaches two codes supplied by the
 * caller. The builder keeps no state: each call creates a fresh record and only reads the worker,
 * so calls can come in any order.
 */
using LANBEREL.OrgStructureInteraction.Entities;
using LANBEREL.OrgStructure.DAL.Entities;

namespace LANBEREL.OrgStructureInteraction.Builders
{
    public class WorkerInfoBuilder : IWorkerInfoBuilder
    {
        /// <summary>
        /// The post is read with a null-conditional, so a worker without a post gives Post = null
        /// instead of throwing. A null worker itself still throws NullReferenceException at the
        /// first member access.
        /// </summary>
        public IShortWorkerInfo BuildShortInfoFrom(IWorker worker)
        {
            // Identifier is a string in the summary, so the entity's identifier is converted with
            // ToString.
            return new ShortWorkerInfo()
            {
                FirstName = worker.FirstName,
                LastName = worker.LastName,
                Patronymic = worker.Patronymic,
                Identifier = worker.Identifier.ToString(),
                Snils = worker.SNILS,
                Inn = worker.INN,
                Post = worker.Post?.PostTitle
            };
        }

        /// <summary>
        /// identityDocCode is stored only when the worker has an identity document. citizenshipCode
        /// is always stored, even when Citizenship is null. Neither code is checked or looked up
        /// here.
        /// </summary>
        public IWorkerInfo BuildInfoFrom(IWorker worker, string identityDocCode, string citizenshipCode)
        {
            // Fields are assigned one by one on the concrete type. RelatedCompanyIdentifier is
            // never set here, and IsFired is get-only on the interface, so both keep whatever
            // WorkerInfo gives them.
            WorkerInfo info = new WorkerInfo();
            // This uses the same ToString conversion as the short summary, so both records carry
            // the same identifier text for one worker.
            info.Identifier = worker.Identifier.ToString();
            info.FirstName = worker.FirstName;
            info.LastName = worker.LastName;
            info.Patronymic = worker.Patronymic;
            info.Birthday = worker.Birthday;
            // Each nested part is copied only when it is present. For example, a worker with
            // Birthplace null but a contract set gets the contract fields filled and all four BP_
            // fields left at their defaults, with nothing thrown.
            if (worker.Birthplace != null)
            {
                info.BP_City = worker.Birthplace.City;
                info.BP_Country = worker.Birthplace.Country;
                info.BP_District = worker.Birthplace.District;
                info.BP_Region = worker.Birthplace.Region;
            }
            info.Citizenship = worker.Citizenship;
            info.CitizenshipCode = citizenshipCode;
            // With no contract, the date, number and type stay unset, and so does ProbationPeriod.
            if (worker.EmploymentContract != null)
            {
                info.ContractDate = worker.EmploymentContract.ContractDate;
                info.ContractNumber = worker.EmploymentContract.ContractNumber;
                info.ContractType = worker.EmploymentContract.ContractType;
                // The Unknown value is never copied, so a worker without probation leaves
                // ProbationPeriod at the WorkerInfo default instead of Unknown.
                if (worker.EmploymentContract.ProbationPeriod != LANBEREL.Repository.Enums.ProbationPeriod.Unknown)
                {
                    info.ProbationPeriod = worker.EmploymentContract.ProbationPeriod;
                }
            }
            // The foreign address maps twelve fields. Unlike the real and registration addresses,
            // it has no KladrCode or FIAS identifier to copy.
            if (worker.ForeignAddress != null)
            {
                info.ForeignAdr_AddressType = worker.ForeignAddress.AddressType;
                info.ForeignAdr_Apartment = worker.ForeignAddress.Apartment;
                info.ForeignAdr_City = worker.ForeignAddress.City;
                info.ForeignAdr_Country = worker.ForeignAddress.Country;
                info.ForeignAdr_District = worker.ForeignAddress.District;
                info.ForeignAdr_ForeignAddress = worker.ForeignAddress.ForeignAddress;
                info.ForeignAdr_House = worker.ForeignAddress.House;
                info.ForeignAdr_Housing = worker.ForeignAddress.Housing;
                info.ForeignAdr_InhabitedLocality = worker.ForeignAddress.InhabitedLocality;
                info.ForeignAdr_Postcode = worker.ForeignAddress.Postcode;
                info.ForeignAdr_Region = worker.ForeignAddress.Region;
                info.ForeignAdr_Street = worker.ForeignAddress.Street;
            }
            // The real address maps the same twelve fields plus KladrCode, and FiasIdentifier,
            // which is stored as RealAdr_GUID.
            if (worker.RealAddress != null)
            {
                info.RealAdr_AddressType = worker.RealAddress.AddressType;
                info.RealAdr_Apartment = worker.RealAddress.Apartment;
                info.RealAdr_City = worker.RealAddress.City;
                info.RealAdr_Country = worker.RealAddress.Country;
                info.RealAdr_District = worker.RealAddress.District;
                info.RealAdr_ForeignAddress = worker.RealAddress.ForeignAddress;
                info.RealAdr_House = worker.RealAddress.House;
                info.RealAdr_Housing = worker.RealAddress.Housing;
                info.RealAdr_InhabitedLocality = worker.RealAddress.InhabitedLocality;
                info.RealAdr_Postcode = worker.RealAddress.Postcode;
                info.RealAdr_Region = worker.RealAddress.Region;
                info.RealAdr_Street = worker.RealAddress.Street;
                info.RealAdr_KladrCode = worker.RealAddress.KladrCode;
                info.RealAdr_GUID = worker.RealAddress.FiasIdentifier;
            }
            // This block mirrors the real-address block field for field; only the source and the
            // RegAdr_ prefix differ.
            if (worker.RegistrationAddress != null)
            {
                info.RegAdr_AddressType = worker.RegistrationAddress.AddressType;
                info.RegAdr_Apartment = worker.RegistrationAddress.Apartment;
                info.RegAdr_City = worker.RegistrationAddress.City;
                info.RegAdr_Country = worker.RegistrationAddress.Country;
                info.RegAdr_District = worker.RegistrationAddress.District;
                info.RegAdr_ForeignAddress = worker.RegistrationAddress.ForeignAddress;
                info.RegAdr_House = worker.RegistrationAddress.House;
                info.RegAdr_Housing = worker.RegistrationAddress.Housing;
                info.RegAdr_InhabitedLocality = worker.RegistrationAddress.InhabitedLocality;
                info.RegAdr_Postcode = worker.RegistrationAddress.Postcode;
                info.RegAdr_Region = worker.RegistrationAddress.Region;
                info.RegAdr_Street = worker.RegistrationAddress.Street;
                info.RegAdr_KladrCode = worker.RegistrationAddress.KladrCode;
                info.RegAdr_GUID = worker.RegistrationAddress.FiasIdentifier;
            }
            // Unknown gender is skipped, leaving the WorkerInfo default; the same pattern applies
            // to Status.Unknown, WorkingConditions.Unknown and WorkType.Unknown below.
            if (worker.Gender != LANBEREL.Repository.Enums.Gender.Unknown)
            {
                info.Gender = worker.Gender;
            }
            if (worker.IdentityDocument != null)
            {
                info.IdDoc_DocumentType = worker.IdentityDocument.DocumentType;
                info.IdDoc_GivenOutCode = worker.IdentityDocument.GivenOutCode;
                info.IdDoc_GivenOutDepartmentName = worker.IdentityDocument.GivenOutDepartmentName;
                info.IdDoc_ReceiptDate = worker.IdentityDocument.ReceiptDate;
                info.IdDoc_SeriesPart1 = worker.IdentityDocument.SeriesPart1;
                info.IdDoc_SeriesPart2 = worker.IdentityDocument.SeriesPart2;
                info.IdDoc_SerialNumber = worker.IdentityDocument.SerialNumber;
                // The caller's code is written inside this block, so for a worker without an
                // identity document it is dropped and IdDoc_DocumentTypeCode stays unset.
                info.IdDoc_DocumentTypeCode = identityDocCode;
            }
            // From here on, scalar fields are copied as they are, nulls included, with no
            // formatting or validation of INN, SNILS or phone numbers.
            info.INN = worker.INN;
            info.NumberOfRecruitmentOrder = worker.NumberOfRecruitmentOrder;
            info.NumberOfTerminationOrder = worker.NumberOfTerminationOrder;
            info.OfficePhoneNumber = worker.OfficePhoneNumber;
            info.PersonalPhoneNumber = worker.PersonalPhoneNumber;
            info.PersonnelNumber = worker.PersonnelNumber;
            // The explicit check means PostTitle is not assigned at all when the worker has no
            // post.
            if (worker.Post != null)
            {
                info.PostTitle = worker.Post.PostTitle;
            }
            info.RecruitmentDate = worker.RecruitmentDate;
            info.RegNumberForForeignPerson = worker.RegNumberForForeignPerson;
            info.ReqiusiteOfDocumentForStatusConfirm = worker.ReqiusiteOfDocumentForStatusConfirm;
            info.SNILS = worker.SNILS;
            if (worker.Status != LANBEREL.Repository.Enums.Status.Unknown)
            {
                info.Status = worker.Status;
            }
            // The termination dates are copied independently; nothing here compares them with
            // RecruitmentDate.
            info.TerminationDate = worker.TerminationDate;
            info.TerminationOrderDate = worker.TerminationOrderDate;
            if (worker.WorkingConditions != LANBEREL.Repository.Enums.WorkingConditions.Unknown)
            {
                info.WorkingConditions = worker.WorkingConditions;
            }
            if (worker.WorkType != LANBEREL.Repository.Enums.WorkType.Unknown)
            {
                info.WorkType = worker.WorkType;
            }
            // Only strings, dates, enums and Guids are copied, never the nested objects, so
            // setting properties on the returned record never writes back to the worker.
            return info;
        }
    }
}
