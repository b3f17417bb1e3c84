using System.Windows;

namespace LANBEREL.WpfFormEngine.FormControllers.FormFunction
{
    /// <summary>
    /// Форматированный вывод
    /// </summary>
    public class StrategyFormatSetter : DependencyObject, ISetterStrategy
    {
        private FormatString[] _formatString;

        public FormatString[] FormatString
        {
            get { return _formatString; }
            set { _formatString = value; }
        }

        private DependencyObject _parent;


        #region ISetterStrategy Members
        /// <summary>
        /// Метод для задания стратегии вывода информации по количеству полученых символов из значения
        /// </summary>
        /// <param name="setter"></param>
        /// <param name="value"></param>
        string formatstr;
        /// <summary>
        /// A value whose length matches no InputLength writes the text formatted by an earlier
        /// call, or null if nothing has matched yet. The first matching entry wins. A null value
        /// leaves the setter untouched.
        /// </summary>
        public void SetValueStrategy(ITwoWaySetter setter, object value)
        {
            //Проверяем, не пустое ли value
            if(value==null) return;
            //Если FormatString задан, то определяем интересующий формат
            if (this.FormatString != null)
            {
                foreach (var item in this.FormatString)
                {
                    if (value.ToString().Length == item.InputLength)
                    {
                        // With Format "{0:0-00}" and the value 123, the result is "1-23".
                        formatstr = string.Format(item.Format, value);
                        break;
                    }
                }
                setter.SetValue(formatstr);
            }
            else
            {
                setter.SetValue(value);
            }
        }

        #endregion

        #region ISetParent Members

        public void SetParent(DependencyObject value)
        {
            _parent = value;
        }
        #endregion
    }

    /// <summary>
    /// InputLength is the length of value.ToString() that picks this Format. A null InputLength
    /// never matches.
    /// </summary>
    public class FormatString
    {
        public string Format { get; set; }
        public int? InputLength { get; set; }
    }
}
