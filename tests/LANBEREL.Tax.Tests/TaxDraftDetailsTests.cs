using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.Enums;
using LANBEREL.Tax.DAL.QueryObjects;
using LANBEREL.Tax.DAL.Services;
using LANBEREL.Tax.LogicLayer;
using LANBEREL.Tax.LogicLayer.Activities;
using LANBEREL.Tax.LogicLayer.Entities;
using LANBEREL.Tax.Module;
using LANBEREL.Tax.Module.Views;
using LANBEREL.Tests;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.WPF;
using Microsoft.Practices.Unity;
using Moq;
using Xunit;

namespace LANBEREL.Tax.Tests
{
    public class TaxDraftDetailsTests
    {
        /// <summary>
        /// The draft the details show is sent, once the send is confirmed, through the express
        /// send with the signer of its company's director.
        /// </summary>
        [Fact]
        public void DraftSentFromItsDetails_IsSignedAndSentThroughTheExpressSend()
        {
            var draft = new DocumentEntity(false, null) { RelatedRoute = Mock.Of<ITaxRoute>(r => r.Identifier == Guid.NewGuid()) };
            var connection = new Mock<IConnection> { DefaultValue = DefaultValue.Mock };
            connection.Setup(c => c.IsCeo).Returns(true);
            connection.Setup(c => c.Company.CeoCertificateThumbprint).Returns("AB12");
            var dal = new Mock<ITaxDalFacade> { DefaultValue = DefaultValue.Mock };
            dal.Setup(d => d.Repositories.ConnectionRepository.Query(It.Is<ConnectionQueryParam>(q => q.RouteIdentifier == draft.RelatedRoute.Identifier.ToString())))
                .Returns(new[] { connection.Object });
            var signer = new SignerInfo("Иванов И. И.", SignerRole.SignerUser, "AB12", "2030", null);
            var sent = new ManualResetEventSlim();
            var express = new Mock<IDocumentSendActivity>();
            express.Setup(a => a.Run(It.IsAny<IProgressReport>())).Callback(() => sent.Set());
            IList<IDocumentWithSign> sending = null;
            var activities = new Mock<ITaxActivitiesSet>();
            activities.Setup(a => a.GetExpressSendActivity(connection.Object, It.IsAny<IList<IDocumentWithSign>>(), It.IsAny<Func<string, bool>>()))
                .Callback<IConnection, IList<IDocumentWithSign>, Func<string, bool>>((c, documents, confirm) => sending = documents)
                .Returns(express.Object);
            var dispatcher = new Mock<IDispatcherService>();
            dispatcher.Setup(d => d.ExecuteInUIThread(It.IsAny<Action>())).Callback<Action>(action => action());
            var container = ModuleStart.MainShell().WithInfrastructureSettings()
                .Keep(dal.Object).Keep(new Mock<ITaxUoWService> { DefaultValue = DefaultValue.Mock }.Object).Keep(activities.Object)
                .Keep(Mock.Of<ISignerInfoFactory>(f => f.CreateSigner("AB12", SignerRole.SignerUser, null) == signer))
                .Keep(Mock.Of<ICheckNeedRereleaseCertificate>(c => c.CanSign(null) == true)).Keep(dispatcher.Object)
                .Initialize(typeof(TaxModule)).Container;
            var details = container.Resolve<ITaxDirtyDetailsViewModel>();
            details.SetDocument(draft, view => { });
            details.ConfirmSendDialog.Raised += (s, e) => ((UserDialogNotification)e.Context).Commands.Single(c => c.Name == "utility:OKCommand").Command.Execute(null);

            details.Commands["Send"].Execute(null);

            Assert.True(sent.Wait(TimeSpan.FromSeconds(30)));
            Assert.Same(draft, sending.Single().Document);
            Assert.Same(signer, sending.Single().SignInfo);
        }
    }
}
