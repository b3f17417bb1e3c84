using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Microsoft.Practices.Prism.ViewModel;

namespace LANBEREL.Utility.MVVM
{
    /// <summary>
    /// Base of the view models: raises PropertyChanged by name or by a lambda naming the property.
    /// </summary>
    public abstract class BaseViewModel : NotificationObject, IViewModel
    {
        /// <summary>
        /// Stores <paramref name="value"/> and raises PropertyChanged when it differs from the
        /// stored one. Returns whether it did.
        /// </summary>
        protected bool SetProperty<T>(ref T storage, T value, [CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(storage, value))
            {
                return false;
            }

            storage = value;
            RaisePropertyChanged(propertyName);
            return true;
        }
    }
}
