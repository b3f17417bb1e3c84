/*
 * Collects each repeated control XML element into Control; with none present, Control stays null.
 */
using System.Xml.Serialization;

namespace LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Entities.MetaForm
{
    public class MetaFormControlsXML
    {
        //массив с данными тэга контроля
        [XmlElement("control")]
        public MetaFormControlXML[] Control { get; set; }
    }
}
