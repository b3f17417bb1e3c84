using Microsoft.Practices.Prism.Regions;
using LANBEREL.Utility.MVVM;
using System.ComponentModel;

namespace LANBEREL.Infrastructure.Module.Views
{
    /// <summary>
    /// Internal contract; each bool switches on the help for one tax or report kind, and they are
    /// independent of one another.
    /// </summary>
    internal interface IOtherTaxesViewModel :  IWithCommandsViewModel, INotifyPropertyChanged, IRegionMemberLifetime, IConfirmNavigationRequest, INavigationAware
    {
        /// <summary>
        /// Возвращает или устанавливает признак отображения справки по транспортному налогу
        /// </summary>
        bool Transport { get; set; }

        /// <summary>
        /// Возвращает или устанавливает признак отображения справки по земельному налогу
        /// </summary>
        bool Land { get; set; }

        /// <summary>
        /// Возвращает или устанавливает признак отображения справки по налогу на имущество государственных унитарных предприятий
        /// </summary>
        bool Property { get; set; }

        /// <summary>
        /// Возвращает или устанавливает признак отображения справки по водному налогу
        /// </summary>
        bool Water { get; set; }

        /// <summary>
        /// Возвращает или устанавливает признак отображения справки по акцизам
        /// </summary>
        bool AlcoholExcises { get; set; }

        /// <summary>
        /// Возвращает или устанавливает признак отображения справки по налогу на игорный бизнес
        /// </summary>
        bool GamblingBusiness { get; set; }

        /// <summary>
        /// Возвращает или устанавливает признак отображения справки по полезным ископаемым
        /// </summary>
        bool Minerals { get; set; }

        /// <summary>
        /// Возвращает или устанавливает признак отображения справки по налогу за пользование недрами
        /// </summary>
        bool Subsoil { get; set; }

        /// <summary>
        /// Возвращает или устанавливает признак отображения справки по NDSBelarus
        /// </summary>
        bool BelarusImport { get; set; }

        /// <summary>
        /// Возвращает или устанавливает признак отображения справки по AlcoholReports
        /// </summary>
        bool AlcoholReports { get; set; }

        /// <summary>
        /// Возвращает или устанавливает признак отображения справки по InsuredRegister
        /// </summary>
        bool InsuredRegister { get; set; }

        /// <summary>
        /// Возвращает или устанавливает признак отображения справки по Biological
        /// </summary>
        bool Biological { get; set; }

        /// <summary>
        /// Возвращает или устанавливает признак отображения справки по NatureInfluence
        /// </summary>
        bool NatureInfluence { get; set; }

    }
}
