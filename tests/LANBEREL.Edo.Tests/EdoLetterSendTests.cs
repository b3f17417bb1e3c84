/*
 * Drives the letter screens end to end inside a real module container whose database facade, unit
 * of work and settings are Moq mocks. The constructor builds the container and replaces the
 * activities set with a mock that forwards only folder import to the module's real activity, while
 * exchange creation and mail come back as recorded mocks. It also stores a letter draft whose
 * content is a serialized letter. Each test sends that draft through a screen and checks that the
 * exchange activity and the connection's mail activity ran. SentLetter reads the draft's stored
 * letter back afterwards.
 */
using System;
using System.IO;
using System.Linq;
using LANBEREL.Edo.DAL;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.LogicLayer.ActivitiesSet;
using LANBEREL.Edo.Module;
using LANBEREL.Edo.Module.Events;
using LANBEREL.Edo.Module.Views;
using LANBEREL.Edo.Repository.Enums;
using LANBEREL.Edo.Repository.Services;
using LANBEREL.FormInfrastructure;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Tests;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Interactions;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Unity;
using Moq;
using Xunit;
using Letter = Edo.Repository.Xml.Format.LETTER;

namespace LANBEREL.Edo.Tests
{
    /// <summary>A letter draft sent as the module's screens send it: the draft itself, then the connection's mail.</summary>
    public class EdoLetterSendTests
    {
        /// <summary>
        /// DefaultValue.Mock makes unset members return nested mocks, so deep chains such as
        /// Repositories.DocumentRepository can be set up and verified without building each level.
        /// </summary>
        readonly Mock<IEdoDalFacade> _dal = new Mock<IEdoDalFacade> { DefaultValue = DefaultValue.Mock };
        readonly Mock<IEdoActivitiesSet> _activities = new Mock<IEdoActivitiesSet> { DefaultValue = DefaultValue.Mock };
        readonly Mock<IActivity> _create = new Mock<IActivity>();
        readonly Mock<IActivity> _mail = new Mock<IActivity>();
        /// <summary>
        /// The GetMailActivityBy setup matches this exact instance, so the draft must carry this
        /// same object for _mail to be returned.
        /// </summary>
        readonly IConnection _connection = new Mock<IConnection>().Object;
        readonly IDocument _draft;
        readonly IUnityContainer _container;

        public EdoLetterSendTests()
        {
            var settings = new Mock<IApplicationSettingsService>();
            // This is the only setting stubbed; every other GetSetting call gets Moq's default
            // value.
            settings.Setup(s => s.GetSetting<bool>("UI:DocumentsPage.IsShowPage")).Returns(true);
            // Reload hands back the document it was given, so any reload keeps working on this
            // in-memory draft and its edits stay visible to the asserts.
            _dal.Setup(f => f.Repositories.DocumentRepository.Reload(It.IsAny<IDocument>(), It.IsAny<IInclude<IDocument>[]>()))
                .Returns((IDocument d, IInclude<IDocument>[] i) => d);
            _container = ModuleStart.MainShell()
                .Keep(_dal.Object)
                .Keep(new Mock<IEdoUoWService> { DefaultValue = DefaultValue.Mock }.Object)
                .Keep(settings.Object)
                .Initialize(typeof(EdoModule)).Container;
            // The module's own import of a folder's files; the exchange and the mail, which need the
            // database and the operator's server, are recorded.
            var module = _container.Resolve<IEdoActivitiesSet>();
            // module was resolved before the mock is registered, so it is the module's own set;
            // forwarding import to it means attachments are really read from disk.
            _activities.Setup(a => a.GetImportDocumentsActivity(It.IsAny<Action<Stream, string>>(), It.IsAny<string>()))
                .Returns((Action<Stream, string> add, string folder) => module.GetImportDocumentsActivity(add, folder));
            _activities.Setup(a => a.GetCreateGroupEchangeActivity(It.IsAny<IDocument>())).Returns(_create.Object);
            // Matched only for this connection with Both and User; other arguments get an
            // unverified default mock.
            _activities.Setup(a => a.GetMailActivityBy(_connection, MailExchangeMode.Both, MailExchangeInitiator.User)).Returns(_mail.Object);
            // Registered after initialization so view models resolved from here on receive the
            // mocked set.
            _container.RegisterInstance(_activities.Object);

            // The concrete entity type is looked up by name in the interface's assembly and
            // created through its public parameterless constructor.
            _draft = (IDocument)Activator.CreateInstance(typeof(IDocument).Assembly.GetType("LANBEREL.Edo.DAL.Entities.DocumentEntity"));
            _draft.Type = DocumentType.Letter;
            _draft.Description = "Договор";
            _draft.Connection = _connection;
            _draft.AssociateContractingParty = new Mock<IContractingParty>().Object;
            // The body text set here is what the edit screen must show at the first assert.
            var letter = new Letter.Файл { Документ = new Letter.ФайлДокумент { СвПисьм = new Letter.ФайлДокументСвПисьм { ТемаПисьма = "Договор", ТекстПисьма = "Черновик" } } };
            _draft.Content.WriteData(_container.Resolve<ISerializationService>().Serialize(letter, System.Text.Encoding.UTF8).ReadAllBytes());
        }

