  /*
   * Wraps one of three search results (an organisation, a person or an ISearchIPInfo record)
   * behind one adapter, so callers read Ogrn, Inn and names without knowing which kind it holds.
   * Each constructor sets only one source, and every getter tests OriginalInfo first, then
   * OriginalIndividualInfo, and otherwise reads OriginalIPInfo. A dictionary attached through
   * WithApplyAbbreviations lets FullName rewrite a matched label into its key. Setting Status or
   * CreationDate raises StatusChanged or DateChanged for listeners.
   */
  using System;
  using System.Text.RegularExpressions;
  using System.Windows.Input;
  using LANBEREL.DictionaryRepository;
  using LANBEREL.Services.Module.Enums;
  using LANBEREL.Services.LogicLayer.EGRUL;
  using LANBEREL.Utility.Extensions;
  using System.Linq;

  namespace LANBEREL.Services.Module.Views
  {
      internal class SearchQueryInfoAdapter : ISearchQueryInfoAdapter
      {
          private OrgInfoStatus _status;
          private IXmlDictionary _orgTypesDictionary;
          private DateTime? _creationDate;

          public SearchQueryInfoAdapter(ISearchQueryOrgInfo info, OrgInfoStatus status, ICommand getCommand)
          {
              OriginalInfo = info;
              Status = status;
              GetCommand = getCommand;
          }

          public SearchQueryInfoAdapter(ISearchQueryPersonInfo info, OrgInfoStatus status, ICommand getCommand)
          {
              OriginalIndividualInfo = info;
              Status = status;
              GetCommand = getCommand;
          }

          public SearchQueryInfoAdapter(ISearchIPInfo info, OrgInfoStatus status, ICommand getCommand)
          {
              OriginalIPInfo = info;
              Status = status;
              GetCommand = getCommand;
          }

          public ISearchQueryOrgInfo OriginalInfo { get; private set; }

          public ISearchQueryPersonInfo OriginalIndividualInfo { get; private set; }

          public ISearchIPInfo OriginalIPInfo { get; private set; }

          /// <summary>
          /// The setter raises StatusChanged on every assignment, even when the value is unchanged;
          /// the constructors assign it before any handler can subscribe.
          /// </summary>
          public OrgInfoStatus Status
          {
              get { return _status; }
              set
              {
                  _status = value;
                  RaiseStatusChanged();
              }
          }

          public string Ogrn
          {
              get
              {
                  // Falls through to OriginalIPInfo without a null check, relying on one of the
                  // three sources having been set by a constructor.
                  return OriginalInfo.IsNotNull()
                             ? OriginalInfo.Ogrn
                             : OriginalIndividualInfo.IsNotNull()
                                   ? OriginalIndividualInfo.Ogrn
                                   : OriginalIPInfo.Ogrn;
              }
          }

          public string Inn
          {
              get
              {
                  return OriginalInfo.IsNotNull()
                             ? OriginalInfo.Inn
                             : OriginalIndividualInfo.IsNotNull() 
                                   ? OriginalIndividualInfo.Inn
                                   : OriginalIPInfo.Inn;
              }
          }

          public string FullName
          {
              get
              {
                  // Organisation records prefer ShortName and use FullName only when ShortName is
                  // null or empty; person records give FullName, and other records give FIO.
                  var name = OriginalInfo.IsNotNull()
                                 ? !OriginalInfo.ShortName.IsNullEmpty()
                                       ? OriginalInfo.ShortName
                                       : OriginalInfo.FullName
                                 : OriginalIndividualInfo.IsNotNull()
                                       ? OriginalIndividualInfo.FullName
                                       : OriginalIPInfo.FIO;

                  if (_orgTypesDictionary.IsNotNull())
                  {
                      // Each Label becomes a case-insensitive pattern in which every space matches
                      // one or more whitespace characters. A label "limited company" therefore
                      // matches "Limited   Company X". Only the first matching entry, in
                      // dictionary order, is used.
                      var correctDictionaryEntry = _orgTypesDictionary.Childs.Where(y =>
                      {
                          var regex = new Regex(y.Label.Replace(" ", "\\s{1,}"), RegexOptions.IgnoreCase);
                          return regex.IsMatch(name);
                      }).FirstOrDefault();

                      if (correctDictionaryEntry.IsNotNull())
                      {
                          // The label is used as a regex pattern as written, so regex syntax in a
                          // label acts as pattern syntax. Every occurrence in the name is replaced
                          // with the entry's Key, but no second entry is applied.
                          var regex = new Regex(correctDictionaryEntry.Label.Replace(" ", "\\s{1,}"), RegexOptions.IgnoreCase);
                          name = regex.Replace(name, correctDictionaryEntry.Key);
                      }
                  }

                  return name;
              }
          }

          public string FIO
          {
              get
              {
                  // Joins last, first and middle name with single spaces, so a missing middle name
                  // leaves a trailing space; non-person records give null.
                  return OriginalIndividualInfo.IsNotNull()
                             ? string.Format("{0} {1} {2}", OriginalIndividualInfo.LastName,
                                             OriginalIndividualInfo.FirstName, OriginalIndividualInfo.MiddleName)
                             : null;
              }
          }

          public ICommand GetCommand { get; private set; }

          public DateTime? CreationDate
          {
              get { return _creationDate; }
              set
              {
                  _creationDate = value;
                  RaiseDateChanged();
              }
          }

          /// <summary>
          /// Returns the same instance so the call can be chained after construction. FullName
          /// applies the dictionary on each read, and passing null turns the rewriting off.
          /// </summary>
          public ISearchQueryInfoAdapter WithApplyAbbreviations(IXmlDictionary abbreviations)
          {
              _orgTypesDictionary = abbreviations;
              return this;
          }

          public event EventHandler StatusChanged;
          public event EventHandler DateChanged;

          /// <summary>
          /// The adapter is the sender and the arguments are empty; listeners must read Status or
          /// CreationDate themselves.
          /// </summary>
          private void RaiseStatusChanged()
          {
              if (StatusChanged.IsNotNull())
                  StatusChanged(this, new EventArgs());
          }

          private void RaiseDateChanged()
          {
              if (DateChanged.IsNotNull())
                  DateChanged(this, new EventArgs());
          }
      }
  }
