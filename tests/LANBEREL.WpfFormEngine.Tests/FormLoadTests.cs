/*
 * Checks that asking the dictionary repository for a dictionary it cannot find gives null, both on
 * the first request and on a repeat.
 */
using LANBEREL.WpfFormEngine.VOC.Repository;
using Xunit;

namespace LANBEREL.WpfFormEngine.Tests
{
    /// <summary>
    /// How a form gets its dictionaries.
    /// </summary>
    public class FormLoadTests
    {
        [Fact]
        public void Dictionary_missing_from_the_assembly_is_null_each_time_it_is_asked_for()
        {
            IDRepository repository = new DRepository(workingDirectory: ".");

            Assert.Null(repository.GetDictionary("NoSuchDictionary.xml"));
            // The repeat request must also give null, not an error or a different result.
            Assert.Null(repository.GetDictionary("NoSuchDictionary.xml"));
        }
    }
}
