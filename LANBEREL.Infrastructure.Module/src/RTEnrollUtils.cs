/*
 * Exposes functions of the native RT.EnrollUtils.dll as static methods that work with strings.
 * Each public wrapper converts its string arguments to BSTRs with Marshal.StringToBSTR and calls
 * the matching private extern with 0 as the first argument. It then passes the returned code to
 * ThrowIfError and reads any BSTR output with Marshal.PtrToStringBSTR. The class has no fields and
 * keeps no state between calls. Overloads without a ref argument pass a local object instead and
 * discard whatever the native side writes into it.
 */
namespace LANBEREL.Infrastructure.Module
{
    internal class RTEnrollUtils
    {
        /// <summary>
        /// Every extern returns an int that the wrappers treat as an HRESULT; outputs come back
        /// through ref parameters, and the IntPtr ones carry a BSTR that the wrapper turns into a
        /// managed string.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("RT.EnrollUtils.dll", EntryPoint = "GenerateGuid")]
        private static extern int GenerateGuid_(int a, ref System.IntPtr result);

        [System.Runtime.InteropServices.DllImport("RT.EnrollUtils.dll", EntryPoint = "GetKeyUsage")]
        private static extern int GetKeyUsage_(int a, ref System.IntPtr result);

        /// <summary>
        /// Unlike most externs, the result here is a plain int written through ref, so no string
        /// conversion follows.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("RT.EnrollUtils.dll", EntryPoint = "ProbeCSPByRegistry")]
        private static extern int ProbeCSPByRegistry_(int a, ref int result);

        /// <summary>
        /// Возвращает коллекцию объектных идентификаторов
        /// </summary>
        /// <param name="Policy">политика Применения сертификата 1 - Расширенного использования ключа, 2- Применения ключа</param>
        [System.Runtime.InteropServices.DllImport("RT.EnrollUtils.dll", EntryPoint = "GetCertificatePolicies")]
        private static extern int GetCertificatePolicies_(int a, int Policy, ref System.IntPtr Result);

        [System.Runtime.InteropServices.DllImport("RT.EnrollUtils.dll", EntryPoint = "GetSubjectSignTool")]
        private static extern int GetSubjectSignTool_(int a, int Csp, ref System.IntPtr Result);

        /// <summary>
        /// Преобразует текстовое представление объектного идентификатора в расширенное использование ключа.
        /// </summary>
        /// <param name="oids">Текстовое представление объектного идентификатора для расширенного использования ключа в виде OID1.OID2.OID3</param>
        [System.Runtime.InteropServices.DllImport("RT.EnrollUtils.dll", EntryPoint = "GetEKU")]
        private static extern int GetEKU_(int a, System.IntPtr oids, ref System.IntPtr Result); 

        /// <summary>
        /// Устанавливает и возвращает период использования личного ключа.
        /// </summary>
        /// <param name="Begin">Дата начала</param>
        /// <param name="End">Дата окончания</param>
        [System.Runtime.InteropServices.DllImport("RT.EnrollUtils.dll", EntryPoint = "GetPrivateKeyUsagePeriod")]
        private static extern int GetPrivateKeyUsagePeriod_(int a, double Begin, double End, ref System.IntPtr Result);

        /// <summary>
        /// Устанавливает и возвращает срок действия личного ключа.Единицы измерения периода определяются функцией GetPrivateKeyValidityPeriodUnits.
        /// </summary>
        /// <param name="Count">Срок действия личного ключа, указывается в единицах, которые устанавливаются функцией GetPrivateKeyValidityPeriodUnits.</param>
        [System.Runtime.InteropServices.DllImport("RT.EnrollUtils.dll", EntryPoint = "GetPrivateKeyValidityPeriod")]
        private static extern int GetPrivateKeyValidityPeriod_(int a, uint Count, ref System.IntPtr Result);

