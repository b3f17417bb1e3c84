/*
 * Collects the outcome of one ExpressionStateless run. It holds the rows each section touched,
 * gathered through PutValues while the rule executes, and the failing cells with their left and
 * right values, filled by MakeResultDetail. The public properties expose the live dictionaries for
 * filling. The IExpressionRunResultRepresentation members give sorted copies of row keys for
 * display, plus the raw error tree.
 */
using System.Collections.Generic;
using Draveno.Cyrovel.Velbevo.DalmeVia.Grammars.Runtime;
using Draveno.Cyrovel.Velbevo.DalmeVia.Grammars.Runtime.CalculationEngine;
using Draveno.Cyrovel.Velbevo.DalmeVia.Grammars.Runtime.Types;
using Irony.Parsing;

namespace Draveno.Cyrovel.Velbevo.DalmeVia
{
    public class ExpressionRunResult : IGatherSource, IExpressionRunResultRepresentation
    {
        /// <summary>
        /// Это результат.
        /// 
        /// Для каждой секции множество spec, в те которых распечатаны
        /// (в online-проверке) результаты checkа.
        /// </summary>
        readonly Dictionary<int, HashSet<string>> _affectedRows = new Dictionary<int, HashSet<string>>();

        /// <summary>
        /// Returns the live dictionary, not a copy, and reading it takes no lock.
        /// </summary>
        public IDictionary<int, HashSet<string>> AffectedRows
        {
            get { return _affectedRows; }
        }

        /// <summary>
        /// Это результат.
        /// 
        /// По секциям распределены spec, причем для каждого spec имеем
        /// все (!) колонки, задействованные в checkе. По колонкам распределены
        /// конкретные значения, по которым результат check==false (с указанием,
        /// соответственно, левой и правой части).
        /// </summary>
        readonly Dictionary<int, Dictionary<string, Dictionary<string, List<ResultDetail>>>> _erroneousRows 
            = new Dictionary<int, Dictionary<string, Dictionary<string, List<ResultDetail>>>>();

        /// <summary>
        /// Returned live so that MakeResultDetail can add to it; each failing comparison becomes
        /// one ResultDetail in the list under its section, comma-joined row key and column name.
        /// </summary>
        public IDictionary<int, Dictionary<string, Dictionary<string, List<ResultDetail>>>> ErroneousRows
        {
            get { return _erroneousRows; }
        }

        /// <summary>	Устанавливает то, что потребовалось (типа, affectedRows).	
        /// 		
        /// </summary>
        public void PutValues(int section, RawMatrix<double> matrix, bool current)
        {
            // Writes only when current is true; the lock serialises concurrent callbacks adding to
            // the same set.
            if (current)
            {
                lock (_valuesLock)
                {
                    if (!_affectedRows.ContainsKey(section))
                        _affectedRows[section] = new HashSet<string>();
                    foreach (var row in matrix.Rows)
                    {
                        _affectedRows[section].Add(string.Join(",", row));
                    }
                }
            }
        }


        readonly object _valuesLock = new object();

        /// <summary>
        /// Copies and sorts under the same lock PutValues takes, so a copy never sees a set while
        /// it is being written; "2" sorts before "10".
        /// </summary>
        Dictionary<int, List<string>> IExpressionRunResultRepresentation.AffectedRows
        {
            get
            {
                Dictionary<int, List<string>> result;
                lock (_valuesLock)
                {
                    result = new Dictionary<int, List<string>>();
                    foreach (var section in _affectedRows)
                    {
                        result[section.Key] = new List<string>(section.Value.Count);
                        foreach (var row in section.Value)
                        {
                            result[section.Key].Add(row);
                        }
                        result[section.Key].Sort(new AlphanumComparator());
                    }
                }
                return result;
            }
        }

        /// <summary>
        /// Section 0 is left out entirely, and each list holds only row keys, sorted with
        /// AlphanumComparator; column details are dropped.
        /// </summary>
        Dictionary<int, List<string>> IExpressionRunResultRepresentation.ErroneousRows
        {
            get
            {
                Dictionary<int, List<string>> result = new Dictionary<int, List<string>>();
                foreach (var section in _erroneousRows)
                {
                    if (section.Key == 0)
                        continue;
                    result[section.Key] = new List<string>(section.Value.Count);
                    foreach (var row in section.Value)
                    {
                        if (row.Key == "_") // строка-итого, просто пропускаем ее
                            continue;
                        result[section.Key].Add(row.Key);
                    }
                    result[section.Key].Sort(new AlphanumComparator());
                }
                return result;
            }
        }

        /// <summary>
        /// Hands out the same nested dictionary as ErroneousRows, including section 0 and "_" rows.
        /// </summary>
        Dictionary<int, Dictionary<string, Dictionary<string, List<ResultDetail>>>> IExpressionRunResultRepresentation.Errors
        {
            get { return _erroneousRows; }
        }
    }
}
