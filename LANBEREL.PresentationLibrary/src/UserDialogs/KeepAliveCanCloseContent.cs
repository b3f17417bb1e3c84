/*
 * Content control whose keep-alive answer is a plain flag set through SetKeepAlive and returned by
 * the overridden KeepAlive. The static constructor points the default style at this type. The
 * instance constructor passes the region manager to the base class and applies the library theme.
 */
namespace LANBEREL.PresentationLibrary.UserDialogs
{
    using Microsoft.Practices.Prism.Regions;
    using LANBEREL.Utility.Interactions;
    using LANBEREL.Utility.WPF;
    using System.Windows;

    public class KeepAliveCanCloseContent : BaseKeepAliveCanCloseContent
    {
        private bool _keepAlive;

        static KeepAliveCanCloseContent()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(KeepAliveCanCloseContent), new FrameworkPropertyMetadata(typeof(KeepAliveCanCloseContent)));
        }

        public KeepAliveCanCloseContent(IRegionManager manager)
            : base(manager)
        {
            ResourceManagerDesigner.SetTheme(this);
        }

        public override void SetKeepAlive(bool keepAlive)
        {
            _keepAlive = keepAlive;
        }

        /// <summary>
        /// Returns false, the field's default, until SetKeepAlive is called.
        /// </summary>
        protected override bool KeepAlive
        {
            get { return _keepAlive; }
        }
    }
}