        /// <summary>
        /// Устанавливает и возвращает единицы измерения периода использования личного ключа
        /// </summary>
        /// <param name="Units">Единицы измерения периода использования личного ключа. Может иметь следующие значения:
        /// Значение	Описание
        /// years	Год
        /// months	Месяц
        /// weeks	Неделя
        /// days	День
        /// hours	Час
        /// minutes	Минута</param>
        [System.Runtime.InteropServices.DllImport("RT.EnrollUtils.dll", EntryPoint = "GetPrivateKeyValidityPeriodUnits")]
        private static extern int GetPrivateKeyValidityPeriodUnits_(int a, System.IntPtr Units, ref System.IntPtr Result);                

        /// <summary>
        /// Установка сертификата в контейнер
        /// </summary>
        /// <param name="Certificate64">Подписанный запрос на сертификат</param>
        /// <param name="Pin">ПИН - код к контейнеру</param>
        /// <param name="ContainerName">УНИКАЛЬНОЕ!!! имя контейнера ключа</param>
        [System.Runtime.InteropServices.DllImport("RT.EnrollUtils.dll", EntryPoint = "InstallCertificateInContainer")]
        private static extern int InstallCertificateInContainer_(int a, System.IntPtr Certificate64, System.IntPtr Pin, ref object ContainerName);

        /// <summary>
        /// Установка сертификата в контейнер
        /// </summary>
        /// <param name="Certificate64">Подписанный запрос на сертификат</param>
        /// <param name="Pin">ПИН - код к контейнеру</param>
        /// <param name="Csp">Тип криптографического контейнера</param>
        /// <param name="ContainerName">УНИКАЛЬНОЕ!!! имя контейнера ключа</param>
        [System.Runtime.InteropServices.DllImport("RT.EnrollUtils.dll", EntryPoint = "InstallCertificateInContainerEx")]
        private static extern int InstallCertificateInContainerEx_(int a, System.IntPtr Certificate64, System.IntPtr Pin, int Csp, ref object ContainerName);

        /// <summary>
        /// ContainerName is an object passed by ref, which the default marshaler sends as a
        /// VARIANT, so the native side can read a name and write one back to the caller; Request
        /// receives the finished request as a BSTR.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("RT.EnrollUtils.dll", EntryPoint = "CreateCertificateRequest")]
        private static extern int CreateCertificateRequest_(int a
            , System.IntPtr Subject
            , System.IntPtr AttributesJson
            , int UseExistingKeySet
            , System.IntPtr UserPin
            , ref object ContainerName
            , int ProviderFlags
            , int KeySpec
            , int GenKeyFlags
            , ref System.IntPtr Request
            );

        /// <summary>
        /// Same shape as CreateCertificateRequest_ with two more ints, Algorithm and CSP, which
        /// CreateCertificateRequestEx forwards unchanged.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("RT.EnrollUtils.dll", EntryPoint = "CreateCertificateRequestEx")]
        private static extern int CreateCertificateRequestEx_(int a
            , System.IntPtr Subject
            , System.IntPtr AttributesJson
            , int UseExistingKeySet
            , System.IntPtr UserPin
            , ref object ContainerName
            , int ProviderFlags
            , int KeySpec
            , int GenKeyFlags
            , int Algorithm
            , int CSP
            , ref System.IntPtr Request
            );

        /// <summary>
        /// pError is a second output, separate from the returned code; the wrapper returns it only
        /// after ThrowIfError has accepted that code.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("RT.EnrollUtils.dll", EntryPoint = "SHFormatDrive1")]
        private static extern int SHFormatDrive1_(int a, uint Drive, int QuickFormat, int BootDisk, ref int pError);

        /// <summary>
        /// Reader, Serial and Container go in as BSTRs, and the combined result comes back as one
        /// BSTR in pResult.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("RT.EnrollUtils.dll", EntryPoint = "FormatContainerName")]
        private static extern int FormatContainerName_(int a, int KeyContainerDevice, System.IntPtr Reader, System.IntPtr Serial, System.IntPtr Container, ref System.IntPtr pResult);

        /// <summary>
        /// Same as FormatContainerName_ with an added Csp int.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("RT.EnrollUtils.dll", EntryPoint = "FormatContainerNameEx")]
        private static extern int FormatContainerNameEx_(int a, int KeyContainerDevice, System.IntPtr Reader, System.IntPtr Serial, System.IntPtr Container, int Csp, ref System.IntPtr pResult);

