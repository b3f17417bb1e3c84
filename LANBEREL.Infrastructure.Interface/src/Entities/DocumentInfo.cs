using System;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Repository;
using LANBEREL.Repository.Enums;

namespace LANBEREL.Infrastructure.Interface.Entities
{
    /// <inheritdoc />
    public struct DocumentInfo : IDocumentInfo
    {
        #region Fields

        private DateTime _creationDate;
        private string _description;
        private string _documentID;
        private ModuleType _moduleType;
        private StatementStatus _status;
        private ICompany _company;
        private DateTime _sendDate;
        private bool _viewed;
        private string _documentType;
        private string _topDocumentIdentifier;
        private IReportingPeriod _period;
        /// <summary>
        /// Being a struct, a default instance has every field null or zero, including the delegates
        /// and the company.
        /// </summary>
        private OpenDocumentInfoDelegate _openAction;
        private Action _navigateToDocumentAction;

        #endregion

        #region Constructors

        /// <summary>
        /// Создаёт экземпляр класса <see cref="DocumentInfo"/>.
        /// </summary>
        /// <param name="creationDate">
        ///     Дата создания документа.
        /// </param>
        /// <param name="description">
        ///     Описание документа.
        /// </param>
        /// <param name="docId">
        ///     Идентификатор документа.
        /// </param>
        /// <param name="moduleType">
        ///     Модуль, в котором находится документ.
        /// </param>
        /// <param name="company">
        ///     Предприятие, для которого создан документ.
        /// </param>
        /// <param name="status">
        ///     Состояние документа.
        /// </param>
        /// <param name="sendDate">
        ///     Дата отправки.
        /// </param>
        /// <param name="documentType">
        ///     Тип документа.
        /// </param>
        /// <param name="topDocumentIdentifier">
        ///     Идентификатор документа верхнего уровня.
        /// </param>
        /// <param name="openAction">
        ///     Действие, запускаемое при открытии документа.
        /// </param>
        public DocumentInfo(
            DateTime creationDate, string description, string docId, ModuleType moduleType, ICompany company,
            StatementStatus status, DateTime sendDate, string documentType, string topDocumentIdentifier, OpenDocumentInfoDelegate openAction = null,
				Action navigateToDocumentAction = null)
        {
            _creationDate = creationDate;
            _description = description;
            _documentID = docId;
            _moduleType = moduleType;
            _status = status;
            _company = company;
            // In this constructor the send date is taken as given and the period stays null.
            _sendDate = sendDate;
            // Viewed is derived from the status here; only the third constructor can set it
            // separately.
            if (status == StatementStatus.Viewed)
            {
                _viewed = true;
            }
            else
            {
                _viewed = false;
            }
            _documentType = documentType;
			_topDocumentIdentifier = topDocumentIdentifier;
            _period = null;
            _openAction = openAction;
            _navigateToDocumentAction = navigateToDocumentAction;
        }

        /// <summary>
        /// Создаёт экземпляр класса <see cref="DocumentInfo"/>.
        /// </summary>
        /// <param name="creationDate">
        ///     Дата создания документа.
        /// </param>
        /// <param name="description">
        ///     Описание документа.
        /// </param>
        /// <param name="docId">
        ///     Идентификатор документа.
        /// </param>
        /// <param name="moduleType">
        ///     Модуль, в котором находится документ.
        /// </param>
        /// <param name="company">
        ///     Предприятие, для которого создан документ.
        /// </param>
        /// <param name="status">
        ///     Состояние документа.
        /// </param>
        /// <param name="documentType">
        ///     Тип документа.
        /// </param>
        /// <param name="topDocumentIdentifier">
        ///     Идентификатор документа верхнего уровня.
        /// </param>
        /// <param name="period">
        ///     Отчетный период.
        /// </param>
        /// <param name="openAction">
        ///     Действие, запускаемое при открытии документа.
        /// </param>
        public DocumentInfo(
            DateTime creationDate, string description, string docId, ModuleType moduleType, ICompany company,
            StatementStatus status, string documentType, string topDocumentIdentifier, IReportingPeriod period, OpenDocumentInfoDelegate openAction,
				Action navigateToDocumentAction = null)
        {
            _creationDate = creationDate;
            _description = description;
            _documentID = docId;
            _moduleType = moduleType;
            _status = status;
            _company = company;
            // This constructor has no send date argument, so the construction time becomes the
            // send date.
            _sendDate = DateTime.Now;
            if (status == StatementStatus.Viewed)
            {
                _viewed = true;
            }
            else
            {
                _viewed = false;
            }
            _documentType = documentType;
            _topDocumentIdentifier = topDocumentIdentifier;
            _period = period;
            _openAction = openAction;
            _navigateToDocumentAction = navigateToDocumentAction;
        }

