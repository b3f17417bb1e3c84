/*
 * Declares overloads that create IAddressBoxViewModel instances, differing in whether a numeric
 * country code, an initial weak event listener and a Kladr lock flag are passed.
 */
using System;
using System.Windows;

namespace LANBEREL.Repository.UI
{
    public interface IAddressBoxViewModelFactory
    {
        IAddressBoxViewModel CreateAddressBox();

        IAddressBoxViewModel CreateAddressBox(IWeakEventListener listener);

        IAddressBoxViewModel CreateAddressBox(UInt32 countryCode);

        IAddressBoxViewModel CreateAddressBox(UInt32 countryCode, IWeakEventListener listener);

        IAddressBoxViewModel CreateAddressBox(UInt32 countryCode, IWeakEventListener listener, bool needLockOnUsingKladr);
    }

}