        /// <summary>
        /// Has no output parameter, so the returned code is the only sign of success or failure.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("RT.EnrollUtils.dll", EntryPoint = "OpenKey")]
        private static extern int OpenKey_(int a, System.IntPtr Container,System.IntPtr Pin);

        /// <summary>
        /// Model and Slot are both outputs: Model as a VARIANT by ref, Slot as an int.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("RT.EnrollUtils.dll", EntryPoint = "scPKCS11_FindEmptyToken")]
        private static extern int scPKCS11_FindEmptyToken_(int a, ref object Model, ref int Slot);

        [System.Runtime.InteropServices.DllImport("RT.EnrollUtils.dll", EntryPoint = "scPKCS11_FindTokenBySerial")]
        private static extern int scPKCS11_FindTokenBySerial_(int a, System.IntPtr SerialNumber, ref object Model, ref int Slot);

        /// <summary>
        /// Label is a VARIANT by ref, so the native side may read it and write it back.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("RT.EnrollUtils.dll", EntryPoint = "scPKCS11_Format")]
        private static extern int scPKCS11_Format_(int a, int Slot, System.IntPtr AdminPin, System.IntPtr UserPin, ref object Label);

        /// <summary>
        /// Value receives a VARIANT, which the wrapper hands on as object without conversion.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("RT.EnrollUtils.dll", EntryPoint = "scPKCS11_GetInfo")]
        private static extern int scPKCS11_GetInfo_(int a, int Slot, System.IntPtr Parameter, ref object Value);

        [System.Runtime.InteropServices.DllImport("RT.EnrollUtils.dll", EntryPoint = "GetVolumeSN")]
        private static extern int GetVolumeSN_(int a, int Drive, ref System.IntPtr pSerialNumber);

        [System.Runtime.InteropServices.DllImport("RT.EnrollUtils.dll", EntryPoint = "GetContainerFromRequest")]
        private static extern int GetContainerFromRequest_(int a, System.IntPtr Certificate64, ref System.IntPtr FullContainerName);

        [System.Runtime.InteropServices.DllImport("RT.EnrollUtils.dll", EntryPoint = "GetCSPName")]
        private static extern int GetCSPName_(int a, int csp, ref System.IntPtr result);        


        /// <summary>
        /// Turns a nonzero code into an exception with Marshal.ThrowExceptionForHR. That method
        /// throws only for failure codes (negative values), so a positive code such as 1 returns
        /// normally and the calling wrapper goes on to read its output.
        /// </summary>
        private static void ThrowIfError(int hr)
        {
            if (hr != 0)
                System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(hr);
        }
        #region Generate Guid
        /// <summary>
        /// Генерирует уникальный идентификатор компьютера. Значение не должно меняться при переключении сети или иными изменениями. 
        /// При переустановке операционной системы уникальный идентификатор компьютера может измениться.
        /// </summary>
        public static string GenerateGuid()
        {
            // A new IntPtr is zero; the native call overwrites it with the pointer to the BSTR
            // result.
            System.IntPtr test = new System.IntPtr();
            RTEnrollUtils.ThrowIfError((RTEnrollUtils.GenerateGuid_(0, ref test)));
            return (System.Runtime.InteropServices.Marshal.PtrToStringBSTR(test));
        } 
        #endregion

        #region GetKeyUsage
        /// <summary>
        /// Returns the string written by the native GetKeyUsage, after ThrowIfError has accepted
        /// the returned code.
        /// </summary>
        public static string GetKeyUsage()
        {
            System.IntPtr test = System.IntPtr.Zero;
            RTEnrollUtils.ThrowIfError((RTEnrollUtils.GetKeyUsage_(0, ref test)));
            return (System.Runtime.InteropServices.Marshal.PtrToStringBSTR(test));
        } 
        #endregion

