/*
 * Base for transforms that work on a typed object instead of raw XML: Transform deserializes the
 * incoming stream into T, hands it to TransformObject unless the shared environment is already
 * halted, and serializes the result into a new stream. Because each step in a chain reads and
 * writes XML this way, a halt set by one step makes every later step pass its object through
 * unchanged.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Transforms;
using LANBEREL.FormInfrastructure.SearchParamEngine;
using LANBEREL.Tax.FormInfrastructure.XmlRepresentation.ON_OPDOCNO_1_912_01_05_03_01;
using LANBEREL.Tax.LogicLayer.WorkWithDocuments.AutoCreation;
using LANBEREL.Utility.Common;

namespace LANBEREL.Tax.LogicLayer.WorkWithDocuments.AutoCreation
{
    public abstract class ObjectiveDocumentTransform<T> : BaseDocumentTransform where T : class
    {   
        public ObjectiveDocumentTransform(IAutoCreationEnvironment env):
            base(env)
        {
        }
        #region Объектные преобразования

        /// <summary>
        /// Преобразование объекта, десериализованного из xml
        /// </summary>
        /// <param name="entityObject">Объект для преобразования</param>
        /// <returns>Преобразованный объект</returns>
        protected abstract T TransformObject(T entityObject);

        private T TransformBase(T entityObject)
        {
            if (!_environment.AutoCreationIsHalted)
            {
                return TransformObject(entityObject);
            }
            return entityObject;
        }
         
        #endregion
         
        #region Базовые преобразования

        /// <summary>
        /// Преобразование потока с данными
        /// </summary>
        /// <param name="entity">Содержимое xml документа</param>
        /// <returns>Преобразованное содержимое</returns>
        public override Stream Transform(Stream entity)
        {
            /// Формируется выходной поток
            var outputStream = new MemoryStream();

            // CloseOutput is false so the returned MemoryStream stays open for the caller; the
            // output is Windows-1251 encoded and indented with three spaces.
            var xmlWriter = XmlWriter.Create(
                outputStream,
                new XmlWriterSettings
                {
                    CloseOutput = false,
                    Encoding = Encodings.Windows1251,
                    Indent = true,
                    IndentChars = "   ",
                    NewLineHandling = NewLineHandling.Replace,
                    NewLineChars = Environment.NewLine
                });

            /// Входной поток для чтения
            var readerSettings = new XmlReaderSettings { CloseInput = false };
            // CloseInput is false so the reader does not close the caller's input stream.
            var xmlReader = XmlReader.Create(entity, readerSettings);
            
            // Создание объекта путем десериализации документа
            var serializer = new XmlSerializer(typeof(T));
            T objectToTransform = (T)serializer.Deserialize(xmlReader);

            // Применение преобразования
            objectToTransform = TransformBase(objectToTransform);

            XmlSerializerNamespaces ns = new XmlSerializerNamespaces();

            // Registering an empty prefix for the empty namespace stops XmlSerializer from adding
            // its default xsi and xsd namespace declarations to the root element.
            ns.Add(string.Empty, string.Empty);

            // Сериализация в выходной поток
            var serializer2 = new XmlSerializer(typeof(T));
            serializer2.Serialize(xmlWriter, objectToTransform, ns);
            // Rewound so the next transform or the builder reads the output from the start.
            outputStream.Position = 0;
            return outputStream;
        }
    
        #endregion
    }
}
