using System;

namespace LANBEREL.Pfr.Repository
{
    /// <summary>
    /// Ошибка формата или содержимого пакета обмена с ПФР
    /// </summary>
    public class PFRException : Exception
    {
        public PFRException(string message) : base(message)
        {
        }

        public PFRException(string message, Exception inner) : base(message, inner)
        {
        }
    }
}