        #region ProbeCSPByRegistry
        /// <summary>
        /// test starts at 0, so a call that succeeds without writing the output returns 0.
        /// </summary>
        public static int ProbeCSPByRegistry()
        {
            int test = 0;
            RTEnrollUtils.ThrowIfError((RTEnrollUtils.ProbeCSPByRegistry_(0, ref test)));
            return (test);
        }
        #endregion

        #region GetCertificatePolicies
        /// <summary>
        /// Возвращает коллекцию объектных идентификаторов
        /// </summary>
        /// <param name="Policy">политика Применения сертификата 1 - Расширенного использования ключа, 2- Применения ключа</param>
        public static string GetCertificatePolicies(int Policy)
        {
            // Policy is forwarded unchanged; nothing here limits it to the 1 or 2 the summary
            // lists, so any other value reaches the native function as it is.
            System.IntPtr Result = new System.IntPtr();
            RTEnrollUtils.ThrowIfError((RTEnrollUtils.GetCertificatePolicies_(0, Policy, ref Result)));
            return (System.Runtime.InteropServices.Marshal.PtrToStringBSTR(Result));
        } 
        #endregion

        #region GetSubjectSignTool
        /// <summary>
        /// Csp is forwarded unchanged; the same int appears in the Ex methods and in GetCSPName.
        /// </summary>
        public static string GetSubjectSignTool(int Csp)
        {
            System.IntPtr Result = new System.IntPtr();
            RTEnrollUtils.ThrowIfError((RTEnrollUtils.GetSubjectSignTool_(0, Csp, ref Result)));
            return (System.Runtime.InteropServices.Marshal.PtrToStringBSTR(Result));
        } 
        #endregion

        #region GetEKU
        /// <summary>
        /// Преобразует текстовое представление объектного идентификатора в расширенное использование ключа.
        /// </summary>
        /// <param name="oids">Текстовое представление объектного идентификатора для расширенного использования ключа в виде OID1.OID2.OID3</param>
        public static string GetEKU(string oids)
        {
            // The dotted OID text is copied into a BSTR before the call, and the converted result
            // is returned as a managed string.
            System.IntPtr oids_tmp = System.Runtime.InteropServices.Marshal.StringToBSTR(oids);
            System.IntPtr Result = new System.IntPtr();
            RTEnrollUtils.ThrowIfError((RTEnrollUtils.GetEKU_(0, oids_tmp, ref Result)));
            return (System.Runtime.InteropServices.Marshal.PtrToStringBSTR(Result));
        } 
        #endregion

        #region GetPrivateKeyUsagePeriod
        /// <summary>
        /// Устанавливает и возвращает период использования личного ключа.
        /// </summary>
        /// <param name="Begin">Дата начала</param>
        /// <param name="End">Дата окончания</param>
        public static string GetPrivateKeyUsagePeriod(System.DateTime Begin, System.DateTime End)
        {
            System.IntPtr Result = new System.IntPtr();
            // ToOADate turns each DateTime into a day count since the OLE Automation epoch with
            // the time of day as a fraction, so noon adds 0.5; no check here requires Begin to
            // come before End.
            RTEnrollUtils.ThrowIfError((RTEnrollUtils.GetPrivateKeyUsagePeriod_(0, Begin.ToOADate(), End.ToOADate(), ref Result)));
            return (System.Runtime.InteropServices.Marshal.PtrToStringBSTR(Result));
        } 
        #endregion

        #region GetPrivateKeyValidityPeriod
        /// <summary>
        /// Устанавливает и возвращает срок действия личного ключа.Единицы измерения периода определяются функцией GetPrivateKeyValidityPeriodUnits.
        /// </summary>
        /// <param name="Count">Срок действия личного ключа, указывается в единицах, которые устанавливаются функцией GetPrivateKeyValidityPeriodUnits.</param>
        public static string GetPrivateKeyValidityPeriod(uint Count)
        {
            // Count is a uint, so a negative period can't be expressed at this call site.
            System.IntPtr Result = new System.IntPtr();
            RTEnrollUtils.ThrowIfError((RTEnrollUtils.GetPrivateKeyValidityPeriod_(0, Count, ref Result)));
            return (System.Runtime.InteropServices.Marshal.PtrToStringBSTR(Result));
        } 
        #endregion