        Letter.ФайлДокументСвПисьм SentLetter()
        {
            // Deserialize reads from the current position, which is left at the end after writing,
            // so the stream is rewound first.
            _draft.Content.Position = 0;
            return _container.Resolve<ISerializationService>().Deserialize<Letter.Файл>(_draft.Content).Документ.СвПисьм;
        }

        [Fact]
        public void EditedDraft_WithAnAttachmentToSign_IsTheLetterSentAndMailed()
        {
            var folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "договор.txt"), "условия");
            var message = _container.Resolve<ISendMessageViewModel>();
            // The view model is resolved before the event is published; the following assert shows
            // it took the draft's body from the event.
            _container.Resolve<IEventAggregator>().GetEvent<ViewMessageEvent>().Publish(new ViewMessageEvent { ViewMode = ViewMode.Edit, Document = _draft });
            Assert.Equal("Черновик", message.LetterBody);

            // Passing the folder path runs the forwarded import, which gives one attachment per
            // file, here exactly one.
            message.Commands["AddAttachments"].Execute(folder);
            var attachment = Assert.Single(message.Attachments);
            attachment.NeedSignature = true;
            message.LetterBody = "Подпишите договор";
            message.Commands["Send"].Execute(null);

            // The file lands in the draft's own attachments, and CreateNew is never called, so the
            // existing draft is what gets sent.
            var file = Assert.Single(_draft.Attachments).Content;
            file.Position = 0;
            Assert.Equal("условия", new StreamReader(file).ReadToEnd());
            Assert.Equal("Подпишите договор", SentLetter().ТекстПисьма);
            // Because NeedSignature was set, the file's name appears in the letter's list of files
            // sent for signing.
            Assert.Equal("договор.txt", SentLetter().СвТребОтвПодп.НаПодпись.Single().Имя);
            _dal.Verify(f => f.Repositories.DocumentRepository.CreateNew(), Times.Never());
            _activities.Verify(a => a.GetCreateGroupEchangeActivity(_draft));
            _create.Verify(a => a.Run(It.IsAny<IProgressReport>()));
            _mail.Verify(a => a.Run(It.IsAny<IProgressReport>()));
            Directory.Delete(folder, true);
        }

        [Fact]
        public void DraftDetails_SendAfterConfirmation_CreatesTheExchangeAndMails()
        {
            var details = _container.Resolve<IEdoDirtyDetailsViewModel>();
            details.SetDocument(_draft);
            // The handler executes the dialog's first command, confirming the send without a user.
            details.ConfirmSendDialog.Raised += (s, e) => ((UserDialogNotification)e.Context).Commands.First().Command.Execute(null);

            details.Commands["Send"].Execute(null);

            _activities.Verify(a => a.GetCreateGroupEchangeActivity(_draft));
            _create.Verify(a => a.Run(It.IsAny<IProgressReport>()));
            _mail.Verify(a => a.Run(It.IsAny<IProgressReport>()));
        }
    }
}
