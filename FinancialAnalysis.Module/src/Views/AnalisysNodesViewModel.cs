/*
 * Maps three analysis tree nodes to commands. For the current company, each command registers a
 * CompanyTreeViewContext in the Unity container, navigates a chain of Prism regions to the
 * matching wizard views, and publishes an AnalisysNodeChanged event. The company comes from
 * Initialize, which must be called before any command runs, because the commands and
 * RaiseNodeChanged read _company when they execute. Commands is filled once in the constructor.
 * The count, CountChanged and Dispose members do no work.
 */
using System;
using System.Text;
using FinancialAnalysis.Module.Enums;
using FinancialAnalysis.Module.Events;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Repository.Enums;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.EnumExtensions;
using LANBEREL.Utility.Extensions.Prism;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF;

namespace FinancialAnalysis.Module.Views
{
    internal class AnalisysNodesViewModel : BaseViewModel, IAnalisysNodesViewModel
    {
        private ICompany _company;
        private CommandCollection<TreeNodes> _commands;
        private readonly IRegionManager _regionManager;
        private readonly IEventAggregator _eventAggregator;
        private readonly IUnityContainer _container;

        public AnalisysNodesViewModel(IRegionManager regionmanager, IEventAggregator eventAggregator, IUnityContainer container)
        {
            _regionManager = regionmanager;
            _eventAggregator = eventAggregator;
            // The lambdas capture this and read _container only when a command executes, so
            // assigning it after RegistrateCommands works as long as no command runs inside the
            // constructor.
            RegistrateCommands();
            _container = container;
        }

        public void Initialize(ICompany company)
        {
            _company = company;
        }

        public ICommandCollection<TreeNodes> Commands
        {
            get
            {
                return _commands;
            }
        }

        private void RegistrateCommands()
        {
            _commands = new CommandCollection<TreeNodes>();
            _commands[TreeNodes.FinanctialStabilityNode] = new DelegateCommand(() =>
            {
                // RegisterInstance with no name replaces the previous CompanyTreeViewContext
                // registration, so the container holds the context of the node last chosen. It is
                // registered first so it is already in the container when navigation runs.
                _container.RegisterInstance(new CompanyTreeViewContext(_company, TreeNodes.FinanctialStabilityNode));
                _regionManager.NavigateView<AnalysisWizardView>("an:ContentPanelRegion");
                _regionManager.NavigateView<AnalysisQueryView>("an:WizardRegion");
                RaiseNodeChanged(TreeNodes.FinanctialStabilityNode);
            });
            _commands[TreeNodes.TaxAnalysisNode] = new DelegateCommand(() =>
            {
                _container.RegisterInstance(new CompanyTreeViewContext(_company, TreeNodes.TaxAnalysisNode));
                _regionManager.NavigateView<AnalysisWizardView>("an:ContentPanelRegion");
                // The tax and risk commands go one region deeper than the stability command,
                // filling a part-specific region after the wizard region.
                _regionManager.NavigateView<TaxAnalysisPartsView>("an:WizardRegion");
                _regionManager.NavigateView<TaxAnalysisWizardView>("an:TaxAnalisysPartRegion");
                RaiseNodeChanged(TreeNodes.TaxAnalysisNode);
            });
            _commands[TreeNodes.RiskAnalysisNode] = new DelegateCommand(() =>
            {
                _container.RegisterInstance(new CompanyTreeViewContext(_company, TreeNodes.RiskAnalysisNode));
                _regionManager.NavigateView<AnalysisWizardView>("an:ContentPanelRegion");
                _regionManager.NavigateView<RiskAnalysisPartsView>("an:WizardRegion");
                _regionManager.NavigateView<TaxRiskAnalysisParametresView>("an:RiskAnalisysPartRegion");
                RaiseNodeChanged(TreeNodes.RiskAnalysisNode);
            });
        }

        private void RaiseNodeChanged(TreeNodes node)
        {
            // Builds the path text as the company's TitleWithComment, a slash and the node's
            // description; for example, title "A" and description "B" give "A/B".
            var rtl = new StringBuilder();
            rtl.Append(_company.TitleWithComment);
            rtl.AppendFormat("/{0}", node.ToDescription());
            _eventAggregator.GetEvent<AnalisysNodeChanged>().Publish(new AnalisysNodeChangedArg(_company, node, rtl.ToString()));
        }

        public ModuleType ModuleType { get { return ModuleType.Analisys; } }


        public long AttentionDocumentsCount
        {
            get
            {
                // Always zero, so this view model reports no attention documents.
                return 0;
            }
        }

        public event EventHandler CountChanged
        {
            // Handlers are discarded, so subscribers are never notified, which matches the
            // constant count above.
            add { }
            remove { }
        }

        public ICompany Company
        {
            get
            {
                return _company;
            }
        }

        public void Dispose()
        {
            return;
        }
    }
}
