using System;
using System.IO;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Repository.Enums;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.Module;
using LANBEREL.Tax.Module.Views;
using Moq;
using Xunit;

namespace LANBEREL.Tax.Tests
{
    public class TaxDocumentChecksTests
    {
        /// <summary>
        /// A check whose content cannot be made still ends: the document view's callback runs (it
        /// releases the screen), and the document that it marks passed is left unchecked.
        /// </summary>
        [Fact]
        public void CheckThatFails_RunsTheCallback_AndLeavesTheDocumentUnchecked()
        {
            var document = new DocumentEntity(false, null);
            var type = typeof(TaxModule).Assembly.GetType("LANBEREL.Tax.Module.Views.TaxDocumentChecksViewModel", true);
            var checks = (ITaxDocumentChecksViewModel)Activator.CreateInstance(type, Mock.Of<IDocumentTalmetraCheckViewModel>(),
                Mock.Of<IDocumentCameralCheckViewModel>(), new Action<Action>(a => a()), Mock.Of<IApplicationSettingsService>());
            var released = false;

            checks.CheckAsync(document, () => throw new IOException("Нет места на диске"), null, () =>
            {
                document.CheckState = checks.TalmetraErCount != 0 || checks.CameralErCount != 0 ? CheckDocumentState.Error : CheckDocumentState.Validate;
                released = true;
            }).Wait();

            Assert.True(released);
            Assert.Equal(CheckDocumentState.None, document.CheckState);
        }
    }
}
