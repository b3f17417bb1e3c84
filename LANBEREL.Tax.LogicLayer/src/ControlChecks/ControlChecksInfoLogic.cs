using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Microsoft.Practices.Unity;
using LANBEREL.CameralCheckModel.Entities;
using LANBEREL.Tax.FormInfrastructure.Forms;

namespace LANBEREL.Tax.LogicLayer.ControlChecks
{
    /// <summary>
    /// Сведения о проверках контрольных соотношений: форма с КНД и версией находится в схемах
    /// форм, а по её формату (файлу схемы) - проверки из карты. Службы берутся из контейнера при
    /// обращении, так как экземпляр создаётся при запуске модуля.
    /// </summary>
    public class ControlChecksInfoLogic : IControlChecksInfo
    {
        private readonly ControlChecksInfoXml _checksInfo;
        private readonly IUnityContainer _container;

        public ControlChecksInfoLogic(ControlChecksInfoXml checksInfo, IUnityContainer container)
        {
            _checksInfo = checksInfo;
            _container = container;
        }

        public bool HasCheckFor(string knd, string version)
        {
            return FindChecks(knd, version).Any();
        }

        /// <summary>
        /// Каждый вызов создаёт новые прокси проверок, в порядке файла карты.
        /// </summary>
        public IEnumerable<IDeclarationCheck> GetDeclarationChecks(string knd, string version)
        {
            var factory = _container.Resolve<ICheckProxyFactory>();
            return FindChecks(knd, version)
                .SelectMany(c => c.InCodeChecks)
                .Select(c => factory.GetInCodeCheck(c.CheckClassName, Enumerable.Empty<string>()))
                .ToList();
        }

        private IEnumerable<DeclarationCheckInfo> FindChecks(string knd, string version)
        {
            var format = GetFormat(knd, version);
            if (format == null)
                return Enumerable.Empty<DeclarationCheckInfo>();
            return _checksInfo.ControlChecks.Where(c => string.Equals(c.Format, format, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Имя формата формы; null, если КНД или версия не заданы или форма не найдена.
        /// </summary>
        private string GetFormat(string knd, string version)
        {
            decimal formVersion;
            if (string.IsNullOrEmpty(knd)
                || !decimal.TryParse(version, NumberStyles.Number, CultureInfo.InvariantCulture, out formVersion))
                return null;

            var form = _container.Resolve<IFormSchemasFacade>().GetFormInfo(knd, formVersion);
            if (form == null || string.IsNullOrEmpty(form.SchemaResource))
                return null;

            return Path.GetFileNameWithoutExtension(form.SchemaResource.Split('/', '\\').Last());
        }
    }
}
