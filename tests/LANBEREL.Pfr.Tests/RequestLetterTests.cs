/*
 * Checks that the view model for an EDV layout request refuses to save until its SNILS and area
 * code are valid, and that each invalid property reports its own error through the indexer.
 * Dependencies the validation does not use are passed as null.
 */
using LANBEREL.Pfr.Module.Views;
using LANBEREL.Utility.MVVM;
using Microsoft.Practices.Prism.Events;
using Xunit;

namespace LANBEREL.Pfr.Tests
{
    public class RequestLetterTests
    {
        [Fact]
        public void EvdLayoutRequestIsSavedOnlyWithValidSnilsAndAreaCode()
        {
            var viewModel = new LayotEDVViewModel(null, null, null, null, null, new EventAggregator(), null, null, null,
                new ViewModelErrorsInfo(), null);

            // This SNILS differs from the accepted one below only in its last two digits, the
            // check number. The three-digit area code is refused as well, so the save fails and
            // both properties carry an error.
            viewModel.Snils = "112-233-445 96";
            viewModel.AreaCode = "123";
            Assert.False(viewModel.SaveExchange());
            Assert.NotNull(viewModel[nameof(viewModel.Snils)]);
            Assert.NotNull(viewModel[nameof(viewModel.AreaCode)]);

            viewModel.Snils = "112-233-445 95";
            viewModel.AreaCode = "1234567";
            // After both values are corrected, validation passes and the SNILS error is cleared.
            Assert.True(viewModel.Validate());
            Assert.Null(viewModel[nameof(viewModel.Snils)]);
        }
    }
}
