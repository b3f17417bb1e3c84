using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace LANBEREL.Tax.LogicLayer.WorkWithDocuments
{
    /// <summary>
    /// Результат проверки документа перед сохранением
    /// </summary>
    public class DocumentCanSaveResult : IDocumentCanSaveResult
    {
        /// <summary>
        /// Список ошибок
        /// </summary>
        private List<string> _errors;

        /// <summary>
        /// Конструктор класса
        /// </summary>
        public DocumentCanSaveResult()
        {
            _errors = new List<string>();
        }
        
        #region IDocumentCanSaveResult Members

        /// <summary>
        /// Список ошибок
        /// </summary>
        public IEnumerable<string> ErrorDescriptions
        {
            // Exposes the live list, so errors added later show up through this property.
            get { return _errors; }
        }

        /// <summary>
        /// Признак положительного результата
        /// </summary>
        public bool IsSuccess
        {
            // Success means no errors at all; even one empty message makes the result a failure.
            get { return _errors.Count() == 0; }
        }

        #endregion

        #region Методы класса //-----------------------------------------------------

        /// <summary>
        /// Добавление описания ошибки
        /// </summary>
        /// <param name="errDesrciption">Описание ошибки</param>
        /// <returns>Доступ к самому себе</returns>
        public IDocumentCanSaveResult AddErrorDescription(string errDesrciption)
        {
            _errors.Add(errDesrciption);
            return this;
        }

        /// <summary>
        /// Возвращает итоговое сообщение для пользователя по результатам работы
        /// </summary>
        public string GetErrorsSummary()
        {
            StringBuilder res = new StringBuilder();
            foreach (string s in _errors)
            {
                res.AppendLine(s);
            }

            return res.ToString();
        }

        #endregion
    }
}