        /// <summary>
        /// Создаёт экземпляр класса <see cref="DocumentInfo"/> с учетом просмотренности.
        /// </summary>
        /// <param name="creationDate">
        ///     Дата создания документа.
        /// </param>
        /// <param name="description">
        ///     Описание документа.
        /// </param>
        /// <param name="docId">
        ///     Идентификатор документа.
        /// </param>
        /// <param name="moduleType">
        ///     Модуль, в котором находится документ.
        /// </param>
        /// <param name="company">
        ///     Предприятие, для которого создан документ.
        /// </param>
        /// <param name="status">
        ///     Состояние документа.
        /// </param>
        /// <param name="documentType">
        ///     Тип документа.
        /// </param>
        /// <param name="topDocumentIdentifier">
        ///     Идентификатор документа верхнего уровня.
        /// </param>
        /// <param name="period">
        ///     Отчетный период.
        /// </param>
        /// <param name="viewed">Признак просмотренности.</param>
        /// <param name="openAction">
        ///     Действие, запускаемое при открытии документа.
        /// </param>
        /// <param name="navigateToDocumentAction">Действие, запускаемое для отображения документа в дереве транспортных файлов.</param>
        public DocumentInfo(DateTime creationDate, string description, string docId, ModuleType moduleType, ICompany company, StatementStatus status, string documentType, string topDocumentIdentifier, IReportingPeriod period, OpenDocumentInfoDelegate openAction,
            bool viewed, Action navigateToDocumentAction = null)
            : this(creationDate, description, docId, moduleType, company, status, documentType, topDocumentIdentifier, period, openAction, navigateToDocumentAction)
        {
            // Runs after the chained constructor, so the given flag overrides the one derived from
            // the status.
            Viewed = viewed;
        }

        #endregion

        /// <summary>
        /// Действие, запускаемое при переходе к документу в дереве транспортных файлов.
        /// </summary>
        public Action NavigateToDocument
        {
            get { return _navigateToDocumentAction; }
            private set { _navigateToDocumentAction = value; }
        }

        /// <summary>
        /// Действие, запускаемое при открытии документа из модуля.
        /// </summary>
        public OpenDocumentInfoDelegate Open
        {
            get { return _openAction; }
            private set { _openAction = value; }
        }

        /// <summary>
        /// Идентификатор документа.
        /// </summary>
        public string DocumentIdentifier
        {
            get { return _documentID; }
            set { _documentID = value; }
        }

        /// <summary>
        /// Дата создания документа.
        /// </summary>
        public DateTime CreationDate
        {
            get { return _creationDate; }
            set { _creationDate = value; }
        }

        /// <summary>
        /// Описание документа.
        /// </summary>
        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }

        /// <summary>
        /// Идентификатор модуля, в котором находится документ.
        /// </summary>
        public ModuleType ModuleType
        {
            get { return _moduleType; }
            set { _moduleType = value; }
        }

        /// <summary>
        /// Состояние документа.
        /// </summary>
        public StatementStatus Status
        {
            get { return _status; }
            set { _status = value; }
        }

        /// <summary>
        /// Имя организации, для которой создан документ.
        /// </summary>
        public ICompany RelatedCompany
        {
            get { return _company; }
            set { _company = value; }
        }

        /// <summary>
        /// Дата, когда документ был отправлен.
        /// </summary>
        public DateTime SendDate
        {
            get { return _sendDate; }
            set { _sendDate = value; }
        }

        /// <summary>
        /// Признак просмотренности.
        /// </summary>
        public bool Viewed
        {
            get => _viewed;
            set => _viewed = value;
        }

        /// <summary>
        /// Тип документа.
        /// </summary>
        public string DocumentType
        {
            get { return _documentType; }
            set { _documentType = value; }
        }

        /// <summary>
        /// Идентификатор документа верхнего уровня.
        /// </summary>
        /// <returns> null для файлов верхнего уровня </returns>
        public string TopDocumentIdentifier
        {
            get => _topDocumentIdentifier;
            set => _topDocumentIdentifier = value;
        }

        /// <summary>
        /// Отчетный период.
        /// </summary>
        public IReportingPeriod Period
        {
            // No setter; the period can only be given through the constructor.
            get => _period;
        }
    }
}
