/*
 * Holds a single cached form element, the style last requested, a byte buffer and a view mode,
 * each set through explicit IFormCacheStrategy members. GetFormFromCache returns the element only
 * for the Transformed style and records the requested style. That recorded style, together with
 * the view mode, then decides what CacheContent returns.
 */
using System.Windows;
using LANBEREL.FormInfrastructure;
using LANBEREL.WpfFormEngine.FormCaching.interfaces;

namespace LANBEREL.WpfFormEngine.FormCaching.implementation
{
    public class FormCacher : IFormCacheStrategy
    {
        /// <summary>
        /// With no form set, this returns null without recording the style. Otherwise the style is
        /// recorded even when the result is null, as for Default.
        /// </summary>
        UIElement IFormCacheStrategy.GetFormFromCache(DisplayStyle style)
        {
            if (_currentForm == null)
                return null;
            UIElement result = null;
            switch (style)
            {
                case DisplayStyle.Default:
                    break;
                case DisplayStyle.Transformed:
                    result = _currentForm; 
                    break;
            }
            _currentStyle = style;
            return result;
        }

        UIElement IFormCacheStrategy.SetForm
        {
            set { _currentForm = value; }
        }

        DisplayStyle IFormCacheStrategy.SetStyle
        {
            set { _currentStyle = value; }
        }

        /// <summary>
        /// Default and XML return the buffer. Transformed returns it only in Edit mode and null in
        /// View or Print. Any other style returns null.
        /// </summary>
        byte[] IFormCacheStrategy.CacheContent
        {
            get { 
                switch (_currentStyle)
                {
                    case DisplayStyle.Default:
                    case DisplayStyle.XML:
                        return _currentXml;

                    case DisplayStyle.Transformed:
                            switch (_ViewMode)
                            {
                                case ViewMode.Edit: return _currentXml;
                                case ViewMode.View: return null;
                                case ViewMode.Print: return null;

                            }
                            return null;
                }
                return null;
            }
            set { _currentXml = value; }
        }

        ViewMode IFormCacheStrategy.ViewMode
        {
            get { return _ViewMode; }
            set { _ViewMode = value; }
        }

        /// <summary>
        /// Each field is a single slot that the matching setter overwrites.
        /// </summary>
        private UIElement _currentForm;
        private DisplayStyle _currentStyle;
        private byte[] _currentXml;
        private ViewMode _ViewMode;
    }
}
