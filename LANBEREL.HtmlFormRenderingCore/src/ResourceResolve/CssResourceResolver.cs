/*
 * Serves embedded CSS after filling in the current theme. The resource is read from this assembly
 * as UTF-8 text, and each bracketed placeholder is replaced with a value from
 * ThemesManager.GetCurrentTheme(). The result is returned as a new in-memory stream. The theme is
 * read on every call, so each request reflects the theme that is active at that moment. GetColor
 * turns WPF colors into CSS hex, and GetHtmlFontFamily turns a WPF font family into a family name
 * for the stylesheet.
 */
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Media;
using LANBEREL.PresentationLibrary;
using LANBEREL.PresentationLibrary.Themes;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Services;

namespace LANBEREL.HtmlFormRenderingCore.ResourceResolve
{
    /// <summary>
    /// Разреватель ресурсов с расширением CSS 
    /// </summary>
    class CssResourceResolver : IResourceResolver
    {
        private readonly IResourceService _resourceService;

        public CssResourceResolver(IResourceService resourceService)
        {
            _resourceService = resourceService;
        }

        public Stream GetResourceContent(string resourceName)
        {
            // The raw resource stream is disposed when this block exits. The MemoryStream returned
            // below is separate from it and belongs to the caller.
            using (Stream rawStream = _resourceService.GetResourceContentByEndingName(Assembly.GetExecutingAssembly(),
                resourceName))
            {
                var rawString = Encoding.UTF8.GetString(rawStream.ReadAllBytes());
                var parameters = ThemesManager.GetCurrentTheme();
                // Replace changes every occurrence of a token and leaves the text unchanged when a
                // token is absent. Numeric sizes are inserted with their default ToString() form.
                rawString = rawString.Replace("[CentralPanel_Background]", GetColor(parameters.FormsParameters.CentralPanelBackground))
                                     .Replace("[LeftPanel_Background]", GetColor(parameters.FormsParameters.LeftPanel_Background))
                                     .Replace("[LeftPanel_ButtonsBackround]", GetColor(parameters.FormsParameters.LeftPanel_ButtonsBackground))
                                     .Replace("[LeftPanel_ButtonsForeground]", GetColor(parameters.FormsParameters.LeftPanel_ButtonsForeground))
                                     .Replace("[LeftPanel_ButtonsDisabledForeground]", GetColor(parameters.FormsParameters.LeftPanel_ButtonsDisabledBackground))
                                     .Replace("[TopPanel_Background]", GetColor(parameters.FormsParameters.TopPanel_Background))
                                     .Replace("[ModalWindowBackground]", GetColor(parameters.FormsParameters.ModalBackground))
                                     .Replace("[Icon_Color]", GetColor(parameters.FormsParameters.IconColor))
                                     .Replace("[HeaderForeground]", GetColor(parameters.FormsParameters.NameForeground))
                                     .Replace("[HeaderFonSize]", parameters.HeadersParams.FontSize.ToString())
                                     .Replace("[HeaderFontFamily]", GetHtmlFontFamily(parameters.HeadersParams.FontFamily))
                                     .Replace("[ModalTitleBackground]", GetColor(parameters.FormsParameters.ModalTitleBackground))
                                     .Replace("[FieldTextColor]", GetColor(parameters.FieldsParameters.FieldsTextParams.TextColor))
                                     .Replace("[FieldTextFontFamily]", GetHtmlFontFamily(parameters.FieldsParameters.FieldsTextParams.FontFamily))
                                     .Replace("[FieldTextFontSize]", parameters.FieldsParameters.FieldsTextParams.FontSize.ToString())
                                     .Replace("[CalendarForeground]", GetColor(parameters.CalendarParameters.Foreground))
                                     .Replace("[CalendarBackground]", GetColor(parameters.CalendarParameters.PopupBackground))
                                     .Replace("[CalendarSelectedBackground]", GetColor(parameters.CalendarParameters.EventsBackground));
                return new MemoryStream(Encoding.UTF8.GetBytes(rawString));
            }
        }

        /// <summary>
        /// A 9-character string is the #AARRGGBB form. Dropping the "#AA" prefix and re-adding "#"
        /// gives CSS #RRGGBB. For example, "#FF336699" becomes "#336699". The alpha is discarded,
        /// and any other format is returned unchanged.
        /// </summary>
        private string GetColor(Color color)
        {
            string colorString = color.ToString();
            if (colorString.Length == 9)
            {
                colorString = "#" + colorString.Substring(3);
            }
            return colorString;
        }

        /// <summary>
        /// Only the design family maps to "DesignFontFamily". Every other WPF family, including
        /// null, maps to "DefaultFontFamily". These names are inserted into the CSS as they are.
        /// </summary>
        private string GetHtmlFontFamily(FontFamily wpfFontFamily)
        {
            if (wpfFontFamily == FontFamilies.DesignFontFamily)
            {
                return "DesignFontFamily";
            }
            return "DefaultFontFamily";
        }
    }
}
