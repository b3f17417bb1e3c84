using System;

namespace LANBEREL.Infrastructure.Interface.Events
{
    public class DocumentErrorEventArgs
    {
        public DocumentErrorEventArgs(Exception exception, string shortErrorInfo, Action closeAction)
	    {
            Exception = exception;
            ShortErrorInfo = shortErrorInfo;
            CloseAction = closeAction;
	    }

        /// <summary>
        /// Исключение
        /// </summary>
        public Exception Exception { get; private set; }

        /// <summary>
        /// Краткая информация об ошибки
        /// </summary>
        public string ShortErrorInfo { get; private set; }

        /// <summary>
        /// Действие закрытия документа
        /// </summary>
        public Action CloseAction { get; private set; }    
    }
}
