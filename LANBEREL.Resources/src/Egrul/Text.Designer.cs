namespace LANBEREL.Resources.Egrul {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    // Этот класс создан автоматически классом StronglyTypedResourceBuilder
    // с помощью такого средства, как ResGen или Visual Studio.
    // Чтобы добавить или удалить член, измените файл .ResX, а затем перезапустите ResGen
    // с параметром /str или заново постройте свой проект VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Text {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Text() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("LANBEREL.Resources.Egrul.Text", typeof(Text).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ошибка инициализации модуля, клиентский сертификат не найден. Регламентные задания выполняться не будут..
        /// </summary>
        public static string ClientCertIsNull {
            get {
                return ResourceManager.GetString("ClientCertIsNull", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Регистрируем регламентные задания.
        /// </summary>
        public static string ModuleInitStart {
            get {
                return ResourceManager.GetString("ModuleInitStart", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to За указанный период данных нет.
        /// </summary>
        public static string NoneDataForPeriod {
            get {
                return ResourceManager.GetString("NoneDataForPeriod", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Нельзя выполнить поиск с пустыми входными параметрами.
        /// </summary>
        public static string SearchEmptyParamsError {
            get {
                return ResourceManager.GetString("SearchEmptyParamsError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Данный номер регистрационной записи в ГРН/ГРНИП не соответствует определенной структуре. Проверьте требования и введите его в соответствующем формате..
        /// </summary>
        public static string SearchFormatError {
            get {
                return ResourceManager.GetString("SearchFormatError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Поиск по указанным Вами данным не дал результатов. Проверьте правильность внесённых данных и повторите поиск..
        /// </summary>
        public static string SearchResultIsEmpty {
            get {
                return ResourceManager.GetString("SearchResultIsEmpty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Результаты по запросу:.
        /// </summary>
        public static string SearchResults {
            get {
                return ResourceManager.GetString("SearchResults", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Вы не ввели всех данных, необходимых для поиска. Для поиска введите корректно наименование организации / ИНН ЮЛ / ОГРН ЮЛ / Ф.И.О. лица / ИНН ФЛ.
        /// </summary>
        public static string SearchResultsEmptyFields {
            get {
                return ResourceManager.GetString("SearchResultsEmptyFields", resourceCulture);
            }
        }
    }
}
