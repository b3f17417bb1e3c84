namespace LANBEREL.Pfr.Repository.Properties {
  /// <summary>
  ///   Класс ресурса со строгой типизацией для поиска локализованных строк и пр.
  /// </summary>
  // Этот класс создан автоматически классом System.Resources.Tools.StronglyTypedResourceBuilder.
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
  public class PFRResource {
    
    private static global::System.Resources.ResourceManager resourceMan;
    
    private static global::System.Globalization.CultureInfo resourceCulture;
    
    [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
    internal PFRResource() {
    }
    
    /// <summary>
    ///   Возвращает кэшированный экземпляр ResourceManager, использованный этим классом.
    /// </summary>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    public static global::System.Resources.ResourceManager ResourceManager {
      get {
        if (object.ReferenceEquals(resourceMan, null)) {
          global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("LANBEREL.Pfr.Repository.Properties.PFRResource", typeof(PFRResource).Assembly);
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
    public static global::System.Globalization.CultureInfo Culture {
      get {
        return resourceCulture;
      }
      set {
        resourceCulture = value;
      }
    }
    
    /// <summary>
    ///   Поиск локализованной строки, похожей на Investigate timestamp.
    /// </summary>
    public static string Context_SignCreate {
      get {
        return ResourceManager.GetString("Context_SignCreate", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Поиск локализованной строки, похожей на Расхождения между словарём описаний и списком имён файлов в пакете..
    /// </summary>
    public static string ErrBetweenFilesAndDescription {
      get {
        return ResourceManager.GetString("ErrBetweenFilesAndDescription", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Поиск локализованной строки, похожей на Ошибка при построении цепочки сертификатов подписанта {0}..
    /// </summary>
    public static string ErrCertChainFailed {
      get {
        return ResourceManager.GetString("ErrCertChainFailed", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Поиск локализованной строки, похожей на Ошибка при проверке подписи: не найден сертификат.
    /// </summary>
    public static string ErrCertificateNotFound {
      get {
        return ResourceManager.GetString("ErrCertificateNotFound", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Поиск локализованной строки, похожей на Ошибка создания файла описания.
    /// </summary>
    public static string ErrCreatingPackageDescription {
      get {
        return ResourceManager.GetString("ErrCreatingPackageDescription", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Поиск локализованной строки, похожей на Ошибка создания пакета ONPFR*.zip.
    /// </summary>
    public static string ErrCreatingPackageFile {
      get {
        return ResourceManager.GetString("ErrCreatingPackageFile", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Поиск локализованной строки, похожей на Ошибка расшифровки пакета в файл {0}..
    /// </summary>
    public static string ErrDecryptingPackageFile {
      get {
        return ResourceManager.GetString("ErrDecryptingPackageFile", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Поиск локализованной строки, похожей на Файл описания не содержит описания документа.
    /// </summary>
    public static string ErrDocumentDescNotFound {
      get {
        return ResourceManager.GetString("ErrDocumentDescNotFound", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Поиск локализованной строки, похожей на Ошибка шифрования файла пакета ONPFR *.zip.
    /// </summary>
    public static string ErrEncryptingPackageFile {
      get {
        return ResourceManager.GetString("ErrEncryptingPackageFile", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Поиск локализованной строки, похожей на Файл пакета не содержит данных..
    /// </summary>
    public static string ErrFileHasNoContent {
      get {
        return ResourceManager.GetString("ErrFileHasNoContent", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Поиск локализованной строки, похожей на Не могу загрузить пакет ONPFR*.ZIP из файла.
    /// </summary>
    public static string ErrLoadFromFile {
      get {
        return ResourceManager.GetString("ErrLoadFromFile", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Поиск локализованной строки, похожей на Не могу загрузить пакет ONPFR*.ZIP из потока.
    /// </summary>
    public static string ErrLoadFromStream {
      get {
        return ResourceManager.GetString("ErrLoadFromStream", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Поиск локализованной строки, похожей на В пакете не найдено описания файла..
    /// </summary>
    public static string ErrNoDescriptionFile {
      get {
        return ResourceManager.GetString("ErrNoDescriptionFile", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Поиск локализованной строки, похожей на В пакете не найдено описания подписи.
    /// </summary>
    public static string ErrNoDescriptionSignatureFile {
      get {
        return ResourceManager.GetString("ErrNoDescriptionSignatureFile", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Поиск локализованной строки, похожей на Не найден сертификат для шифрования пакета.
    /// </summary>
    public static string ErrNoEncryptCert {
      get {
        return ResourceManager.GetString("ErrNoEncryptCert", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Поиск локализованной строки, похожей на В пакете не найдено файла с данными..
    /// </summary>
    public static string ErrNoPackageFile {
      get {
        return ResourceManager.GetString("ErrNoPackageFile", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Поиск локализованной строки, похожей на В файле описания {0} нет описания файла пакета {1}..
    /// </summary>
    public static string ErrNoPackageFileInDescription {
      get {
        return ResourceManager.GetString("ErrNoPackageFileInDescription", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Поиск локализованной строки, похожей на В пакете не найден файл содержащий ID {0}..
    /// </summary>
    public static string ErrNoPackageFileWithID {
      get {
        return ResourceManager.GetString("ErrNoPackageFileWithID", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Поиск локализованной строки, похожей на Содержимое пакета не соответствует его формату..
    /// </summary>
    public static string ErrPackageFileContent {
      get {
        return ResourceManager.GetString("ErrPackageFileContent", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Поиск локализованной строки, похожей на Отсутствует файл пакета ONPFR*.ZIP.
    /// </summary>
    public static string ErrPackageFileNotFound {
      get {
        return ResourceManager.GetString("ErrPackageFileNotFound", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Поиск локализованной строки, похожей на Ошибка разбора GUID-а пакета.
    /// </summary>
    public static string ErrParsingGUID {
      get {
        return ResourceManager.GetString("ErrParsingGUID", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Поиск локализованной строки, похожей на Ошибка разбора описания пакета.
    /// </summary>
    public static string ErrParsingPackageDescription {
      get {
        return ResourceManager.GetString("ErrParsingPackageDescription", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Поиск локализованной строки, похожей на Неверный формат даты в заголовке документа.
    /// </summary>
    public static string ErrPFRDateFormat {
      get {
        return ResourceManager.GetString("ErrPFRDateFormat", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Поиск локализованной строки, похожей на Ошибка при проверке подписи: не найден сертификат..
    /// </summary>
    public static string ErrSignCertNotFound {
      get {
        return ResourceManager.GetString("ErrSignCertNotFound", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Поиск локализованной строки, похожей на Ошибка выполнения проверки файла описания: в подписи файла описания присутствует несколько подписчиков..
    /// </summary>
    public static string ErrSignerMismatchInSign {
      get {
        return ResourceManager.GetString("ErrSignerMismatchInSign", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Поиск локализованной строки, похожей на Неверный формат проверки файла описания. Мы не намерены проверять файлы, с подписями более одного подписчика..
    /// </summary>
    public static string ErrSignHasMoreThanOneSigners {
      get {
        return ResourceManager.GetString("ErrSignHasMoreThanOneSigners", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Поиск локализованной строки, похожей на Ошибка при подписании файла {0}: сертификат не найден.
    /// </summary>
    public static string ErrSigningPackageFile {
      get {
        return ResourceManager.GetString("ErrSigningPackageFile", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Поиск локализованной строки, похожей на Ошибка формата: неверное количество сертификатов в подписи..
    /// </summary>
    public static string ErrWrongNumberOfSignCertificates {
      get {
        return ResourceManager.GetString("ErrWrongNumberOfSignCertificates", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Поиск локализованной строки, похожей на Неверная контрольная сумма СНИЛС.
    /// </summary>
    public static string ErrWrongSnilsCheckSum {
      get {
        return ResourceManager.GetString("ErrWrongSnilsCheckSum", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Поиск локализованной строки, похожей на There are wrong symbols in snils. Only digits and dashes are allowed..
    /// </summary>
    public static string ErrWrongSnilsNumbers {
      get {
        return ResourceManager.GetString("ErrWrongSnilsNumbers", resourceCulture);
      }
    }
    
    /// <summary>
    ///   Поиск локализованной строки, похожей на Недопустимая метка сертификата подписи {0}.
    /// </summary>
    public static string SignCreate_CertNotQualified {
      get {
        return ResourceManager.GetString("SignCreate_CertNotQualified", resourceCulture);
      }
    }
  }
}
