using LANBEREL.Fsgs.Repository.Utility;
using LANBEREL.Utility.Crypto;

namespace LANBEREL.Fsgs.Repository.Packaging
{
    /// <summary>
    /// Абстрактный элемент пакета
    /// </summary>
    public abstract class PackageItem
    {
        /// <summary>
        /// Имя файла в архиве
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Содержимое файла
        /// </summary>
        public byte[] Content { get; set; }

        /// <summary>
        /// Сервис работы с крипто
        /// </summary>
        public ICryptoService CryptoService { get; private set; }

        /// <summary>
        /// A null crypto service is rejected at construction, so every item can assume
        /// CryptoService is set.
        /// </summary>
        protected PackageItem(ICryptoService cryptoService)
        {
            if (cryptoService == null)
                throw new System.ArgumentNullException("cryptoService");

            // Each item gets a unique generated file name and empty, non-null content.
            Name = NewFileName();
            Content = new byte[0];
            CryptoService = cryptoService;
        }


        /// <summary>
        /// Получает имя для нового файла.
        /// </summary>
        public static string NewFileName()
        {
            // The name comes from a template filled with a new UUID, so two items never share a
            // default name.
            return string.Format(Constants.PackageContentFileNameTemplate, Utils.GenerateNewUuid());
        }
    }
}
