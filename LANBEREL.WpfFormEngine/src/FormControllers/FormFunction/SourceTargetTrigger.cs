using System.Windows;

namespace LANBEREL.WpfFormEngine.FormControllers.FormFunction
{
    /// <summary>
    /// Триггер установки значения из истоника в получатель
    /// замена: TargetTrigger
    /// </summary>
    public class SourceTargetTrigger : ISetTriggerValue
    {
        /// <summary>
        /// Получатель изменений
        /// </summary>
        public ITwoWaySetter Target { get; set; }
        /// <summary>
        /// Источник изменений
        /// </summary>
        public ISettersSource Source { get; set; }

        /// <summary>
        /// Наддо ли запоминать прежнее значение
        /// <remarks>
        /// Данный параметр вводится, т.к. установка значения в свойство XSD элемента приводит
        /// к напряженой работе механизма отката изменений данного свойства.
        /// Данный параметр необходимо имитировать возможность ручного редактирования так как при описанной выше ситуации возникает конфликт, 
        /// так как операции с данными не выполняются в одном потоке и наблюдается непоследовательное извлечение и запись новых значений.
        /// Это сказывается на производительности XSD.
        /// Данный метод есть хак, но позваляет выполнять установку новых значений без проблем производительности и последовательности
        /// </remarks>
        /// </summary>
        public bool NeedUndo { get; set; }

        /// <summary>
        /// Undo is on by default. It has to be switched off on purpose where restoring the value is
        /// not wanted.
        /// </summary>
        public SourceTargetTrigger()
        {
            NeedUndo = true;
        }

        private object _oldValue;

        #region ISetParent Members

        /// <summary>
        /// Target and Source must both be assigned before the parent is set, or this throws.
        /// </summary>
        public void SetParent(DependencyObject value)
        {
            Target.SetParent(value);
            Source.SetParent(value);
        }

        #endregion

        #region ISetTriggerValue Members

        /// <summary>
        /// Keeps only the value from before the latest SetValue call. If SetValue runs twice with
        /// no Undo between them, the first old value is lost.
        /// </summary>
        public void SetValue()
        {
            _oldValue = Target.GetValue();
            Target.SetValue(Source.GetValue());
        }

        /// <summary>
        /// Writes the saved value back even when it is null, and even if SetValue has never run.
        /// </summary>
        public void Undo()
        {
            if (NeedUndo)
            {
                Target.SetValue(_oldValue);
            }
        }

        #endregion
    }
}
