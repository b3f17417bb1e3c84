using System;
using System.Configuration;

namespace LANBEREL.Infrastructure.LogicLayer.AppConfiguration
{
	/// <summary>
	/// Секция конфигурации резервного копирования: имена файлов архива и фильтр каталогов
	/// </summary>
	public class BackupConfigurationSection : ConfigurationSection
	{
		public const string SectionName = "backupConfiguration";

		/// <summary>
		/// Секция из файла конфигурации приложения, а если её там нет - значения по умолчанию
		/// </summary>
		public static BackupConfigurationSection Current
		{
			get { return ConfigurationManager.GetSection(SectionName) as BackupConfigurationSection ?? new BackupConfigurationSection(); }
		}

		[ConfigurationProperty("connectionString", DefaultValue = "")]
		public string ConnectionString { get { return (string)this["connectionString"]; } }

		[ConfigurationProperty("tempDirName", DefaultValue = "LanberelBackup")]
		public string BackupTempDirName { get { return (string)this["tempDirName"]; } }

		[ConfigurationProperty("dbFileName", DefaultValue = "database.bak")]
		public string BackupDbFileName { get { return (string)this["dbFileName"]; } }

		[ConfigurationProperty("fsFileName", DefaultValue = "files.zip")]
		public string BackupFsFileName { get { return (string)this["fsFileName"]; } }

		[ConfigurationProperty("infoFileName", DefaultValue = "backup.xml")]
		public string BackupInfoFileName { get { return (string)this["infoFileName"]; } }

		/// <summary>
		/// Исключаемые каталоги данных: фильтр FastZip вида "-Имя;-Имя"
		/// </summary>
		[ConfigurationProperty("directoryFilter", DefaultValue = "-Temp;-Logs")]
		public string DirectoryFilter { get { return (string)this["directoryFilter"]; } }

		[ConfigurationProperty("fileName", DefaultValue = "backup.zip")]
		public string BackupFileName { get { return (string)this["fileName"]; } }

		/// <summary>
		/// Имя новой копии, с датой и временем создания
		/// </summary>
		public string NewBackupFileName
		{
			get { return string.Format("backup_{0:yyyy-MM-dd_HH-mm-ss}.zip", DateTime.Now); }
		}
	}
}
