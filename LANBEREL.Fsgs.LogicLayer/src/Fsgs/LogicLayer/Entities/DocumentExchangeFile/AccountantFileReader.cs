/*
 * Forward-only helper over XmlReader for reading accountant report attributes. The constructor
 * positions the reader on the first "Файл" node, then callers alternate MoveTo and GetAttribute,
 * and every miss raises LogicLayerException.
 */
namespace LANBEREL.Fsgs.LogicLayer.Entities.DocumentExchangeFile
{
    using System;
    using System.IO;
    using System.Xml;
    using TORDALOR.FSGS.LogicLayer;
    using LANBEREL.Utility.Extensions;

    internal class AccountantFileReader : IDisposable
    {
        private const string FileNodeName = "Файл";

        private readonly XmlReader _reader;       

        public AccountantFileReader(Stream stream)
        {
            _reader = XmlReader.Create(stream, GetSettings());
            SetReaderPosition();
        }

        private void SetReaderPosition()
        {
            _reader.Read();
            MoveTo(FileNodeName);
        }

        /// <summary>
        /// Reads from the current node, treating an empty value like a missing one. MoveToElement
        /// before throwing lets the message name the element.
        /// </summary>
        public string GetAttribute(string attribName)
        {
            var attribValue = _reader.GetAttribute(attribName);
            if (attribValue.IsNullEmpty())
            {
                _reader.MoveToElement();
                throw new LogicLayerException(
                    "Для элемента \"{0}\" не найден атрибут с именем \"{1}\".", _reader.Name, attribName);
            }
            return attribValue;
        }

        /// <summary>
        /// Stays put if already on a node with this local name, otherwise reads onward. It never
        /// goes back, so a node before the current position is reported as not found.
        /// </summary>
        public void MoveTo(string nodeName)
        {
            while (_reader.LocalName != nodeName && !_reader.EOF)
            {
                _reader.Read();
            }
            if (_reader.EOF)
            {
                throw new LogicLayerException(
                      "В файле отчёта не найден узел с именем \"{0}\".", nodeName);
            }
        }

        /// <summary>
        /// With CloseInput false, disposing the reader leaves the given stream open for its owner.
        /// </summary>
        private XmlReaderSettings GetSettings()
        {
            return new XmlReaderSettings { CloseInput = false };
        }

        public void Dispose()
        {
            _reader.Dispose();
        }
    }
}
