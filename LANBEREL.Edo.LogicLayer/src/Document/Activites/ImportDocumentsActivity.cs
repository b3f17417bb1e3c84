/*
 * Imports every file directly inside a folder by handing an open read stream and the file name to
 * the callback supplied by the caller, reporting progress for each file. A file whose name starts
 * with one of the two legacy prefixes, or a non-XML file at or over the size limit, stops the
 * whole loop after a message. Any other exception is reported for that file, and the loop moves on
 * to the next one.
 */
using System;
using System.IO;
using LANBEREL.Edo.Repository;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Edo.LogicLayer.Document.Activites
{
    /// <summary>
    /// Активность для импорта документов
    /// Это экземпляр класса не IRepositoryActivity т.к. запускается в UI, а не на сервере.
    /// Тем не менее необходимая логика вынесена в отдельный класс по принципу Single Responsibility Principle 
    /// </summary>
    internal class ImportDocumentsActivity : Activity
    {
        //добавляет в контекст пакет данных
        private readonly Action<Stream, string> _addAttach;

        private readonly string _pathToFolder;
        private const string oldSFAKT = "ON_SFAKT";
        private const string oldKORSF = "ON_KORSFAKT";

        public ImportDocumentsActivity(Action<Stream, string> addAttach, string pathToFolder)
        {
            _addAttach = addAttach;
            _pathToFolder = pathToFolder;
        }

        protected override void InnerRun(IProgressReport progress)
        {
            // The counter is reported before it is incremented, so three files produce "1 из 3",
            // "2 из 3" and "3 из 3".
            var countLoad = 1;
            // Only top-level files are returned, because no pattern or recursion option is given.
            var files = Directory.GetFiles(_pathToFolder);
            var countFiles = files.Length;
            foreach (var file in files)
            {
                try
                {
                    var fileName = Path.GetFileName(file);
                    progress.ReportProgress(string.Format("Импортировано {0} из {1}", countLoad, countFiles));

                    countLoad++;

                    // Both sides are lowercased, so "On_SFakt_1.xml" matches the prefix check.
                    if (fileName.ToLower().StartWithAny(new[] { oldSFAKT.ToLower(), oldKORSF.ToLower() }))
                    {
                        progress.ReportProgress(
                                 "Начиная с 1 июля 2017 года действительны форматы, утвержденные Приказами ФНС РФ от 24.03.2016 N ММВ-7-15/155@ и от 13.04.2016 N ММВ-7-15/189@." +
                                 Environment.NewLine +
                                 "С 1 июля 2017 года отправка счетов - фактур в устаревшем формате не возможна." +
                                 Environment.NewLine +
                                 "Начиная с указанной даты действительны только  форматы, утвержденные Приказами ФНС РФ от 24.03.2016 N ММВ - 7 - 15 / 155@ и от 13.04.2016 N ММВ - 7 - 15 / 189@.");
                        // Ends the loop, so no files after this one are imported.
                        break;
                    }

                    using (var fileStream = File.OpenRead(file))
                    {
                        var isXml = fileStream.IsXml();
                        // The limit only matters for non-XML files, so an XML file of any size
                        // gets through.
                        var isSizeOver = fileStream.Length >= Repository.Constants.MaxNoXmlAttachmentSizeInBytes;
                        //PRJ-0001828: Произошло переполнение памяти - Слишком большие файлы вложений
                        if (!isXml & isSizeOver)
                        {
                            progress.ReportProgress("Превышен максимально допустимый размер файла вложения");
                            // Also ends the loop for all remaining files, not just this one.
                            break;
                        }

                        // The stream is disposed when the using block ends, so the callback has to
                        // read it before returning.
                        _addAttach(fileStream, fileName);
                    }
                }
                catch (Exception ex)
                {
                    // The file still counts toward progress, because the counter was already
                    // advanced.
                    progress.ReportError(ex);
                }
            }
        }
    }
}
