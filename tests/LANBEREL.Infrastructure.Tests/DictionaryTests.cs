/*
 * A dictionary field's view model opens its dictionary through the dictionary service and passes
 * open failures to an error callback. In the test the service throws on the first lookup and
 * returns a one-entry dictionary on the second, so the second open has to try again.
 */
using System;
using System.Collections.Generic;
using LANBEREL.DictionaryRepository;
using LANBEREL.Infrastructure.Module.Services;
using Moq;
using Xunit;

namespace LANBEREL.Infrastructure.Tests
{
    /// <summary>
    /// A dictionary field's drop-down (OKVED and the like), as its view opens it.
    /// </summary>
    public class DictionaryTests
    {
        [Fact]
        public void ADictionaryThatFailedToOpen_OpensTheNextTime()
        {
            var dictionary = new Mock<IXmlDictionary>();
            dictionary.Setup(d => d.Childs).Returns(new[] { Mock.Of<IDictionaryBaseEntry>() });
            var service = new Mock<ISerializableDictionaryService>();
            // The sequence fails on the first lookup and succeeds on the second.
            service.SetupSequence(s => s.GetDictionaryByName("OKVED_2.xml"))
                .Throws(new Exception("Файл справочника занят")).Returns(dictionary.Object);
            var errors = new List<string>();
            var field = new DictionaryViewModel("OKVED_2.xml", service.Object, errors.Add);

            // The flag is set before each command, as the view sets it when it opens the
            // drop-down.
            field.IsDictionaryOpen = true;
            field.OpenDictionaryCommand.Execute(null);
            field.IsDictionaryOpen = true;
            field.OpenDictionaryCommand.Execute(null);

            // One error comes from the failed open and one node from the open that succeeded,
            // which shows the first failure was not kept as the result.
            Assert.Single(errors);
            Assert.Single(field.Nodes);
        }
    }
}
