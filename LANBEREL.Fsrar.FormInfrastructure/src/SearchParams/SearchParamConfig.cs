using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using System.Xml;
using System.Reflection;

using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Xml;
using LANBEREL.Utility.Collections;
using LANBEREL.Fsrar.FormInfrastructure.Enums;
using LANBEREL.Utility.Extensions.EnumExtensions;



namespace LANBEREL.Fsrar.FormInfrastructure.SearchParams
{
    [System.Xml.Serialization.XmlRootAttribute("ParamsEngineConfig")]
    [Serializable]
    public class SearchParamConfig : ISearchParamConfig
    {
        public SearchParamConfig()
        {
            // Groups starts with an empty list so callers can enumerate ParamGroups even when no
            // configuration is loaded.
            Groups = new Groups() { ParamGroups = new List<Group>()};
        }

        /// <summary>
        /// Десериализация файла конфигураций.
        /// </summary>
        /// <param name="pathToConfig">Имя ресурса с конфигурацией.</param>
        /// <param name="assembly">Сборка, содержащая ресурс.</param>
        public static SearchParamConfig Load(string pathToConfig, Assembly assembly)
        {
            SearchParamConfig settings = new SearchParamConfig();

            // A missing resource gives a null stream; an empty default config is then returned
            // instead of throwing.
            using (Stream stream = assembly.GetManifestResourceStream(pathToConfig))
            {
                if (stream != null)
                {
                    settings = Deserialize<SearchParamConfig>(stream);
                }

                return settings;
            }
        }

        /// <summary>
        /// Группы поиска параметров.
        /// </summary>
        [XmlElement("Groups")]
        public Groups Groups { get; set; }

        /// <summary>
        /// Путь до файлов со значениями по умолчанию.
        /// </summary>
        [XmlElement("DefaultParamsPathes")]
        public DefaultParamsPathes DefaultParamsPathes { get; set; }

        /// <summary>
        /// Walks DefaultGroups with GroupName "Xml" and returns the DefaultPath values of the first
        /// DefaultParamGroup whose ParamName matches the parameter. With returns null when any step
        /// yields null, so callers may get null rather than an empty sequence.
        /// </summary>
        public IEnumerable<string> GetDefaultPathesXml(FsrarReportParams paramName)
        {
            return this.DefaultParamsPathes
                .With(p => p.DefaultGroups)
                .With(g => g.Where(gr => gr.GroupName == "Xml"))
                .With(gs => gs.SelectMany(x => x.DefaultParamGroups))
                .With(p => p.Where(y => y.ParamName == paramName.ToStringValue()))
                .With(ps => ps.FirstOrDefault())
                .With(z => z.DefaultPathes.Select(d => d.Value));
        }

        /// <summary>
        /// Union of default paths and every group's matching paths, with duplicates removed.
        /// Default paths come first in the result.
        /// </summary>
        public IEnumerable<string> GetAllPathesXml(FsrarReportParams paramName)
        {
            IEnumerable<string> allDefaultPathes = GetDefaultPathesXml(paramName);

            IEnumerable<string> allFromConfigPathes = new List<string>();

            foreach (Group group in this.Groups.ParamGroups)
            {
                IEnumerable<string> queryPathes = group.Params.Pathes
                    .Where(e => e.Name == paramName.ToStringValue())
                    .Select(p => p.Path);

                allFromConfigPathes = allFromConfigPathes.Union(queryPathes);
            }

            // GetDefaultPathesXml may return null, which is taken as no default paths.
            return (allDefaultPathes ?? Enumerable.Empty<string>()).Union(allFromConfigPathes);
        }

