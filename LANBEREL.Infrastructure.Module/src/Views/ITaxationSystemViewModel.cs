/*
 * Contract for a view model with four settable tax-system flags, a read-only IsIndividual, and a
 * Result array of TaxationSystemEnum values, on top of the commands contract.
 */
using LANBEREL.Repository.Enums;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Infrastructure.Module.Views
{
    /// <summary>
    /// Модель представления выбора систем налогообложения компании.
    /// </summary>
    public interface ITaxationSystemViewModel : IWithCommandsViewModel
    {
        bool Overall { get; set; }

        bool Simplified { get; set; }

        bool Unified { get; set; }

        bool UnifiedAgro { get; set; }

        bool IsIndividual { get; }

        TaxationSystemEnum[] Result { get; }
    }
}
