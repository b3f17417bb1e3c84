using System;
using System.Linq;
using System.Reflection;

namespace TORDALOR.Utility.Misc
{
    /// <summary>
    /// Сведения о продукте, прочитанные из атрибутов сборки: наименование, версия, версия выпуска
    /// (RTM), производитель, его телефон и авторские права.
    /// </summary>
    public class ProductInfo
    {
        /// <summary>
        /// Ключ атрибута <see cref="AssemblyMetadataAttribute"/> с телефоном производителя.
        /// </summary>
        public const string CompanyPhoneMetadataKey = "CompanyPhone";

        public ProductInfo(Assembly assembly)
        {
            var name = assembly.GetName();
            var product = assembly.GetCustomAttribute<AssemblyProductAttribute>();
            Name = product != null && !string.IsNullOrEmpty(product.Product) ? product.Product : name.Name;
            Version = name.Version;

            var company = assembly.GetCustomAttribute<AssemblyCompanyAttribute>();
            Company = company != null ? company.Company : null;

            var phone = assembly.GetCustomAttributes<AssemblyMetadataAttribute>()
                .FirstOrDefault(a => a.Key == CompanyPhoneMetadataKey);
            CompanyPhone = phone != null ? phone.Value : null;

            var copyright = assembly.GetCustomAttribute<AssemblyCopyrightAttribute>();
            Copyright = copyright != null ? copyright.Copyright : null;

            RTMVersion = ParseVersion(assembly.GetCustomAttribute<AssemblyInformationalVersionAttribute>());
        }

        /// <summary>
        /// Сведения о продукте по сборке, в которой объявлен тип <paramref name="type"/>.
        /// </summary>
        public ProductInfo(Type type)
            : this(type.Assembly)
        {
        }

        /// <summary>
        /// Наименование продукта (AssemblyProduct, без него - имя сборки).
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// Версия сборки.
        /// </summary>
        public Version Version { get; private set; }

        /// <summary>
        /// Версия выпуска продукта (AssemblyInformationalVersion); null, если атрибута нет или его
        /// значение не начинается с номера версии.
        /// </summary>
        public Version RTMVersion { get; private set; }

        /// <summary>
        /// Наименование и версия, например "Клиент 3.2.1.0".
        /// </summary>
        public string NameVersion
        {
            get { return string.Format("{0} {1}", Name, Version); }
        }

        /// <summary>
        /// Производитель (AssemblyCompany).
        /// </summary>
        public string Company { get; private set; }

        /// <summary>
        /// Телефон производителя (AssemblyMetadata с ключом <see cref="CompanyPhoneMetadataKey"/>).
        /// </summary>
        public string CompanyPhone { get; private set; }

        /// <summary>
        /// Авторские права (AssemblyCopyright).
        /// </summary>
        public string Copyright { get; private set; }

        /// <summary>
        /// Номер версии из начала значения: "3.2.1" и "3.2.1-beta+abc" дают 3.2.1.
        /// </summary>
        private static Version ParseVersion(AssemblyInformationalVersionAttribute attribute)
        {
            if (attribute == null || attribute.InformationalVersion == null)
                return null;
            string value = attribute.InformationalVersion.Trim();
            int end = value.IndexOfAny(new[] { '-', '+', ' ' });
            if (end >= 0)
                value = value.Substring(0, end);
            Version version;
            return Version.TryParse(value, out version) ? version : null;
        }
    }
}
