/*
 * Pairs the serialized document produced by auto-creation with its status; disposing it closes the
 * stream it carries.
 */
using System;
using System.IO;

namespace LANBEREL.Tax.LogicLayer.WorkWithDocuments.AutoCreation
{
    /// <summary>
    /// Результат автомоделирования
    /// </summary>
    public struct AutoGenerationResult : IDisposable
    {
        private Stream _dataStream;
        private AutoGenerationStatus _status;

        public AutoGenerationResult(Stream dataStream, AutoGenerationStatus status)
        {
            _dataStream = dataStream;
            _status = status;
        }

        /// <summary>Поток с данными смоделированного документа</summary>
        public Stream DataStream { get { return _dataStream; } set { _dataStream = value; } }

        /// <summary>Статус моделирования</summary>
        public AutoGenerationStatus Status { get { return _status; } set { _status = value; } }

        #region Члены IDisposable

        /// <summary>
        /// Закрывает поток с данными документа
        /// </summary>
        public void Dispose()
        {
            // A halted result carries no stream, so this check lets Dispose run on it; because
            // this is a struct, every copy refers to the same stream and disposing any copy closes
            // it for all.
            if (_dataStream != null)
            {
                _dataStream.Close();
            }
        }

        #endregion
    }
}
