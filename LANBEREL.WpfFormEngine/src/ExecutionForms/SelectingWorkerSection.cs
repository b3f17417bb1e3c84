/*
 * Extends a selectable section with worker settings: a CompanyInn string, the kind of worker
 * section, and an attached flag that marks any element as a worker container. After a new worker's
 * data is merged in, RefreshLinksAfterMergeInfo asks LinkBuilder for this section's worker link.
 * It then copies that link's child Links into the navigation link it was given.
 */
using System.Windows;
using LANBEREL.WpfFormEngine.FormBuild;
using LANBEREL.Utility.Extensions;
using LANBEREL.WpfFormEngine.Extensions;

namespace LANBEREL.WpfFormEngine.ExecutionForms
{   		
	public class SelectingWorkerSection : SelectingExSection
	{
		#region Fields
        public static readonly DependencyProperty CompanyInnProperty;
        public static readonly DependencyProperty WorkersSectionTypeProperty;
        /// <summary>
        /// An attached property, so it can be set on any DependencyObject through
        /// SetIsWorkerContainer. It defaults to false.
        /// </summary>
        public static readonly DependencyProperty IsWorkerContainerProperty =
            DependencyProperty.RegisterAttached("IsWorkerContainer", typeof(bool), typeof(SelectingWorkerSection), new PropertyMetadata(false));
        #endregion

        #region Constructors
        static SelectingWorkerSection()
        {
            // CompanyInn defaults to an empty string rather than null, and WorkersSectionType
            // defaults to Unknown.
            CompanyInnProperty = DependencyProperty.Register("CompanyInn", typeof(string), typeof(SelectingWorkerSection), new FrameworkPropertyMetadata(string.Empty));
            WorkersSectionTypeProperty = DependencyProperty.Register("WorkersSectionType", typeof(WorkersSectionType), typeof(SelectingWorkerSection), new FrameworkPropertyMetadata(WorkersSectionType.Unknown));
        }
        #endregion

        #region Properties

        public string CompanyInn
        {
            get { return (string)GetValue(CompanyInnProperty); }
            set { SetValue(CompanyInnProperty, value); }
        }

        public WorkersSectionType WorkersSectionType
        {
            get { return (WorkersSectionType)GetValue(WorkersSectionTypeProperty); }
            set { SetValue(WorkersSectionTypeProperty, value); }
        }
        public static bool GetIsWorkerContainer(DependencyObject obj)
        {
            return (bool)obj.GetValue(IsWorkerContainerProperty);
        }

        public static void SetIsWorkerContainer(DependencyObject obj, bool value)
        {
            obj.SetValue(IsWorkerContainerProperty, value);
        }
        #endregion

        #region Methods

        /// <summary>
        /// Перестроить ссылки навигации с учетом вновь выбранного работника
        /// </summary>
        public void RefreshLinksAfterMergeInfo(FormBuild.INavigationLink workerSectionLink)
        {            
            // A fresh builder is created on each refresh with this section as its root.
            LinkBuilder lb = new LinkBuilder(this, null, new ElementBuilder<FrameworkElement>());
            var link = lb.GetWorkerSectionLink(this, null).Links;
            // The caller's link object is updated in place, so anything that holds that reference
            // sees the rebuilt child links.
            workerSectionLink.Links = link;
        }
        #endregion
    }
}
