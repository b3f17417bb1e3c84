/*
 * Contract for editing one tax route in a form. It wraps the route, exposes editable Kpp, tax code
 * and flags, and reports errors through IDataErrorInfo, the ValidationResults returned by
 * Validate, and Errorinfo.
 */
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.Validators;
using LANBEREL.Utility.MVVM;
using System;
using System.ComponentModel;
using Microsoft.Practices.EnterpriseLibrary.Validation;

namespace LANBEREL.Tax.Module.Views.Utility
{
    public interface ITaxRouteAdapter : INotifyPropertyChanged, IDataErrorInfo
    {
        ITaxRoute AdaptedItem { get; }

        /// <summary>
        /// The KppValidator and TaxCodeValidator attributes mark these two properties for
        /// validation.
        /// </summary>
        [KppValidator]
        string Kpp { get; set; }
        
        [TaxCodeValidator]
        string TaxCode { get; set; }
        bool IsMain { get; set; }
        bool IsNotActive { get; set; }
        bool IsReadOnly { get; }
        Guid Identifier { get; }

        ValidationResults Validate();

        IViewModelErrorsInfo Errorinfo { get; }

        void RaiseChanged();

        bool IsJuridical { get; }

        bool HasProcurationError { get; set; }

    }
}
