/*
 * Contract for an address box with a busy flag, Initialize and Flush calls, and an accept command.
 */
using System.Windows.Input;
using Microsoft.Practices.Prism.Commands;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Repository.UI
{
    public interface IKladrAddressBox
    {  
        bool IsBusy { get; }

        void Initialize();

        void Flush();

        ICommand AcceptCommand { get; }
    } 
}
