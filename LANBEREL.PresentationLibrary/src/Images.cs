/*
 * Shared image references: a constant pack URI and two static image sources, which stay null until
 * assigned.
 */
namespace LANBEREL.PresentationLibrary
{
    #region using declarations

    using System.Windows;
    using System.Windows.Media;

    #endregion

    public static class Images
    {    
        public const string EMPTY = "pack://application:,,,/LANBEREL.Resources;component/Common/Images/Empty.png";

        public static ImageSource SPLASH_BACKGROUND;
        public static ImageSource CENTRAL_BACKGROUND;
    }
}