        #region GetPrivateKeyValidityPeriodUnits
        /// <summary>
        /// Устанавливает и возвращает единицы измерения периода использования личного ключа
        /// </summary>
        /// <param name="Units">Единицы измерения периода использования личного ключа. Может иметь следующие значения:
        /// Значение	Описание
        /// years	Год
        /// months	Месяц
        /// weeks	Неделя
        /// days	День
        /// hours	Час
        /// minutes	Минута</param>
        public static string GetPrivateKeyValidityPeriodUnits(string Units)
        {
            // Units is passed as free text, for example "months"; nothing here checks it against
            // the listed values before the native call.
            System.IntPtr Units_tmp = System.Runtime.InteropServices.Marshal.StringToBSTR(Units);
            System.IntPtr Result = new System.IntPtr();
            RTEnrollUtils.ThrowIfError((RTEnrollUtils.GetPrivateKeyValidityPeriodUnits_(0, Units_tmp, ref Result)));
            return (System.Runtime.InteropServices.Marshal.PtrToStringBSTR(Result));
        } 
        #endregion

        #region InstallCertificateInContainer
        /// <summary>
        /// Установка сертификата в контейнер
        /// </summary>
        /// <param name="Certificate64">Подписанный запрос на сертификат</param>
        /// <param name="Pin">ПИН - код к контейнеру</param>
        /// <param name="ContainerName">УНИКАЛЬНОЕ!!! имя контейнера ключа</param>
        public static void InstallCertificateInContainer(string Certificate64, string Pin, ref object ContainerName)
        {
            // Both strings become BSTRs, and ContainerName is passed straight through by ref, so a
            // value the native side writes to it is visible in the caller's variable afterwards.
            System.IntPtr Certificate64_tmp = System.Runtime.InteropServices.Marshal.StringToBSTR(Certificate64);
            System.IntPtr Pin_tmp = System.Runtime.InteropServices.Marshal.StringToBSTR(Pin);
            RTEnrollUtils.ThrowIfError((RTEnrollUtils.InstallCertificateInContainer_(0, Certificate64_tmp, Pin_tmp, ref ContainerName)));
        }
        /// <summary>
        /// Passes a null container name and drops any name the native side writes back.
        /// </summary>
        public static void InstallCertificateInContainer(string Certificate64, string Pin)
        {
            object ContainerName = null;
            RTEnrollUtils.InstallCertificateInContainer(Certificate64, Pin, ref ContainerName);
        }
        /// <summary>
        /// Copies the string into a local object so it can go by ref; a name written back by the
        /// native call stays in that local and is lost.
        /// </summary>
        public static void InstallCertificateInContainer(string Certificate64, string Pin, string ContainerName)
        {
            object _ContainerName = ContainerName;
            RTEnrollUtils.InstallCertificateInContainer(Certificate64, Pin, ref _ContainerName);
        }
        #endregion

        #region InstallCertificateInContainerEx
        /// <summary>
        /// Установка сертификата в контейнер
        /// </summary>
        /// <param name="Certificate64">Подписанный запрос на сертификат</param>
        /// <param name="Pin">ПИН - код к контейнеру</param>
        /// <param name="Csp">Тип криптографического контейнера</param>
        /// <param name="ContainerName">УНИКАЛЬНОЕ!!! имя контейнера ключа</param>
        public static void InstallCertificateInContainerEx(string Certificate64, string Pin,int Csp, ref object ContainerName)
        {
            // Same flow as InstallCertificateInContainer with Csp forwarded unchanged to the Ex
            // entry point.
            System.IntPtr Certificate64_tmp = System.Runtime.InteropServices.Marshal.StringToBSTR(Certificate64);
            System.IntPtr Pin_tmp = System.Runtime.InteropServices.Marshal.StringToBSTR(Pin);
            RTEnrollUtils.ThrowIfError((RTEnrollUtils.InstallCertificateInContainerEx_(0, Certificate64_tmp, Pin_tmp, Csp, ref ContainerName)));
        }
        /// <summary>
        /// Passes a null container name and discards any value written back.
        /// </summary>
        public static void InstallCertificateInContainerEx(string Certificate64, string Pin, int Csp)
        {
            object ContainerName = null;
            RTEnrollUtils.InstallCertificateInContainerEx(Certificate64, Pin, Csp, ref ContainerName);
        }
        /// <summary>
        /// The caller's string goes in through a local object, so any name written back is not
        /// returned.
        /// </summary>
        public static void InstallCertificateInContainerEx(string Certificate64, string Pin, int Csp, string ContainerName)
        {
            object _ContainerName = ContainerName;
            RTEnrollUtils.InstallCertificateInContainerEx(Certificate64, Pin, Csp, ref _ContainerName);
        } 
        #endregion

