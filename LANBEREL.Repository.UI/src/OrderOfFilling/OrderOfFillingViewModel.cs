/*
 * View model of a single filling-order page. Its "GoTo" command takes a part path, loads that
 * part's page for the same report code and version through the repository, and passes the new view
 * and view model to NavigateTo, which the host sets so it can push the page.
 */
using System.Linq.Expressions;
using System.Windows;
using Microsoft.Practices.Prism.Commands;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Repository.UI.OrderOfFilling
{
    public delegate void NavigationDelegate(FrameworkElement view, IOrderOfFillingViewModel viewModel);

    public class OrderOfFillingViewModel : WithCommandsViewModel, IOrderOfFillingViewModel
    {
        private IOrderFillingRepository _fillingRepository;
        private string _reportUniqueCode;
        private string _version;

        public NavigationDelegate NavigateTo { get; set; }

        public OrderOfFillingViewModel(string reportUniqueCode, string version, IOrderFillingRepository fillingRepository)
        {
            _fillingRepository = fillingRepository;
            _reportUniqueCode = reportUniqueCode;
            _version = version;
            ConfigureViewModel();
        }

        private void ConfigureViewModel()
        {
            ConfigureCommands();
        }

        private void ConfigureCommands()
        {
            _commands["GoTo"] = new DelegateCommand<string>(HandleGoTo);
        }

        /// <summary>
        /// A part path with no configured entry is ignored, so a page link to an unknown part does
        /// nothing instead of throwing.
        /// </summary>
        private void HandleGoTo(string goToPath)
        {
            if (_fillingRepository.HasOrderFillingFor(_reportUniqueCode, _version, goToPath))
            {
                IOrderOfFillingViewModel viewModel;
                var view = _fillingRepository.GetOrderFillingViewFor(_reportUniqueCode, _version, out viewModel, goToPath);
                // With no host attached the view is still loaded but then dropped.
                if (NavigateTo.IsNotNull())
                {
                    NavigateTo(view, viewModel);
                }
            }
        }
    }
}
