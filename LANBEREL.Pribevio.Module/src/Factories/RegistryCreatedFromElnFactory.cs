/*
 * Turns the XML content of a sick-leave sheet into a registry document. The content is
 * deserialized first, then the actual registry form is looked up. The form's version string picks
 * which of the two injected builders creates the document from the connection, the form info and
 * the parsed sheet.
 */
using System.IO;
using System.Xml.Serialization;
using LANBEREL.Pribevio.DAL.Entities;
using LANBEREL.Pribevio.DocumentObjectMode.ELN_2_00;
using LANBEREL.Pribevio.FormInfrastructure.Forms;
using LANBEREL.Pribevio.Repository.Enums;

namespace LANBEREL.Pribevio.Module.Factories
{
    /// <summary>
    /// Builds a temporary disability registry document from a sick-leave sheet: the sheet content
    /// is read as a ResponseRow and handed to the registry builder of the actual registry form version.
    /// </summary>
    public class RegistryCreatedFromElnFactory : IRegistryCreatedFromElnFactory
    {
        private readonly IPribevioFormInfoFacade _formInfoFacade;
        private readonly CreateRegistry_1_7_6 _createRegistry_1_7_6;
        private readonly CreateRegistry_1_7_7 _createRegistry_1_7_7;

        public RegistryCreatedFromElnFactory(IPribevioFormInfoFacade formInfoFacade, CreateRegistry_1_7_6 createRegistry_1_7_6, CreateRegistry_1_7_7 createRegistry_1_7_7)
        {
            _formInfoFacade = formInfoFacade;
            _createRegistry_1_7_6 = createRegistry_1_7_6;
            _createRegistry_1_7_7 = createRegistry_1_7_7;
        }

        public IDocument Create(byte[] content, IConnection connection, string version)
        {
            ResponseRow eln;
            using (var stream = new MemoryStream(content))
            {
                // Deserialization happens before the form lookup, so malformed content throws even
                // when no registry form is available.
                eln = (ResponseRow)new XmlSerializer(typeof(ResponseRow)).Deserialize(stream);
            }
            var formInfo = _formInfoFacade.GetActualForm(FormType.ReestrTemporaryDisability);
            if (formInfo == null)
            {
                return null;
            }
            // Only the exact string "1.7.6" selects the first builder; every other version goes to
            // the 1.7.7 builder.
            return formInfo.Version == "1.7.6"
                ? _createRegistry_1_7_6.CreateDoc(connection, formInfo, eln)
                : _createRegistry_1_7_7.CreateDoc(connection, formInfo, eln);
        }
    }
}
