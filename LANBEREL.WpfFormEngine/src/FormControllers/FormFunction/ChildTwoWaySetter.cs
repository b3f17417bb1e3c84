using System;
using System.Linq;
using System.Windows;
using LANBEREL.WpfFormEngine.ExecutionForms;
using LANBEREL.WpfFormEngine.Extensions;

namespace LANBEREL.WpfFormEngine.FormControllers.FormFunction
{
    /// <summary>
    /// Реализация установки свойств воздействуя на дочерние елементы
    /// </summary>
    public class ChildTwoWaySetter : ITwoWaySetter
    {
        /// <summary>
        /// Свойства, которому будет присвоено новое значение
        /// </summary>
        public DependencyProperty Property { get; set; }
        /// <summary>
        /// Путь к дочернему елементу
        /// </summary>
        public string TargetElementName { get; set; }

        private DependencyObject _parent;

        #region ITwoWaySetter Members

        /// <summary>
        /// Присвоить новое значение
        /// </summary>
        /// <param name="value">Заначение, которое присваивается</param>
        public void SetValue(object value)
        {
            // The child is looked up on every call, so a missing child throws even when Property
            // is null.
            var element = GetChildElement();
            if (Property != null)
            {
                element.SetValue(Property, value);
            }
        }

        /// <summary>
        /// Получить значение
        /// </summary>
        /// <returns>Значение елемента</returns>
        public object GetValue()
        {
            var element = GetChildElement();
            // With no Property, the child element itself is returned instead of a property value.
            if (Property == null)
                return element;
            else
                return element.GetValue(Property);
        }

        #endregion

        #region ISetParent Members

        /// <summary>
        /// Установить новое значение
        /// </summary>
        /// <param name="value"></param>
        public void SetParent(DependencyObject value)
        {
            _parent = value;
        }

        #endregion

        /// <summary>
        /// Получить дочерний елемент, путь к котролу
        /// </summary>
        /// <returns></returns>
        private DependencyObject GetChildElement()
        {
            // Only the plain name part of TargetElementName is used, and the first matching
            // descendant wins.
            var targetName = ControlHelper.GetOnlyName(TargetElementName);
            var result = _parent.FindChildByNameAndType<DependencyObject>(targetName).FirstOrDefault();
            if (result == null)
            {
                throw new Exception(string.Format("Не найден дочерний элемент с именем {0}", targetName));
            }
            return result;
        }
    }
}
