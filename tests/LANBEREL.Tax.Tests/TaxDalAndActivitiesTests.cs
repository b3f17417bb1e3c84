/*
 * Two checks on the tax code: attribute lookups that give a scanned document its parameter sets,
 * and a check-only SONO update run over a temporary database root. The second test mocks the
 * update service, dictionary service and lock repository. It also switches the process-wide
 * DbRootDir setting, so its finally block must restore that setting and delete the temporary tree.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.ServiceModel;
using LANBEREL.DictionaryRepository;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Properties;
using LANBEREL.Infrastructure.DAL;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.Interface.Utility;
using LANBEREL.Repository.Enums;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Tax.DAL.Attributes;
using LANBEREL.Tax.DAL.Enums;
using LANBEREL.Tax.LogicLayer.Activities;
using Moq;
using TORDALOR.UpdateServiceProxy.UpdateServiceReference;
using Xunit;
using static LANBEREL.Tests.FakeWcfClients;

namespace LANBEREL.Tax.Tests
{
    /// <summary>
    /// The attachment parameter sets declared on the attachment types, and the SONO dictionary update.
    /// </summary>
    public class TaxDalAndActivitiesTests
    {
        /// <summary>
        /// A scanned document has names other than DocScan for the same number; its parameter sets
        /// are found whichever name the value gives.
        /// </summary>
        [Fact]
        public void ScannedDocument_HasItsDeclaredParameterSets()
        {
            // The optional set is matched on its key code and on an exact parameter sequence, so
            // an added or reordered parameter fails the test.
            Assert.Contains(OptionalDocCodeParamsAttribute.GetAttachParamsFor(AttachmentType.DocScan),
                p => p.Item1.Value.Key == InventoryDocumentCodes.Code_1665 && p.Item1.Value.Value.SequenceEqual(new[] { AttachmentParam.AmountOfTaxInDoc }));
            // Here Item1 is the parameter list itself, and SequenceEqual requires KNDCode to come
            // before DocName.
            Assert.Contains(RequiredForAllDocCodesParamsAttribute.GetForAllAttachParams(AttachmentType.DocScan),
                p => p.Item1.SequenceEqual(new[] { AttachmentParam.KNDCode, AttachmentParam.DocName }));
        }

        [Fact]
        public void CheckRun_LeavesAnUnreadableSonoDictionaryAsItIs_AndCountsTheUpdate()
        {
            // A fresh GUID directory keeps repeated runs from sharing a SONO file.
            var root = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            var sono = Path.Combine(root, "Dictionaries", "SONO.xml");
            Directory.CreateDirectory(Path.GetDirectoryName(sono));
            // The file is given content that is not XML, and the test later reads it back
            // unchanged.
            File.WriteAllText(sono, "broken");
            // The old value is kept so the finally block can put the shared setting back.
            var oldRoot = Settings.Default["DbRootDir"];
            Settings.Default["DbRootDir"] = root;
            try
            {
                var service = new Mock<IUpdateService>();
                service.Setup(s => s.GetTaxAllDepartmentCodes()).Returns(new[] { new SonoDictionaryElement { key = "7701", label = "ИФНС № 1" } });
                var wcf = new Mock<IWcfFactory>();
                wcf.Setup(f => f.CreateUpdateServiceProxy()).Returns(() =>
                {
                    var client = Client<UpdateServiceClient, IUpdateService>(service);
                    // The run reports the client's endpoint address.
                    typeof(ClientBase<IUpdateService>).GetField("factory", BindingFlags.Instance | BindingFlags.NonPublic)
                        .SetValue(client.Proxy, new ChannelFactory<IUpdateService>(new BasicHttpBinding(), new EndpointAddress("http://update.example.org/")));
                    return client;
                });
                var dictionaries = new Mock<ISerializableDictionaryService>();
                // Loading for edit throws while CanEditDictionary says yes, so the run reaches the
                // load and has to cope with its failure.
                dictionaries.Setup(d => d.GetDictionaryForEdit("SONO.xml")).Throws(new DictionaryLoadException("SONO"));
                dictionaries.Setup(d => d.CanEditDictionary("SONO.xml")).Returns(true);
                IUpdateLock updateLock = new Mock<IUpdateLock>().Object;
                var locks = new Mock<IUpdateLockRepository>();
                // The lock is always granted, and Moq hands the mocked lock back through the out
                // parameter.
                locks.Setup(l => l.GraspLock(It.IsAny<int>(), It.IsAny<UpdateLockType>(), out updateLock)).Returns(true);
                var activity = new UpdateSonoActivity(UpdateMode.CheckOnly, new Mock<IInfrastructureUoWService> { DefaultValue = DefaultValue.Mock }.Object,
                    locks.Object, dictionaries.Object, wcf.Object, null);

                // The mocked progress report accepts every call and does nothing.
                activity.Run(new Mock<IProgressReport>().Object);

                Assert.Equal("broken", File.ReadAllText(sono));
                // The update is still counted although the dictionary could not be read.
                Assert.Equal(1, activity.UpdatesCount);
            }
            finally
            {
                // The setting is restored before the directory is deleted, so the root is back
                // even if the delete throws.
                Settings.Default["DbRootDir"] = oldRoot;
                Directory.Delete(root, true);
            }
        }
    }
}
