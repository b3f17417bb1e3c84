using System;
using System.Collections.Generic;
using LANBEREL.FormInfrastructure;
using LANBEREL.OrgStructureInteraction.Entities;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.FormInfrastructure.Forms.Entities;
using LANBEREL.Tax.LogicLayer.Services;

namespace LANBEREL.Tax.Module
{
    /// <summary>
    /// Arguments for opening the answer to a statement request, carrying the answer data with both
    /// the source document and the request document.
    /// </summary>
    class AnswerForInventoryOpenEventArg
    {
        #region Constructors

        public AnswerForInventoryOpenEventArg(IDataAnswerForInventory data, IDocument sourceDocument, IDocument demandDocument)
        {
            this.Data = data;
            this.SourceDocument = sourceDocument;
            this.DemandDocument = demandDocument;
        }

        #endregion

        public IDataAnswerForInventory Data { get; private set; }

        /// <summary>
        /// Исходный документ
        /// </summary>
        public IDocument SourceDocument { get; private set; }

        /// <summary>
        /// Запрос на выписку
        /// </summary>
        public IDocument DemandDocument { get; private set; }
    }

    /// <summary>
    /// Arguments for editing an existing attachment of a document; all values except
    /// ShowCheckResults are fixed at construction.
    /// </summary>
    class EditAdditionalDocumentEventArg
    {
        #region Constructors

        /// <summary>
        /// ShowCheckResults defaults to false, so check results stay hidden unless the caller asks
        /// for them.
        /// </summary>
        public EditAdditionalDocumentEventArg(
            IDocument mainDocument,
            IAttachment attachment,
            ViewMode viewMode,
            IConnection connection,
            IFormInfo formInfo,
            ITaxRoute route,
            Func<IDocument> saveDocumentAction,
            bool showCheckResults = false)
        {
            this.MainDocument = mainDocument;
            this.Attachment = attachment;
            this.ViewMode = viewMode;
            this.Connection = connection;
            this.FormInfo = formInfo;
            this.Route = route;
            this.ShowCheckResults = showCheckResults;
            // SaveDocumentAction is get-only, so it can be set only here in the constructor.
            this.SaveDocumentAction = saveDocumentAction;
        }
        #endregion

        /// <summary>
        /// Получает роутинг документа
        /// </summary>
        public ITaxRoute Route { get; private set; }

        /// <summary>
        /// Получает документ, к которому относится вложение.
        /// </summary>
        public IDocument MainDocument { get; private set; }

        /// <summary>
        /// Получает вложение.
        /// </summary>
        public IAttachment Attachment { get; private set; }

        /// <summary>
        /// Получает форму в которой отображается вложение.
        /// </summary>
        public IFormInfo FormInfo { get; private set; }

        /// <summary>
        /// Получает режим просмотра формы.
        /// </summary>
        public ViewMode ViewMode { get; private set; }

        /// <summary>
        /// Получает подключение, с которым асоциированан открываемое вложение.
        /// </summary>
        public IConnection Connection { get; private set; }

        /// <summary>
        /// Получает или задает значение, показывающее отображать ли результаты проверки формы.
        /// </summary>
        public bool ShowCheckResults { get; set; }

        /// <summary>
        /// Получает делегат, сохраняющий документ.
        /// </summary>
        public Func<IDocument> SaveDocumentAction { get; }
    }

    /// <summary>
    /// Arguments for adding a new additional document to a main document; unlike editing, there is
    /// no attachment yet.
    /// </summary>
    class AddAdditionalDocumentEventArg
    {
        #region Constructors

        public AddAdditionalDocumentEventArg(
            IDocument mainDocument,
            ViewMode viewMode,
            IConnection connection,
            IFormInfo formInfo,
            ITaxRoute route,
            Func<IDocument> saveDocumentAction,
            bool showCheckResults = false, 
            IDocument  demandDocument = null,
            IDataAnswerForInventory dataAnswer = null)
        {
            this.MainDocument = mainDocument;
            this.ViewMode = viewMode;
            this.Connection = connection;
            this.FormInfo = formInfo;
            this.Route = route;
            this.ShowCheckResults = showCheckResults;
            this.DemandDocument = demandDocument;
            this.DataAnswer = dataAnswer;
            // SaveDocumentAction is get-only and set only here.
            this.SaveDocumentAction = saveDocumentAction;
        }
        #endregion

        /// <summary>
        /// Получает роутинг документа
        /// </summary>
        public ITaxRoute Route { get; private set; }

        /// <summary>
        /// Получает родительский документ
        /// </summary>
        public IDocument MainDocument { get; private set; }

        /// <summary>
        /// Получает форму в которой отображается вложение.
        /// </summary>
        public IFormInfo FormInfo { get; private set; }

        /// <summary>
        /// Получает режим просмотра формы.
        /// </summary>
        public ViewMode ViewMode { get; private set; }

        /// <summary>
        /// Получает подключение, с которым асоциированан открываемое вложение.
        /// </summary>
        public IConnection Connection { get; private set; }

        /// <summary>
        /// Получает или задает значение, показывающее отображать ли результаты проверки формы.
        /// </summary>
        public bool ShowCheckResults { get; set; }

        /// <summary>
        /// Запрос для формы ответа на запрос
        /// </summary>
        public IDocument DemandDocument { get; private set; }

        /// <summary>
        /// Answer data for the request form; null unless passed to the constructor.
        /// </summary>
        public IDataAnswerForInventory DataAnswer { get; private set; }

        /// <summary>
        /// Возвращает делегат, сохраняющий документ.
        /// </summary>
        public Func<IDocument> SaveDocumentAction { get; }
    }


    /// <summary>
    /// Arguments for opening a document for viewing, with an optional action to run after the form
    /// window closes.
    /// </summary>
    class ViewDocumentEventArg
    {
        #region Constructors

        /// <summary>
        /// Callback and ShowCheckResults are settable later, so handlers may change them after
        /// construction.
        /// </summary>
        public ViewDocumentEventArg(IDocument document, ViewMode viewMode, IConnection connection, IFormInfo formInfo, ITaxRoute route, bool showCheckResults = false, Action callback = null)
        {
            this.Document = document;
            this.ViewMode = viewMode;
            this.Connection = connection;
            this.FormInfo = formInfo;
            this.Route = route;
            this.ShowCheckResults = showCheckResults;
            this.Callback = callback;
        }
        #endregion

        /// <summary>
        /// Получает роутинг документа
        /// </summary>
        public ITaxRoute Route { get; private set; }

        /// <summary>
        /// Получает открываемый документ.
        /// </summary>
        public IDocument Document { get; private set; }

        /// <summary>
        /// Получает форму, в которой отображается вложение.
        /// </summary>
        public IFormInfo FormInfo { get; private set; }

        /// <summary>
        /// Получает режим просмотра формы.
        /// </summary>
        public ViewMode ViewMode { get; private set; }

        /// <summary>
        /// Получает подключение, с которым асоциированан открываемое вложение.
        /// </summary>
        public IConnection Connection { get; private set; }

        /// <summary>
        /// Получает или задает значение, показывающее отображать ли результаты проверки формы.
        /// </summary>
        public bool ShowCheckResults { get; set; }

        /// <summary>
        /// Not set by the constructor, so it stays null until a caller assigns it.
        /// </summary>
        public IList<IShortWorkerInfo> SelectedWorkers { get; set; }

        /// <summary>
        /// Гетает или задает метод выполняемый после закрытия окна формы.
        /// </summary>
        public Action Callback { get; set; }
    }
}
