/*
 * Keeps an in-memory catalogue of the XML meta-form templates in the directory named by the
 * fsgs:MetaFormTemplatesPath setting. Summaries are loaded lazily into _metaForms. Full forms are
 * deserialized on demand from a summary's MetaFormContent bytes and cached in _formContents, and
 * _locker guards both caches. AddNew and Delete change the files on disk and then call Reload,
 * which rebuilds the summaries and empties the form cache.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Unity;
using LANBEREL.Fsgs.LogicLayer.Services;
using LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Entities;
using LANBEREL.Resources.Fsgs;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Streams;

namespace LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Repositories
{
    public class MetaFormRepository : IMetaFormRepository
    {
        protected IFsgsSettingsService _settingsService;
        
        /// <summary>
        /// Null until the first load; each load replaces the whole list rather than editing it.
        /// </summary>
        protected List<IMetaFormSummary> _metaForms;

        protected ILoggerFacade _logger;
        
        /// <summary>
        /// Turns a summary's stored bytes into a readable stream for deserialization. It defaults
        /// to StreamLocator.GetTempStream and can be replaced through the second constructor.
        /// </summary>
        private readonly Func<byte[], Stream> _getTempStreamFunc;

        /// <summary>
        /// Forms already deserialized by GetBySummary; every Reload clears them.
        /// </summary>
        private readonly IList<IMetaForm> _formContents;

        private readonly object _locker = new object();

		[InjectionConstructor]
        public MetaFormRepository(IFsgsSettingsService settingsService, ILoggerFacade logger)
        {
            _settingsService = settingsService;
            _logger = logger;
            _getTempStreamFunc = StreamLocator.GetTempStream;
            _formContents = new List<IMetaForm>();
        }

        public MetaFormRepository(IFsgsSettingsService settingsService, ILoggerFacade logger, Func<byte[], Stream> getTempStreamFunc)
            : this(settingsService, logger)
        {
            _getTempStreamFunc = getTempStreamFunc;
        }

        protected string TemplatesDirrectory
        {
            get
            {
                // The setting is read again on every access.
                return _settingsService.GetSetting<string>("fsgs:MetaFormTemplatesPath");
            }
        }

        public IEnumerable<IMetaFormSummary> GetMetaFormSummaries()
        {
			lock (_locker)
			{
				// The lookups below reload only when IsNull is true for the list, while this call
				// reloads when IsNullEmpty is true.
				if (_metaForms.IsNullEmpty())
				{
					_metaForms = LoadSummaries();
				}
			}
            return _metaForms;
        }       
        
        public void Reload() 
        {
            lock (_locker)
            {
                _metaForms = LoadSummaries();
                _formContents.Clear();
            }
        }

        public IMetaFormSummary GetMetaFormSummaryByCode(ulong code)
        {
            lock (_locker)
            {
                if (_metaForms.IsNull())
                {
                    _metaForms = LoadSummaries();
                }
            }            
            return _metaForms.FirstOrDefault(mf => mf.Code == code);
        }

        public IMetaFormSummary GetMetaFormByNameAndVersion(string name, DateTime startDate)
        {
            lock (_locker)
            {
                if (_metaForms.IsNull())
                {
                    _metaForms = LoadSummaries();
                }
            }
            // Summaries without DateStart never match, and the date must equal startDate exactly,
            // time part included.
            return _metaForms.FirstOrDefault(mf => mf.Name == name && mf.DateStart.HasValue && mf.DateStart.Value == startDate);
        }

        public IMetaFormSummary GetMetaFormByCodeAndVersion(ulong code, DateTime startDate)
        {
            lock (_locker)
            {
                if (_metaForms.IsNull())
                {
                    _metaForms = LoadSummaries();
                }
            }
            return _metaForms.FirstOrDefault(mf => mf.Code == code && mf.DateStart.HasValue && mf.DateStart.Value == startDate);
        }

        public void AddNew(Stream content, string fileName)
        {
            // File.Create overwrites a file of the same name, so adding a template under an
            // existing name replaces it.
            using (var fs = File.Create(Path.Combine(TemplatesDirrectory, fileName)))
            {
                content.StreamCopyTo(fs, 1048576, null, null);
            }
            Reload();
        }

        public void Delete(string fileName)
        {
            // File.Delete does not throw when the file is absent, and Reload still runs.
            File.Delete(Path.Combine(TemplatesDirrectory, fileName));
            Reload();
        }

        public IMetaForm GetBySummary(IMetaFormSummary summary)
        {
            lock (_locker)
            {
                // A cached form matches on code and name, and on version date only when the
                // summary has DateStart. SingleOrDefault throws if more than one cached form
                // matches.
                var result = _formContents.SingleOrDefault(f => f.Code == summary.Code && f.Name == summary.Name && 
                    (!summary.DateStart.HasValue || summary.DateStart == f.Version.ParceDate()));
                if (result.IsNull())
                {
                    // The cache check and the add happen under one lock, so concurrent callers for
                    // the same summary deserialize it only once.
                    using (var content = _getTempStreamFunc.Invoke(summary.MetaFormContent))
                    {
                        var xmlSerr = new XmlSerializer(typeof(MetaFormXML));
                        var templObj = new MetaFormImplementation((MetaFormXML)xmlSerr.Deserialize(content));

                        _formContents.Add(templObj);
                        return templObj;
                    }                    
                }
                return result;
            }


        }

        private List<IMetaFormSummary> LoadSummaries()
        {
            var res = new List<IMetaFormSummary>();

            // With no configured path the result is an empty list, and no directory is touched.
            if (TemplatesDirrectory.IsNullEmpty())
            {
                return res;
            }

            if (Directory.Exists(TemplatesDirrectory))
            {
                foreach (var file in Directory.GetFiles(TemplatesDirrectory, "*.xml"))
                {
                    try
                    {
                        res.Add(new MetaFormSummaryXml(file));
                    }
                    catch (Exception)
                    {
                        // A file that fails to parse is logged as a warning and skipped, so one
                        // bad template does not stop the rest from loading.
                        _logger.Log(Text.ErrLoadSummaries.SetParams(file), Category.Warn, Priority.Medium);
                    }
                }
            }
            else
            {
                // A missing directory is created, and the list comes back empty.
                Directory.CreateDirectory(TemplatesDirrectory);
            }

            return res;
        }
    }
}
