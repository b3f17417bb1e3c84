namespace LANBEREL.Tax.Transport.Repository.Properties {
    /// <summary>
    ///   Класс ресурса со строгой типизацией для поиска локализованных строк и т.д.
    /// </summary>
    // Этот класс создан автоматически классом StronglyTypedResourceBuilder
    // с помощью такого средства, как ResGen или Visual Studio.
    // Чтобы добавить или удалить член, измените файл .ResX и снова запустите ResGen
    // с параметром /str или перестройте свой проект VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   Возвращает кэшированный экземпляр ResourceManager, использованный этим классом.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("LANBEREL.Tax.Transport.Repository.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Перезаписывает свойство CurrentUICulture текущего потока для всех
        ///   обращений к ресурсу с помощью этого класса ресурса со строгой типизацией.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Чтение пакета.
        /// </summary>
        internal static string Context_ReadPackage {
            get {
                return ResourceManager.GetString("Context_ReadPackage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на поиск XML-описания в  {0}.
        /// </summary>
        internal static string Context_SearchDescription {
            get {
                return ResourceManager.GetString("Context_SearchDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Валидация подписей.
        /// </summary>
        internal static string Context_SignValidate {
            get {
                return ResourceManager.GetString("Context_SignValidate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на извлекаем все файлы {0} в папку {1}.
        /// </summary>
        internal static string Context_UnwrapPackageFiles {
            get {
                return ResourceManager.GetString("Context_UnwrapPackageFiles", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Проверка данных.
        /// </summary>
        internal static string Context_ValidatePackage {
            get {
                return ResourceManager.GetString("Context_ValidatePackage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Создание пакета {0}.
        /// </summary>
        internal static string Context_WritePackage {
            get {
                return ResourceManager.GetString("Context_WritePackage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Добавляем {0} в {1}.
        /// </summary>
        internal static string Context_ZipPackageFile {
            get {
                return ResourceManager.GetString("Context_ZipPackageFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на невозможно прочитать информацию о пакете из переданных данных.
        /// </summary>
        internal static string ErrCantReadPackageDescription {
            get {
                return ResourceManager.GetString("ErrCantReadPackageDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Количество файлов в описании не совпадает с количество файлов в контейнере, файл XML содержит {0} файла(ов), контейнер содержит {1} файла(ов).
        /// </summary>
        internal static string ErrDescriptionFilesCountMismatch {
            get {
                return ResourceManager.GetString("ErrDescriptionFilesCountMismatch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на файл не определён в пакете {0}.
        /// </summary>
        internal static string ErrFileNotFound {
            get {
                return ResourceManager.GetString("ErrFileNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Файл {0} в описании пакета {1} описан в XML-файле, но в каталоге распакованного пакета отсутствует.
        /// </summary>
        internal static string ErrFileNotFoundInPacket {
            get {
                return ResourceManager.GetString("ErrFileNotFoundInPacket", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Количество файлов в контейнере превышает максимальное значение ({0}&gt;{1}).
        /// </summary>
        internal static string ErrFilesCountInContainerExceeded {
            get {
                return ResourceManager.GetString("ErrFilesCountInContainerExceeded", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Размер одного файла в контейнере превышает максимальное значение ({0}&gt;{1}).
        /// </summary>
        internal static string ErrFileSizeInContainerExceeded {
            get {
                return ResourceManager.GetString("ErrFileSizeInContainerExceeded", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на основной документ в пакете не определён.
        /// </summary>
        internal static string ErrMainDocumentNotFound {
            get {
                return ResourceManager.GetString("ErrMainDocumentNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Размер файла на диске превышает максимальное значение ({0}&gt;{1})..
        /// </summary>
        internal static string ErrMaxContainerSizeExceeded {
            get {
                return ResourceManager.GetString("ErrMaxContainerSizeExceeded", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на владелец пакета (автор документа) не определён.
        /// </summary>
        internal static string ErrNoOwner {
            get {
                return ResourceManager.GetString("ErrNoOwner", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на файл описания пакета не определён.
        /// </summary>
        internal static string ErrPackageDescriptionNotFound {
            get {
                return ResourceManager.GetString("ErrPackageDescriptionNotFound", resourceCulture);
            }
        }
    }
}