        #region CreateCertificateRequest
        /// <summary>
        /// Returns the request text from the native call. ContainerName is both input and output:
        /// after the call, the caller's variable holds the generated name or whatever the native
        /// side wrote.
        /// </summary>
        public static string CreateCertificateRequest(string Subject
            , string AttributesJson
            , int UseExistingKeySet
            , string UserPin
            , ref object ContainerName
            , int ProviderFlags
            , int KeySpec
            , int GenKeyFlags)
        {
            // A null or "" name is replaced with the string from GenerateGuid before the call. A
            // non-null value that is not a string makes this cast throw InvalidCastException.
            if (ContainerName == null || (System.String)ContainerName == "")
            {
                ContainerName = RTEnrollUtils.GenerateGuid();                
            }
            
                // UseExistingKeySet, ProviderFlags, KeySpec and GenKeyFlags are ints passed
                // through unchanged; only the three strings need BSTR conversion.
                System.IntPtr Subject_tmp = System.Runtime.InteropServices.Marshal.StringToBSTR(Subject);
                System.IntPtr AttributesJson_tmp = System.Runtime.InteropServices.Marshal.StringToBSTR(AttributesJson);
                System.IntPtr UserPin_tmp = System.Runtime.InteropServices.Marshal.StringToBSTR(UserPin);
                System.IntPtr Request = new System.IntPtr();
                RTEnrollUtils.ThrowIfError((RTEnrollUtils.CreateCertificateRequest_(0
                    , Subject_tmp
                    , AttributesJson_tmp
                    , UseExistingKeySet
                    , UserPin_tmp
                    , ref ContainerName
                    , ProviderFlags
                    , KeySpec
                    , GenKeyFlags
                    , ref Request)));
                
                return (System.Runtime.InteropServices.Marshal.PtrToStringBSTR(Request));
            
        }
        #endregion

        #region CreateCertificateRequestEx
        /// <summary>
        /// Same flow as CreateCertificateRequest, with Algorithm and CSP forwarded to
        /// CreateCertificateRequestEx_.
        /// </summary>
        public static string CreateCertificateRequestEx(string Subject
            , string AttributesJson
            , int UseExistingKeySet
            , string UserPin
            , ref object ContainerName
            , int ProviderFlags
            , int KeySpec
            , int GenKeyFlags
            , int Algorithm
            , int CSP)
        {
            // Same empty-name rule as CreateCertificateRequest: null or "" becomes a GenerateGuid
            // string, and the caller sees it through ref.
            if (ContainerName == null || (System.String)ContainerName == "")
            {
                ContainerName = RTEnrollUtils.GenerateGuid();
            }

                System.IntPtr Subject_tmp = System.Runtime.InteropServices.Marshal.StringToBSTR(Subject);
                System.IntPtr AttributesJson_tmp = System.Runtime.InteropServices.Marshal.StringToBSTR(AttributesJson);
                System.IntPtr UserPin_tmp = System.Runtime.InteropServices.Marshal.StringToBSTR(UserPin);
                System.IntPtr Request = new System.IntPtr();
                RTEnrollUtils.ThrowIfError((RTEnrollUtils.CreateCertificateRequestEx_(0
                    , Subject_tmp
                    , AttributesJson_tmp
                    , UseExistingKeySet
                    , UserPin_tmp
                    , ref ContainerName
                    , ProviderFlags
                    , KeySpec
                    , GenKeyFlags
                    , Algorithm
                    , CSP
                    , ref Request)));
                return (System.Runtime.InteropServices.Marshal.PtrToStringBSTR(Request));
            
        }
        #endregion

