using System.Xml.Linq;

namespace LANBEREL.WpfFormEngine.VOC
{
    /// <summary>
    /// Структура следит за типом и длиноой данных словаря.
    /// Проверяет корректность перехода между этими типами.
    /// Структура должна существовать независимо от типа словаря !
    /// </summary>
    public struct DicInfo
    {
        public string Name;
        public string Header;
        public XDocument doc;
        /// <summary>
        /// Invariant kept by SetMask and SetLength: when IsMask is false Length is null, and when
        /// IsMask is true Length has a value, 0 if none was set.
        /// </summary>
        private bool _isMask;
        public bool IsMask
        {
            get { return _isMask; }
            private set { _isMask = value; }
        }
        private int? _length;
        public int? Length
        {
            get { return _length; }
            private set { _length = value; }
        }

		public bool IsCached { get; set; }

		/// <summary>
		/// Turning the mask on keeps an existing length or sets it to 0. Turning it off always
		/// clears the length.
		/// </summary>
		public void SetMask(bool mask)
        {
            IsMask = mask;
            if (!IsMask)
            {
                Length = null;
                return;
            }
            if (!Length.HasValue)
            {
                Length = 0;
            }
        }

        /// <summary>
        /// A null length turns the mask off. Any value, including 0 or a negative number, is stored
        /// and turns the mask on.
        /// </summary>
        public void SetLength(int? len)
        {
            if(!len.HasValue)
            {
                SetMask(false);
                return;
            }
            Length = len;
            SetMask(true);
        }
    }
}
