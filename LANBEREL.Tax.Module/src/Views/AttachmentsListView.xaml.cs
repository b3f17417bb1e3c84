using System.Windows.Controls;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Utility.WPF.Common;
using LANBEREL.Utility.WPF;
namespace LANBEREL.Tax.Module.Views
{
    /// <summary>
    /// Адаптер "стандартного" вложения.
    /// </summary>
    public class StandardAttachmentAdapter : PropertyChangedObject, IAttachmentAdapter
    {
        #region Fields.
        /// <summary>
        /// Наше вложение.
        /// </summary>
        private readonly IAttachment _attachment;

        /// <summary>
        /// Display name as given by the caller; it is not derived from the attachment.
        /// </summary>
        private readonly string _attachmentName;

        /// <summary>
        /// Набор команд.
        /// </summary>
        private readonly ICommandCollection _commands;

        /// <summary>
        /// Дата создания
        /// </summary>
        private readonly string _creationDate;

        /// <summary>
        /// Номер документа
        /// </summary>
        private readonly string _numDoc;

        #endregion Fields.

        /// <summary>
        /// .ctor.
        /// </summary>
        /// <param name="attach">Наше вложение.</param>
        /// <param name="attachName">Имя вложения.</param>
        /// <param name="commands">Набор команд.</param>
        public StandardAttachmentAdapter( IAttachment attach, string attachName, ICommandCollection commands )
        {
            // This overload leaves _creationDate and _numDoc null, so CreationDate and DocNumber
            // return null for entries built this way.
            _attachment = attach;
            // No argument is checked here; a null name or command set is stored as is and surfaces
            // only when the getters are read.
            _attachmentName = attachName;
            _commands = commands;
        }

        /// <summary>
        /// .ctor.
        /// </summary>
        /// <param name="attach">Наше вложение.</param>
        /// <param name="attachName">Имя вложения.</param>
        /// <param name="commands">Набор команд.</param>
        /// <param name="creationDate">Дата создания</param>
        /// <param name="docNum">Номер документа</param>
        public StandardAttachmentAdapter( IAttachment attach, string attachName, ICommandCollection commands, string creationDate, string docNum )
        {
            // The date and number are kept as the strings the caller passes; nothing here parses
            // or formats them, so the caller decides their display form.
            _attachment = attach;
            _attachmentName = attachName;
            _commands = commands;
            _creationDate = creationDate;
            _numDoc = docNum;
        }

        /// <summary>
        /// Наше вложение.
        /// </summary>
        public IAttachment Attachment
        {
            get { return _attachment; }
        }

        /// <summary>
        /// Имя вложения.
        /// </summary>
        public string AttachmentName
        {
            get { return _attachmentName; }
        }

        /// <summary>
        /// Набор команд.
        /// </summary>
        public ICommandCollection Commands
        {
            get { return _commands; }
        }

        /// <summary>
        /// Дата создания
        /// </summary>
        public string CreationDate
        {
            // All fields are readonly and set only in the constructors, so no change notification
            // is raised; a new value means a new adapter.
            get { return _creationDate; }
        }

        /// <summary>
        /// Номер документа
        /// </summary>
        public string DocNumber
        {
            get { return _numDoc; }
        }
    }

    /// <summary>
    /// Представление для списка вложений.
    /// </summary>
    public partial class AttachmentsListView : BaseView<IAttachmentsListViewModel>
    {
        #region .ctor.
        /// <summary>
        /// .ctor.
        /// </summary>
        /// <param name="viewModel">Ссылка на ViewModel.</param>
        public AttachmentsListView( IAttachmentsListViewModel viewModel )
            : base( viewModel )
        {
            // The base constructor runs before this line, so the view model is passed in before
            // ContentRegion and Attachments are created from the XAML.
            InitializeComponent();
        }
        #endregion .ctor.
    }
}