        /// <summary>
        /// Paths of the "Xml" groups whose ranges cover the form: the form code must be a number
        /// within one of the group's ranges and the version must equal the group's VerForm, when
        /// the group gives one. Returns null when no such group has a path for the parameter.
        /// </summary>
        public IEnumerable<string> GetSpecialPathesXml(string formUniqueNumber, string formVersion, FsrarReportParams paramName)
        {
            int formCode;
            if (!int.TryParse(formUniqueNumber, out formCode))
                return null;

            List<string> specFromConfigPathes = this.Groups.ParamGroups
                .Where(g => g.Type == "Xml" && g.Ranges != null && g.Params != null)
                .Where(g => string.IsNullOrEmpty(g.Ranges.VerForm) || g.Ranges.VerForm == formVersion)
                .Where(g => g.Ranges.FormCodeRanges != null && g.Ranges.FormCodeRanges.Any(r => r.Start <= formCode && formCode <= r.End))
                .SelectMany(g => g.Params.Pathes.Where(p => p.Name == paramName.ToStringValue()).Select(p => p.Path))
                .ToList();
            if (specFromConfigPathes.Count == 0)
                return null;

            return specFromConfigPathes;
        }

        private static T Deserialize<T>(Stream data) where T: class
        {
            data.NotNull("Десериализуемый поток не может быть пустым");

            // CloseInput false leaves the resource stream for the using block in Load to dispose.
            XmlReaderSettings settings = new XmlReaderSettings()
            {
                CloseInput = false
            };

            XmlReader reader = XmlReader.Create(data, settings);
            XmlSerializer serializer = new XmlSerializer(typeof(T));

            return (T)serializer.Deserialize(reader);
        }

    }


    /// <summary>
    /// Описывает одну группу, содержащую одну или несколько групп и пути для данных групп
    /// </summary>
    public class DefaultGroup
    {
        [XmlElement("DefaultParamGroup")]
        public List<DefaultParamGroup> DefaultParamGroups { get; set; }

        [XmlAttribute("GroupName")]
        public string GroupName { get; set; }
    }


    /// <summary>
    /// Описывает одну группу по умолчанию и содержащие его по умолчанию пути
    /// </summary>
    public class DefaultParamGroup
    {
        [XmlElement("DefaultPath")]
        public List<DefaultParamPathValue> DefaultPathes { get; set; }

        [XmlAttribute("ParamName")]
        public string ParamName { get; set; }

    }

    /// <summary>
    /// Описывает один путь по умолчанию
    /// </summary>
    public class DefaultParamPathValue
    {
        [XmlAttribute("Value")]
        public string Value { get; set; }
    }

    /// <summary>
    /// Набор путей по умолчанию
    /// </summary>
    public class DefaultParamsPathes
    {
        [XmlElement("DefaultGroup")]
        public List<DefaultGroup> DefaultGroups { get; set; }
    }

    /// <summary>
    /// Описывает одну группу, содержащую в себе множество форм и множество параметров
    /// </summary>
    public class Group
    {
        [XmlElement("Ranges")]
        public Ranges Ranges { get; set; }

        [XmlElement("Params")]
        public Params Params { get; set; }

        [XmlAttribute("type")]
        public string Type { get; set; }
    }

    /// <summary>
    /// Набор групп с параметрами
    /// </summary>
    public class Groups
    {
        [XmlElement("Group")]
        public List<Group> ParamGroups { get; set; }
    }

    /// <summary>
    /// Описывает путь к параметру
    /// </summary>
    public class ParamPath
    {
        [XmlAttribute("Name")]
        public string Name { get; set; }

        [XmlAttribute("Path")]
        public string Path { get; set; }
    }

    /// <summary>
    /// Набор путей к параметру
    /// </summary>
    public class Params
    {
        [XmlElement("ParamPath")]
        public List<ParamPath> Pathes { get; set; }
    }

    /// <summary>
    /// Описывает один диапозон из множество возможных
    /// </summary>
    public class Range
    {
        [XmlAttribute("Start")]
        public int Start { get; set; }

        [XmlAttribute("End")]
        public int End { get; set; }
    }

    /// <summary>
    /// Набор диапозонов
    /// </summary>
    public class Ranges
    {
        [XmlElement("Range")]
        public List<Range> FormCodeRanges { get; set; }

        [XmlAttribute("VerForm")]
        public string VerForm { get; set; }
    }
}
