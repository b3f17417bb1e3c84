using System.Globalization;
using System.Resources;

namespace LANBEREL.Repository
{
    /// <summary>
    /// Texts of this assembly (messages of the validators and factories, names of the enum members).
    /// </summary>
    internal class Resources
    {
        private static ResourceManager resourceMan;
        private static CultureInfo resourceCulture;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("LANBEREL.Repository.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static string InvalidInn
        {
            get { return ResourceManager.GetString("InvalidInn", resourceCulture); }
        }

        internal static string InvalidOgrn
        {
            get { return ResourceManager.GetString("InvalidOgrn", resourceCulture); }
        }

        internal static string InvalidOKPO
        {
            get { return ResourceManager.GetString("InvalidOKPO", resourceCulture); }
        }

        internal static string RequiredField
        {
            get { return ResourceManager.GetString("RequiredField", resourceCulture); }
        }

        internal static string InvalidInnFieldLength
        {
            get { return ResourceManager.GetString("InvalidInnFieldLength", resourceCulture); }
        }

        internal static string InvalidCheckSummInn
        {
            get { return ResourceManager.GetString("InvalidCheckSummInn", resourceCulture); }
        }

        internal static string SnilsCheckSumError
        {
            get { return ResourceManager.GetString("SnilsCheckSumError", resourceCulture); }
        }

        internal static string WrongEmail
        {
            get { return ResourceManager.GetString("WrongEmail", resourceCulture); }
        }

        internal static string ModuleType_Tax
        {
            get { return ResourceManager.GetString("ModuleType_Tax", resourceCulture); }
        }

        internal static string ModuleType_Pfr
        {
            get { return ResourceManager.GetString("ModuleType_Pfr", resourceCulture); }
        }

        internal static string ModuleType_Pribevio
        {
            get { return ResourceManager.GetString("ModuleType_Pribevio", resourceCulture); }
        }

        internal static string ModuleType_Fsgs
        {
            get { return ResourceManager.GetString("ModuleType_Fsgs", resourceCulture); }
        }

        internal static string ModuleType_Edo
        {
            get { return ResourceManager.GetString("ModuleType_Edo", resourceCulture); }
        }

        internal static string ModuleType_Analisys
        {
            get { return ResourceManager.GetString("ModuleType_Analisys", resourceCulture); }
        }

        internal static string ModuleType_ContractorsCheck
        {
            get { return ResourceManager.GetString("ModuleType_ContractorsCheck", resourceCulture); }
        }

        internal static string ModuleType_OrgStructure
        {
            get { return ResourceManager.GetString("ModuleType_OrgStructure", resourceCulture); }
        }

        internal static string ModuleType_Fsrar
        {
            get { return ResourceManager.GetString("ModuleType_Fsrar", resourceCulture); }
        }

        internal static string ModuleType_CalviNia
        {
            get { return ResourceManager.GetString("ModuleType_CalviNia", resourceCulture); }
        }

        internal static string ModuleType_Talrefen
        {
            get { return ResourceManager.GetString("ModuleType_Talrefen", resourceCulture); }
        }

        internal static string CERepEntityType_Unknown
        {
            get { return ResourceManager.GetString("CERepEntityType_Unknown", resourceCulture); }
        }

        internal static string CERepEntityType_ZENDATRA
        {
            get { return ResourceManager.GetString("CERepEntityType_ZENDATRA", resourceCulture); }
        }

        internal static string CERepEntityType_PFR
        {
            get { return ResourceManager.GetString("CERepEntityType_PFR", resourceCulture); }
        }

        internal static string CERepEntityType_PRIBEVIO
        {
            get { return ResourceManager.GetString("CERepEntityType_PRIBEVIO", resourceCulture); }
        }

        internal static string CERepEntityType_FSGS
        {
            get { return ResourceManager.GetString("CERepEntityType_FSGS", resourceCulture); }
        }

        internal static string CERepEntityType_IRUC
        {
            get { return ResourceManager.GetString("CERepEntityType_IRUC", resourceCulture); }
        }

        internal static string CERepEntityType_EDO
        {
            get { return ResourceManager.GetString("CERepEntityType_EDO", resourceCulture); }
        }

        internal static string CERepEntityType_IRUD
        {
            get { return ResourceManager.GetString("CERepEntityType_IRUD", resourceCulture); }
        }

        internal static string CERepEntityType_Distribution
        {
            get { return ResourceManager.GetString("CERepEntityType_Distribution", resourceCulture); }
        }

        internal static string CERepEntityType_IONRegistration
        {
            get { return ResourceManager.GetString("CERepEntityType_IONRegistration", resourceCulture); }
        }
    }
}
