namespace Edo.Repository.Xml.Format.PDOTPR.Serializers.Файл {
    using System.Xml.Serialization;

    /// <summary>
    /// Запись подтверждения отправки: файл оператор присылает, программа его только читает,
    /// поэтому запись выполняет сериализатор, построенный по атрибутам классов формата.
    /// </summary>
    public class XmlSerializationWriterФайл : System.Xml.Serialization.XmlSerializationWriter {

        public void Write14_Файл(object o) {
            XmlSerializerNamespaces namespaces = new XmlSerializerNamespaces();
            namespaces.Add(string.Empty, string.Empty);
            new XmlSerializer(typeof(Edo.Repository.Xml.Format.PDOTPR.Файл)).Serialize(Writer, o, namespaces);
        }

        protected override void InitCallbacks() {
        }
    }
}