        #region SHFormatDrive1
        /// <summary>
        /// A failure code throws before pError is read; otherwise pError is returned as the native
        /// call left it, starting from 0.
        /// </summary>
        public static int SHFormatDrive1(uint Drive, int QuickFormat, int BootDisk)
        {
            int pError = 0;
            RTEnrollUtils.ThrowIfError((RTEnrollUtils.SHFormatDrive1_(0, Drive, QuickFormat, BootDisk, ref pError)));
            return pError;
        } 
        #endregion

        #region FormatContainerName
        public static string FormatContainerName(int KeyContainerDevice, string Reader, string Serial, string Container)
        {
            // Reader, Serial and Container are converted before the call, and none of them is
            // checked for null or empty here.
            System.IntPtr wReader = System.Runtime.InteropServices.Marshal.StringToBSTR(Reader);
            System.IntPtr wSerial = System.Runtime.InteropServices.Marshal.StringToBSTR(Serial);
            System.IntPtr wContainer = System.Runtime.InteropServices.Marshal.StringToBSTR(Container);
            
                System.IntPtr pResult = new System.IntPtr();
                RTEnrollUtils.ThrowIfError((RTEnrollUtils.FormatContainerName_(0, KeyContainerDevice, wReader, wSerial, wContainer, ref pResult)));
                return (System.Runtime.InteropServices.Marshal.PtrToStringBSTR(pResult));
            
        } 
        #endregion

        #region FormatContainerNameEx
        /// <summary>
        /// Same as FormatContainerName with Csp forwarded to the Ex entry point.
        /// </summary>
        public static string FormatContainerNameEx(int KeyContainerDevice, string Reader, string Serial, string Container, int Csp)
        {
            System.IntPtr wReader = System.Runtime.InteropServices.Marshal.StringToBSTR(Reader);
            System.IntPtr wSerial = System.Runtime.InteropServices.Marshal.StringToBSTR(Serial);
            System.IntPtr wContainer = System.Runtime.InteropServices.Marshal.StringToBSTR(Container);
            
                System.IntPtr pResult = new System.IntPtr();
                RTEnrollUtils.ThrowIfError((RTEnrollUtils.FormatContainerNameEx_(0, KeyContainerDevice, wReader, wSerial, wContainer, Csp, ref pResult)));
                return (System.Runtime.InteropServices.Marshal.PtrToStringBSTR(pResult));
            
        } 
        #endregion

        #region OpenKey
        /// <summary>
        /// Returns nothing, so a failing native OpenKey surfaces only as an exception from
        /// ThrowIfError, and callers learn of success only because no exception is thrown.
        /// </summary>
        public static void OpenKey(string Container, string Pin)
        {
            System.IntPtr wContainer = System.Runtime.InteropServices.Marshal.StringToBSTR(Container);
            System.IntPtr wPin = System.Runtime.InteropServices.Marshal.StringToBSTR(Pin);
            
                RTEnrollUtils.ThrowIfError((RTEnrollUtils.OpenKey_(0, wContainer, wPin)));
            
        } 
        #endregion

        #region scPKCS11_FindEmptyToken
        /// <summary>
        /// Model is in and out through ref; Slot starts at 0 and is returned as the native call
        /// leaves it.
        /// </summary>
        public static int scPKCS11_FindEmptyToken(ref object Model)
        {
            int Slot = 0;
            RTEnrollUtils.ThrowIfError((RTEnrollUtils.scPKCS11_FindEmptyToken_(0, ref Model, ref Slot)));
            return Slot;
        } 
        #endregion

