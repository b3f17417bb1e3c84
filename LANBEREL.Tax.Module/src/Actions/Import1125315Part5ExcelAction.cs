/*
 * Lets the user pick an .xls or .xlsx file, reads the rows for the Part5 name through the 1125315
 * importer, drops blank rows and checks that columns 2 and 3 hold at most one character, then
 * returns the rows as JSON. A cancelled dialog or any thrown exception returns the JSON of an
 * empty list. Exceptions are also published as a DocumentErrorEvent on the UI thread.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Threading;
using Microsoft.Practices.Prism.Events;
using Newtonsoft.Json;
using LANBEREL.FormInfrastructure;
using LANBEREL.Infrastructure.Interface.Controls;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Importers;
using LANBEREL.HtmlFormRenderingCore.JsProxy;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.FormInfrastructure.Forms.Entities;
using LANBEREL.Tax.Module.Enums;
using LANBEREL.Utility.Reflection;
using LANBEREL.Utility.Services;
using LANBEREL.Utility.WPF;
using LANBEREL.Tax.Module.Events;
using LANBEREL.FormInfrastructure.SearchParamEngine;
using LANBEREL.Repository;
using LANBEREL.Utility.Collections;
using LANBEREL.Resources;
using LANBEREL.Tax.Module.Constants;
using LANBEREL.Utility.Reflection.Attributes;
using LANBEREL.Utility.Helpers;
using LANBEREL.Utility;

namespace LANBEREL.Tax.Module.Actions
{
    public class Import1125315Part5ExcelAction : IExternalAction
    {
        protected readonly I1125315PartExcelImporter _partExcelImporter1125315;
        protected readonly IEventAggregator _eventAggregator;
        protected readonly IDialogService _dialogService;

        public Import1125315Part5ExcelAction(I1125315PartExcelImporter partExcelImporter1125315,  IEventAggregator eventAggregator,
                                           IDialogService dialogService)
        {
            _partExcelImporter1125315 = partExcelImporter1125315;
            _eventAggregator = eventAggregator;
            _dialogService = dialogService;
        }

        #region Implementation of IExternalAction

        public string Name { get { return "Import1125315Part5"; } }

        public string Run(string arg)
        {
            var partLines = new List<List<string>>();
            try
            {
                // The dialog result is a pair: First is the DialogResult and Second is the chosen
                // path. Any result other than OK leaves partLines empty.
                var selectFileResult = _dialogService.ExecuteSelectFileDialog("Файл раздела (*.xls,*.xlsx)|*.xls;*.xlsx");
                if (selectFileResult.First == DialogResult.OK)
                {
                    //Открываем excel файл и считываем данные
                    var lines = _partExcelImporter1125315.Import(selectFileResult.Second, StringValueAttribute.GetStringValueFrom(Excel1125315PartName.Part5));
                    // Count() is evaluated on every pass, so the bound shrinks as rows are
                    // removed.
                    for (int i = 0; i < lines.Count(); i++)
                    {
                        // A row counts as blank when the lengths of cells 1 to 6 add up to zero.
                        // Cell 0 is not checked. A row with fewer than seven cells throws here and
                        // ends in the catch.
                        if(lines[i][1].Length+lines[i][2].Length + lines[i][3].Length + lines[i][4].Length + lines[i][5].Length + lines[i][6].Length== 0)
                        {
                            //Удаляем все пустые строки
                            lines.RemoveAt(i);
                            // Stepping back makes the row that shifted into index i get checked
                            // next. For rows [A, blank, blank, B], removing index 1 and stepping
                            // back to 0 means the second blank, now at index 1, is removed as
                            // well.
                            i--;
                        } else
                        {
                            // The row number in the message is i + 1 within the filtered list, so
                            // it can differ from the file's row once blanks have been removed. The
                            // column number is the zero-based cell index.
                            if(lines[i][2].Length>1  )
                                throw new Exception($"Длина строки не соответствует формату! Строка {i+1} столбец {2}");
                            if (lines[i][3].Length > 1)
                                throw new Exception($"Длина строки не соответствует формату! Строка {i + 1} столбец {3}");
                        }
                    }
                    // Only reached when every row passes, so a failed check never returns partial
                    // data.
                    partLines = lines;
                }
            }
            catch (Exception ex)
            {
                // The error event is raised through the UI dispatcher because the exception may
                // have been caught off the UI thread.
                UIThreadDispatcher.Instance.Invoke(
                    DispatcherPriority.Normal,
                    (Action)(() =>
                    {
                        _eventAggregator.GetEvent<DocumentErrorEvent>().Publish(
                           new DocumentErrorEventArgs(ex, "", (() => { })));
                    })
                );
            }

            // Serializes to "[]" when the file was not chosen or any step threw.
            return JsonConvert.SerializeObject(partLines);
        }


        #endregion

    }
}
