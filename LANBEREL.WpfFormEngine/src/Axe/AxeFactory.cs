namespace LANBEREL.WpfFormEngine.Axe
{
    /// <summary>
    /// Фабрика обработчиков атрибутов по пространству имен тега. Обработчики пространств имен
    /// (IAxe) поставляются фабриками представлений других сборок; в этой программе их нет, поэтому
    /// каждый тег обрабатывается как обычный.
    /// </summary>
    public class AxeFactory : IAxeFactory
    {
        public IAxe GetAxe(string tag)
        {
            return null;
        }
    }
}
