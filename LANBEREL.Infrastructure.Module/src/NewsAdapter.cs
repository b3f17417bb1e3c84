/*
 * Wraps a NewsItem for WPF binding. Header and Text read and write the item's Title and Text
 * directly and raise PropertyChanged when set, and PublishDate formats the item's date as text.
 */
namespace LANBEREL.Infrastructure.Module
{
    using TORDALOR.UpdateServiceProxy;

    using LANBEREL.Utility.WPF.Common;

    /// <summary>
    /// Адаптер для элементов новостей
    /// </summary>
    public class NewsAdapter : PropertyChangedObject
    {
        #region Private Fields

        private bool _isSelected;

        #endregion

        #region Constructors

        /// <summary>
        /// Инициализирует новый экземпляр класса <see cref="NewsAdapter"/>
        /// </summary>
        /// <param name="newsItem">Новость</param>
        public NewsAdapter(NewsItem newsItem)
        {
            this.AdaptedNewsItem = newsItem;
        }

        /// <summary>
        /// Creates an empty NewsItem and fills it through the property setters, so the Header and
        /// Text change notifications already fire during construction.
        /// </summary>
        public NewsAdapter(string header, string text)
        {
            this.AdaptedNewsItem = new NewsItem();
            this.Header = header;
            this.Text = text;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Возвращает адаптируемую новость
        /// </summary>
        public NewsItem AdaptedNewsItem { get; private set; }

        /// <summary>
        /// Only changes made through this setter reach bindings; a change made directly on
        /// AdaptedNewsItem.Title raises no notification.
        /// </summary>
        public string Header
        {
            get
            {
                return this.AdaptedNewsItem.Title;
            }
            set
            {
                this.AdaptedNewsItem.Title = value;
                this.RaisePropertyChanged(() => this.Header);
            }
        }

        public string Text
        {
            get
            {
                return this.AdaptedNewsItem.Text;
            }
            set
            {
                this.AdaptedNewsItem.Text = value;
                this.RaisePropertyChanged(() => this.Text);
            }
        }

        /// <summary>
        /// Read-only and never announced. Day and month get two digits and the year four, and the
        /// dots are literal characters in the custom format.
        /// </summary>
        public string PublishDate => this.AdaptedNewsItem.PublishDate.ToString("dd.MM.yyyy");

        #endregion
    }
}
