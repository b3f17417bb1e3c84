/*
 * Builds the attachments dialog as a view bound to IAttachmentsListViewModel, from a transaction
 * and a connection.
 */
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Pfr.LogicLayer.Entities;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Pfr.Module.Views
{
    public interface IAttachmentsDialogFactory
    {
        IView<IAttachmentsListViewModel> Create(ITransaction transaction, IConnection connection);
    }
}
