/*
 * Builds company filter specifications on demand, and every member returns a freshly created
 * object. Most are combined with IsAvailable, which restricts results to the current user's
 * companies when the shared IApplicationDataState enables restrictions. ById,
 * AvailableWithExpiringCert, AvaibleWithAvaibleAnalysis and WithSupport are not combined with that
 * check.
 */
using System;
using LANBEREL.Repository.DAL.Specifications;
using LANBEREL.Repository.Enums;
using LANBEREL.Utility.Specifications;
using LANBEREL.Infrastructure.DAL.Entities;

namespace LANBEREL.Infrastructure.DAL.Specifications
{
	internal class CompanySpecificationsSet : ICompanySpecificationsSet
	{
		/// <summary>
		/// This data state is handed to each availability specification built here, and those
		/// specifications read it when they are evaluated rather than when they are built.
		/// </summary>
		protected IApplicationDataState _applicationDataState;


		public CompanySpecificationsSet(IApplicationDataState applicationDataState)
		{
            _applicationDataState = applicationDataState;
        }


        public ISpecification<ICompany> AllAvailableCompanies
        {
            get
            {
                return new GetAllSpecification<ICompany>().And(IsAvailable);
            }
        }


		public ISpecification<ICompany> ById(Guid id)
		{
			return new GetByIDSpecification<ICompany>(id);
		}


		public ISpecification<ICompany> AvailableByName(string companyName)
		{
			return new GetByNameSpecification(companyName).And(IsAvailable);
		}


		public ISpecification<ICompany> IsNotArchiveAvailable
		{
			// Not() negates only the archive check, so a company passes when it is not archived
			// and is available to the user.
			get { return new IsArchiveCompanySpecification().Not().And(IsAvailable); }
		}


		public ISpecification<ICompany> AvailableByInn(string inn)
		{
			return new GetByInnSpecification(inn).And(IsAvailable);
		}


		public ISpecification<ICompany> AvaibleForMailProcess
		{
			get
			{
				// This reads as (None OR Representative) AND not archived AND available. And
				// applies to the whole Or chain.
				return new GetByRepresentativeModeSpecification(RepresentativeModeEnum.None)
					.Or(new GetByRepresentativeModeSpecification(RepresentativeModeEnum.Representative))
					.And(IsNotArchiveAvailable);
			}
		}


        public ISpecification<ICompany> IsRepresentativeAvailable
		{
			get { return new GetByRepresentativeModeSpecification(RepresentativeModeEnum.Representative).And(IsAvailable); }
		}


		public ISpecification<ICompany> AvailableByShortName(string name)
		{
			return new GetByShortNameSpecification(name).And(IsAvailable);
		}


		public ISpecification<ICompany> AvailableByOgrn(string ogrn)
		{
			return new GetByOgrnSpecification(ogrn).And(IsAvailable);
		}


		public ISpecification<ICompany> AvailableWithExpiringCert
		{
			get { return new GetWithExpiringCertSpecification(); }
		}


		public ISpecification<ICompany> AvaibleWithAvaibleAnalysis
		{
			get { return new GetAvaibleAnalysis(); }
		}


		public ISpecification<ICompany> GetAvailableByTitle(string title)
		{
			return (new GetAvailableByTitleSpecification(title)).And(IsAvailable);
		}

		public ISpecification<ICompany> WithSupport
		{
			get
			{
				return new GetWithSupportSpecification();
			}
		}

		/// <summary>
		/// Each read creates a new instance, so every composed specification holds its own check
		/// bound to the same data state.
		/// </summary>
		protected ISpecification<ICompany> IsAvailable
		{
			get { return new GetAvailableForCurrentUserSpecification(_applicationDataState); }
		}
	}
}
