/*
 * Immutable argument carrying everything the included-part editor is opened with: the part
 * document, view mode, connection, route, form, main document, include error, and the action that
 * receives the edited part.
 */
using System;
using LANBEREL.FormInfrastructure;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.FormInfrastructure.Forms.Entities;
using LANBEREL.Tax.Module.Entities;

namespace LANBEREL.Tax.Module.Events
{
    /// <summary>
    /// What the included-part editor is configured with: the part, its main document and the
    /// action taking back the edited part.
    /// </summary>
    public class AddPartDocumentEventArg
    {
        /// <summary>
        /// Every value is stored exactly as given and none is checked, so a null argument stays
        /// null in its property.
        /// </summary>
        public AddPartDocumentEventArg(IDocument document, ViewMode viewMode, IConnection connection, ITaxRoute route,
            Action<IDocument> saveAction, IDocument mainDocument, IFormInfo formInfo, IIncludeTalmetraError includeError)
        {
            Document = document;
            ViewMode = viewMode;
            Connection = connection;
            Route = route;
            SaveAction = saveAction;
            MainDocument = mainDocument;
            FormInfo = formInfo;
            IncludeError = includeError;
        }

        public IDocument Document { get; private set; }

        public ViewMode ViewMode { get; private set; }

        public IConnection Connection { get; private set; }

        public ITaxRoute Route { get; private set; }

        public Action<IDocument> SaveAction { get; private set; }

        public IDocument MainDocument { get; private set; }

        public IFormInfo FormInfo { get; private set; }

        public IIncludeTalmetraError IncludeError { get; private set; }
    }
}
