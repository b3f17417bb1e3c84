namespace LANBEREL.Infrastructure.LogicLayer
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Reflection;
    using System.Security.Cryptography.X509Certificates;
    using System.Windows;
    using TORDALOR.Utility.Misc;
    using LANBEREL.Repository;
    using LANBEREL.Utility.Extensions;

    /// <summary>
    /// Переопределяемые ресурсы (обычно в каждом проекте лежат в файле Resource.Designer.cs, но в клиенте эти ресурсы определены программно). Остальные ресурсы - используются как статические.
    /// </summary>
    public class VariableResources : IVariableResources
    {
        /// <summary>
        /// Коллекция ссылок на файлы c стилями
        /// </summary>
        private List<Uri> _uriCollection;

        /// <summary>
        /// Version data is read once in the constructor, so all properties below reflect the file
        /// the assembly was loaded from.
        /// </summary>
        private FileVersionInfo _fvi;

        /// <summary>
        /// Инициализация ресурсов.
        /// </summary>
        public VariableResources()
        {
            // The executing assembly is this library's own assembly, not necessarily the entry
            // executable.
            Assembly assembly = Assembly.GetExecutingAssembly();
            _fvi = FileVersionInfo.GetVersionInfo(assembly.Location);
        }

        /// <summary>
        /// Gets XTaxSystem.
        /// </summary>
        public string XTaxSystem
        {
            // The displayed name is built on every read and always includes the current
            // ProductVersion.
            get { return "ФЕЛЬДЪЕГЕРЬ " + ProductVersion; }
        }

        /// <summary>
        /// Возвращает коллекцию uri на стилевые файлы (словари ресурсов), которые содержат переопределяемые в клиенте ресурсы.
        /// </summary>
        /// <value>Коллекция uri на стилевые файлы (словари ресурсов).</value>
        public IEnumerable<Uri> VariableStylesUriCollection
        {
            get
            {
                // Created lazily and kept empty here. Callers get the same list instance on every
                // read.
                if (_uriCollection == null)
                {
                    _uriCollection = new List<Uri>();
                }

                return _uriCollection;
            }
        }

        public string ProductName
        {
            get { return _fvi.ProductName; }
        }

        /// <summary>
        /// Gets CriticalVersionName.
        /// </summary>
        public string CriticalVersionName
        {
            // A key name, not a version value. It must match the name used by the critical-version
            // setting.
            get { return "CriticalVersion"; }
        }

        /// <summary>
        /// Gets ProductVersion.
        /// </summary>
        public string ProductVersion
        {
            get { return _fvi.ProductVersion; }
        }

        /// <summary>
        /// Gets a value indicating whether IsDemoMode.
        /// </summary>
        public bool IsDemoMode
        {
            get { return false; }
        }

        /// <summary>
        /// Корневая папка приложения (папка из-под которой запущено приложение).
        /// </summary>
        /// <value>Корневая папка приложения (папка из-под которой запущено приложение).</value>
        public string ApplicationRootDirectory
        {
            // The directory the AppDomain was started from, ending with a path separator.
            get { return AppDomain.CurrentDomain.BaseDirectory; }
        }
    }
}
