using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using LANBEREL.PRIBEVIO.FormInfrastructure.Forms;
using LANBEREL.Pribevio.Repository.Enums;

namespace LANBEREL.Pribevio.FormInfrastructure.Forms
{
    /// <summary>
    /// Finds the form of a fund document by the name of its root element: the name is read as a
    /// form type, and the actual form of that type is returned. A 4-PRIBEVIO report (root F4REPORT)
    /// gets the form of the version its F4FORM processing instruction names. Unknown roots give no
    /// form.
    /// </summary>
    public class DocumentFormDetector : IDocumentFormDetector
    {
        private const string Pribevio4Root = "F4REPORT";

        private readonly IPribevioFormInfoFacade _formInfoFacade;

        public DocumentFormDetector(IPribevioFormInfoFacade formInfoFacade)
        {
            _formInfoFacade = formInfoFacade;
        }

        public IPribevioFormInfo DetectForm(Stream document)
        {
            var xml = Load(document);
            if (xml == null)
            {
                return null;
            }
            if (xml.Root.Name.LocalName == Pribevio4Root)
            {
                var version = Pribevio4Helper.GetPribevio4Version(xml);
                return version != null ? _formInfoFacade.GetFormByTypeAndVersion(FormType.Pribevio4, version) : null;
            }
            var formName = GetFormName(xml);
            FormType formType;
            return formName != null && Enum.TryParse(formName, true, out formType)
                ? _formInfoFacade.GetActualForm(formType)
                : null;
        }

        public XElement GetFormRootElement(XElement document)
        {
            return document;
        }

        public string GetFormName(Stream document)
        {
            var xml = Load(document);
            return xml != null ? GetFormName(xml) : null;
        }

        private string GetFormName(XDocument xml)
        {
            var root = GetFormRootElement(xml.Root);
            // A 4-PRIBEVIO report's root names no form type; DetectForm reads it as Pribevio4.
            if (root.Name.LocalName == Pribevio4Root)
            {
                return FormType.Pribevio4.ToString();
            }
            FormType formType;
            return Enum.TryParse(root.Name.LocalName, true, out formType) ? root.Name.LocalName : null;
        }

        /// <summary>
        /// The document read from the stream's start, or null when it is no XML; the stream is left
        /// at its start.
        /// </summary>
        private static XDocument Load(Stream document)
        {
            if (document == null)
            {
                return null;
            }
            if (document.CanSeek)
            {
                document.Position = 0;
            }
            try
            {
                return XDocument.Load(document);
            }
            catch (System.Xml.XmlException)
            {
                return null;
            }
            finally
            {
                if (document.CanSeek)
                {
                    document.Position = 0;
                }
            }
        }

        public IFormPath GetFormPath(string formName)
        {
            return formName == null ? null : new FormPath { Path = formName, FormName = formName };
        }
    }
}
