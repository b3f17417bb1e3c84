/*
 * Contract for the view model that chooses a taxpayer type, whether representative mode is on, and
 * which representative mode applies; it is both a commands view model and a region member.
 */
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Repository.Enums;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Infrastructure.Module.Views
{
    /// <summary>
    /// Модель представления выбора типа создаваемой компании.
    /// </summary>
    public interface ICompanyTypeViewModel : IWithCommandsViewModel, IRegionMemberLifetime
    {
        TaxpayerTypeEnum CompanyType { get; set; }

        bool IsRepresentativeMode { get; set; }

        RepresentativeModeEnum RepresentativeMode { get; set; }
    }
}
