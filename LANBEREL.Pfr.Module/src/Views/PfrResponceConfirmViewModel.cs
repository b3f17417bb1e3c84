/*
 * Exposes the receive date, sender and recipient of one transaction for a confirmation view. Init
 * stores the transaction and raises change notifications for all three read-only properties. Each
 * getter reads the stored transaction afresh, so Init must run before any read, because the
 * parameterless constructor leaves it null.
 */
using System;
using LANBEREL.Pfr.DAL;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.MVVM;

using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.UnitOfWork;
using LANBEREL.Pfr.Module.Factories;


namespace LANBEREL.Pfr.Module.Views
{
  public class PfrResponceConfirmViewModel : WithCommandsViewModel, IPfrResponceConfirmViewModel
    {
        #region Fields

        ITransaction _transact;
        #endregion

        #region Constructors

        public PfrResponceConfirmViewModel()
        {
        }
        #endregion

        #region PfrResponceConfirmViewModel Members
        
        public DateTime DateReceive
        {
            get { return _transact.CreateDateLocal; }
        }

        public string Recipient
        {
            // Prefers the registration number; the ?? falls back to the To field only when
            // NullIfEmpty returns null.
            get { return _transact.ToRegNumber.NullIfEmpty() ?? _transact.To; }
        }

        public string Sender
        {
            get { return _transact.FromRegNumber.NullIfEmpty() ?? _transact.From; }
        }

        public void Init(ITransaction transaction)
        {
            this._transact = transaction;

            RaisePropertyChanged(() => this.DateReceive);
            RaisePropertyChanged(() => this.Sender);
            RaisePropertyChanged(() => this.Recipient);

        }

        #endregion
        #region Private Methods
        

        #endregion

    }
}
