using LANBEREL.WpfFormEngine.FormControllers.FormFunction;

namespace LANBEREL.WpfFormEngine.ExecutionForms
{
    /// <summary>
    /// Коллекция информационных объектов
    /// </summary>
    public class ExObjectInfoCollection : SetParentCollection<ExObjectInfo>
    {
        #region Methods
        /// <summary>
        /// Устанавливает значения на источники данных
        /// </summary>
        public void SetValue()
        {
            // Pushes each item's value to its data source, in collection order.
            foreach (ExObjectInfo exObject in this)   
                exObject.SetValue();
        }
        /// <summary>
        /// Возвращает значения в UI из источников данных
        /// </summary>
        public void KickBackValue()
        {
            // The reverse of SetValue: each item reloads its UI value from its source, in
            // collection order.
            foreach (ExObjectInfo exObject in this)
                exObject.KickBackValue();
        }
       
        #endregion
    }
}
