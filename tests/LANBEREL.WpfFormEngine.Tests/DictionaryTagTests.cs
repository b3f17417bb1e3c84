using LANBEREL.WpfFormEngine.VOC;
using Xunit;

namespace LANBEREL.WpfFormEngine.Tests
{
    /// <summary>
    /// The keys that a dictionary field's tag selects from its reference list.
    /// </summary>
    public class DictionaryTagTests
    {
        [Fact]
        public void Key_range_keeps_the_zero_padding_of_its_start()
        {
            Assert.Equal(new[] { "01", "08", "09", "10", "11" }, DictionaryHelper.ParceTag("КодНО[01,08..11]"));
        }
    }
}
