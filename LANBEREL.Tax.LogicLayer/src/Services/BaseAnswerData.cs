using LANBEREL.Utility.WPF.Common;

namespace LANBEREL.Tax.LogicLayer.Services
{
    /// <summary>
    /// Строка ответа на требование с отметками подтверждения и уточнения; отметки взаимоисключающие.
    /// </summary>
    public abstract class BaseAnswerData : PropertyChangedObject
    {
        private bool _isPrimaryFlag;
        private bool _isSpecifyFlag;

        public bool IsPrimaryFlag
        {
            get { return _isPrimaryFlag; }
            set { SetProperty(ref _isPrimaryFlag, value); }
        }

        public bool IsSpecifyFlag
        {
            get { return _isSpecifyFlag; }
            set { SetProperty(ref _isSpecifyFlag, value); }
        }

        /// <summary>
        /// Отметка "подтверждаю"; установка снимает отметку уточнения.
        /// </summary>
        public void SetPrimaryFlag(bool value)
        {
            IsPrimaryFlag = value;
            if (value)
                IsSpecifyFlag = false;
        }

        /// <summary>
        /// Отметка "уточняю"; установка снимает отметку подтверждения.
        /// </summary>
        public void SetSpecifyFlag(bool value)
        {
            IsSpecifyFlag = value;
            if (value)
                IsPrimaryFlag = false;
        }
    }
}
