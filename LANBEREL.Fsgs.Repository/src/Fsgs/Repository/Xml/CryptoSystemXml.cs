/*
 * Holds the crypto system name for the типСКЗИ attribute, preset by the constructor from a local
 * machine registry lookup.
 */
using System.Xml.Serialization;
using Microsoft.Win32;
using LANBEREL.Fsgs.Repository.Utility;

namespace LANBEREL.Fsgs.Repository.Xml
{
    public class CryptoSystemXml
    {
        [XmlAttribute("типСКЗИ")]
        public string Name { get; set; }

        public CryptoSystemXml()
        {
            // An absent key gives DomenKCryptoSystem; XmlSerializer also runs this constructor
            // before applying an attribute it reads.
            if(Registry.LocalMachine.OpenSubKey(Constants.CryptoProRegistryKeyPath) == null)
            {
                Name = Constants.DomenKCryptoSystem;
            }
            else
            {
                Name = Constants.CryptoProCryptoSystem;
            }
        }
    }
}