        #region scPKCS11_FindTokenBySerial
        public static int scPKCS11_FindTokenBySerial(string SerialNumber, ref object Model)
        {
            System.IntPtr wSerialNumber = System.Runtime.InteropServices.Marshal.StringToBSTR(SerialNumber);
            int Slot = 0;
            RTEnrollUtils.ThrowIfError((RTEnrollUtils.scPKCS11_FindTokenBySerial_(0, wSerialNumber, ref Model, ref Slot)));
            return Slot;
        }
        /// <summary>
        /// Uses a null Model and discards any model value written back, returning only the slot.
        /// </summary>
        public static int scPKCS11_FindTokenBySerial(string SerialNumber)
        {
            object Model = null;
            return (RTEnrollUtils.scPKCS11_FindTokenBySerial(SerialNumber, ref Model));
        }
        #endregion

        #region scPKCS11_Format
        /// <summary>
        /// Both PINs become BSTRs; Label goes by ref, so a value written back reaches the caller.
        /// </summary>
        public static void scPKCS11_Format(int Slot, string AdminPin, string UserPin, ref object Label)
        {
            System.IntPtr wAdminPin = System.Runtime.InteropServices.Marshal.StringToBSTR(AdminPin);
            System.IntPtr wUserPin = System.Runtime.InteropServices.Marshal.StringToBSTR(UserPin);
            RTEnrollUtils.ThrowIfError((RTEnrollUtils.scPKCS11_Format_(0, Slot, wAdminPin, wUserPin, ref Label)));
        }
        /// <summary>
        /// Formats with a null Label and ignores any label written back.
        /// </summary>
        public static void scPKCS11_Format(int Slot, string AdminPin, string UserPin)
        {
            object Label = null;
            RTEnrollUtils.scPKCS11_Format(Slot, AdminPin, UserPin, ref Label);
        }
        #endregion

        #region scPKCS11_GetInfo
        /// <summary>
        /// Value starts as a plain object and is replaced by whatever the native call writes; it is
        /// returned as is, so callers cast it themselves.
        /// </summary>
        public static object scPKCS11_GetInfo(int Slot, string Parameter)
        {
            System.IntPtr wParameter = System.Runtime.InteropServices.Marshal.StringToBSTR(Parameter);
            object Value = new object();
            RTEnrollUtils.ThrowIfError((RTEnrollUtils.scPKCS11_GetInfo_(0, Slot, wParameter, ref Value)));
            return Value;
        } 
        #endregion

        #region GetVolumeSN
        /// <summary>
        /// Drive is an int here, while SHFormatDrive1 takes a uint; the serial number comes back as
        /// a BSTR converted to a string.
        /// </summary>
        public static string GetVolumeSN(int Drive)
        {
            System.IntPtr pSerialNumber = new System.IntPtr();
            RTEnrollUtils.ThrowIfError((RTEnrollUtils.GetVolumeSN_(0, Drive, ref pSerialNumber)));
            return System.Runtime.InteropServices.Marshal.PtrToStringBSTR(pSerialNumber);
        } 
        #endregion

        #region GetContainerFromRequest
        /// <summary>
        /// Returns the container name that the native call writes for the given Certificate64 text.
        /// </summary>
        public static string GetContainerFromRequest(string Certificate64)
        {
            System.IntPtr wCertificate64 = System.Runtime.InteropServices.Marshal.StringToBSTR(Certificate64);
            System.IntPtr FullContainerName = new System.IntPtr();
            RTEnrollUtils.ThrowIfError((RTEnrollUtils.GetContainerFromRequest_(0, wCertificate64, ref FullContainerName)));
            return System.Runtime.InteropServices.Marshal.PtrToStringBSTR(FullContainerName);
        } 
        #endregion

        #region GetCSPName
        /// <summary>
        /// Converts the name the native call writes for this csp value into a managed string.
        /// </summary>
        public static string GetCSPName(int csp)
        {
            System.IntPtr result = new System.IntPtr();
            RTEnrollUtils.ThrowIfError((RTEnrollUtils.GetCSPName_(0, csp, ref result)));
            return System.Runtime.InteropServices.Marshal.PtrToStringBSTR(result);
        } 
        #endregion
    }
}
