/*
 * Contract for a closable view model with commands. Setup hands it the connections whose
 * parameters it fills, so Setup comes before the dialog is used.
 */
using System.Collections.Generic;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Edo.Module.Views
{
    public interface IEdoCompanyFillParamsViewModel : IWithCommandsViewModel, INotifyCanCloseChanged
    {
        /// <summary>
        /// Устанавливает соединения для заполнения
        /// </summary>
        /// <param name="connectionsForFill">Соединения</param>
        void Setup(IEnumerable<IConnection> connectionsForFill);
    }
}
