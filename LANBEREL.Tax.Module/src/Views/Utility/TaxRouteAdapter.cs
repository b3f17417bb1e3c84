/*
 * Adapter that lets the company card edit one route, writing every property straight to the
 * wrapped ITaxRoute. The owner passes two callbacks: one reports the main route's KPP, and one
 * clears IsMain on the other routes, so a route newly made main is the only main one. Validate
 * clears old errors and runs the validation rules, and the owner then fills Errorinfo and calls
 * RaiseChanged.
 */
using System;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF.Common;

namespace LANBEREL.Tax.Module.Views.Utility
{
    /// <summary>
    /// Route of the edited connection as shown in the company card. The main route reports its KPP
    /// to the company card, and making a route main takes the flag from the others.
    /// </summary>
    public class TaxRouteAdapter : PropertyChangedObject, ITaxRouteAdapter
    {
        private readonly ITaxRoute _route;
        private readonly Action<string> _onMainKppChanged;
        private readonly Action<ITaxRouteAdapter> _unSetIsMain;
        private readonly IViewModelErrorsInfo _errorInfo = new ViewModelErrorsInfo();
        private bool _hasProcurationError;

        public TaxRouteAdapter(ITaxRoute route, bool isJuridical, bool isEditable, Action<string> onMainKppChanged, Action<ITaxRouteAdapter> unSetIsMain)
        {
            _route = route;
            IsJuridical = isJuridical;
            IsReadOnly = !isEditable;
            _onMainKppChanged = onMainKppChanged;
            _unSetIsMain = unSetIsMain;
        }

        public ITaxRoute AdaptedItem => _route;

        public string Kpp
        {
            get { return _route.KppString; }
            set
            {
                _route.KppString = value;
                RaisePropertyChanged(() => Kpp);
                // A KPP edit on the main route is reported at once; edits on other routes are not.
                if (IsMain)
                    _onMainKppChanged?.Invoke(value);
            }
        }

        public string TaxCode
        {
            get { return _route.TaxCode; }
            set
            {
                _route.TaxCode = value;
                RaisePropertyChanged(() => TaxCode);
            }
        }

        public bool IsMain
        {
            get { return _route.IsMain; }
            set
            {
                _route.IsMain = value;
                RaisePropertyChanged(() => IsMain);
                // Only setting true has effects: the others are cleared first, then this route's
                // KPP is reported. Setting false, as the owner does for the others, triggers
                // nothing, so there is no loop.
                if (value)
                {
                    _unSetIsMain?.Invoke(this);
                    _onMainKppChanged?.Invoke(Kpp);
                }
            }
        }

        public bool IsNotActive
        {
            get { return _route.IsNotActive; }
            set
            {
                _route.IsNotActive = value;
                RaisePropertyChanged(() => IsNotActive);
            }
        }

        public bool IsReadOnly { get; private set; }

        public Guid Identifier => _route.Identifier;

        public bool IsJuridical { get; private set; }

        public bool HasProcurationError
        {
            get { return _hasProcurationError; }
            set
            {
                _hasProcurationError = value;
                RaisePropertyChanged(() => HasProcurationError);
            }
        }

        public IViewModelErrorsInfo Errorinfo => _errorInfo;

        public ValidationResults Validate()
        {
            // Old errors are cleared before the rules run, so errors fixed since the last check do
            // not remain.
            _errorInfo.Clear();
            return Validation.Validate<ITaxRouteAdapter>(this);
        }

        /// <summary>
        /// Announces Kpp and TaxCode again so the bound fields read their values and error texts
        /// after validation.
        /// </summary>
        public void RaiseChanged()
        {
            RaisePropertyChanged(() => Kpp);
            RaisePropertyChanged(() => TaxCode);
        }

        /// <summary>
        /// These return the messages stored in Errorinfo, by property name or for the whole item.
        /// </summary>
        public string this[string columnName] => _errorInfo[columnName];

        public string Error => _errorInfo.Error;
    }
}
