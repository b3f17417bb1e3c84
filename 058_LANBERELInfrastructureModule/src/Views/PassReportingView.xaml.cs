using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Media.Animation;
using LANBEREL.PresentationLibrary;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Infrastructure.Module.Views
{
    /// <summary> Логика взаимодействия для PassReportingView.xaml </summary>
    public class PassReportingView : BaseView<IPassReportingViewModel>, System.Windows.Markup.IComponentConnector
    {
        #region Fields

        internal BeginStoryboard ShowAnimationStoryboard;
        internal BeginStoryboard HideAnimationStoryboard;
        internal PercentageView ReportingPanel;

        private bool _contentLoaded;

        #endregion

        #region Constructor

        /// <summary>
        /// InitializeComponent must run here so the XAML loads and the named fields below are set
        /// before the view is used.
        /// </summary>
        public PassReportingView(IPassReportingViewModel viewModel) : base(viewModel) { InitializeComponent(); }

        #endregion

        #region Methods

        /// <summary>
        /// The _contentLoaded guard makes a second call a no-op, so the XAML is loaded into this
        /// instance at most once.
        /// </summary>
        [DebuggerNonUserCode, GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
        public void InitializeComponent()
        {
            if (_contentLoaded) return;

            _contentLoaded = true;
            var resourceLocater = new System.Uri(
                    "/LANBEREL.Infrastructure.Module;component/views/main/passreportingview/passreportingview.xaml",
                    System.UriKind.Relative
                );
            System.Windows.Application.LoadComponent(this, resourceLocater);
        }

        [DebuggerNonUserCode, EditorBrowsable(EditorBrowsableState.Never), GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target)
        {
            // Connection ids 1 to 3 match the named elements in the XAML; any other id only marks
            // the content as loaded.
            switch (connectionId)
            {
                case 1: ShowAnimationStoryboard = (BeginStoryboard)target; break;
                case 2: HideAnimationStoryboard = (BeginStoryboard)target; break;
                case 3: ReportingPanel = (PercentageView)target; break;
                default: _contentLoaded = true; break;
            }
        }

        #endregion
    }
}
