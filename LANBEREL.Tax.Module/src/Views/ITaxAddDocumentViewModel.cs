/*
 * Declares a dialog view model for adding part documents to a main document. A single Initialize
 * call supplies all of its context, and the view then binds the adapter list and three dialog
 * requests.
 */
using System;
using System.Collections.Generic;
using LANBEREL.FormInfrastructure;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.FormInfrastructure.Forms.Entities;
using LANBEREL.Utility.Collections;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Tax.Module.Views
{
    public interface ITaxAddDocumentViewModel : IWithCommandsViewModel, INotifyCanCloseChanged
    {
        /// <summary>
        /// Passes the main document with its form info and view mode, the documents already
        /// included, the connection, route, parameter catalog, and a callback that receives a
        /// sequence of documents.
        /// </summary>
        void Initialize(IDocument mainDocument, IFormInfo mainFormInfo, ViewMode mainDocViewMode, IEnumerable<IDocument> includedDocuments, IConnection connection, ITaxRoute route, Action<IEnumerable<IDocument>> saveCallback, IParamsCatalog<object> catalog);
        IEnumerable<IAddPartDocumentAdapter> DocumentsList { get; }
        UserDialogRequest InfoDialog { get; }
        UserDialogRequest ErrorDialog { get; }
        CanCloseUserDialogRequestt DialogRequest { get; }
    }
}
