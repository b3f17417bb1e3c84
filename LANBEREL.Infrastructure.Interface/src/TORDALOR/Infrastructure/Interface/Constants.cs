namespace TORDALOR.Infrastructure.Interface
{
    /// <summary>
    /// Holds only constants; the protected constructor still allows a derived class to be declared.
    /// </summary>
    public abstract class Constants
    {
        protected Constants()
        { }

        //Общие
        public const string ProductGuid = "{40F2B307-06E7-46E4-8828-2E28CBC63A24}";

        public const string TempDirName = "sps-tmp";

        public const string SiteUrl = "http://www.vendor.example/";

        /// <summary>
        /// Passed as command-line arguments when an update installer is launched.
        /// </summary>
        public const string UpdateCmdLineArguments = @"/S /V""/qb! REBOOT=ReallySuppress";

        public const string FaqPath = @"Help\faq.html";

        //РСВ-1 РСВ-2\3 Общее
        public const string XsltNamespace = "http://www.vendor.example/Schema/lanberel";


        //Общее

        /// <summary>
        /// Имя каталога для локальных данных пользователя (по умолчанию - имя проекта)
        /// </summary>
        public const string LocalDataFolderName = "SPS.Client3";
        /// <summary>
        /// SQL query that returns the name of the machine hosting the database server.
        /// </summary>
        public const string CmdGetWorkstationName = "SELECT SERVERPROPERTY('MachineName');";
        public const string NeedCloseLightAppEventName = "NeedCloseLightAppEvent";
        public const string MailReceiveInfo = "MailSendingInfo";
        /// <summary>
        /// Upper bound on how many info entries the right panel shows.
        /// </summary>
        public const int InfosOnRightPanelCount = 20;

        /// <summary>
        /// Имя исполняемого файла приложения
        /// </summary>
        public const string AppExeName = "LANBEREL.Infrastructure.Shell.exe";

        /// <summary>
        /// Имя строки подключения, используемой в данный момент.
        /// Изменяеися в процессе работы при смене компании при необходимости
        /// </summary>
        public const string MainConnectionString = "LANBEREL.Infrastructure.DAL.Implimentation.Properties.Settings.SPS_Client3_DBConnectionString";
    }
}
