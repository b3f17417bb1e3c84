using LANBEREL.Infrastructure.Interface.Enums;

namespace LANBEREL.Infrastructure.Interface.Events.Args
{
    /// <summary>
    ///  Аргумент события переключения страниц в шапке
    /// </summary>
    public class MainPageChangedEventArg
    {
        /// <summary>
        /// Page is mutable through its setter even after construction.
        /// </summary>
        public MainPageChangedEventArg(HeaderPartsNames page)
        {
            Page = page;
        }

        public HeaderPartsNames Page { get; set; }
    }
}
