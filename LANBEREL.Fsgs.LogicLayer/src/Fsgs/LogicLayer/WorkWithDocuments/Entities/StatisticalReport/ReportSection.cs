/*
 * Wraps one deserialized ReportSectionXML as a section with change notification. Code reads and
 * writes straight through, and Rows builds a row wrapper around the whole section object on first
 * access.
 */
using System.ComponentModel;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Entities.StatisticalReport
{
  public class ReportSection : IReportSection, INotifyPropertyChanged
  {
    private ReportSectionXML _reportSectionXML;
    private IReportRows _reportRows;

    public event PropertyChangedEventHandler PropertyChanged;

    public ReportSection ( ReportSectionXML reportSectionXML )
    {
      _reportSectionXML = reportSectionXML;
    }

    public ulong Code
    {
      get
      {
        return _reportSectionXML.Code;
      }
      set
      {
        _reportSectionXML.Code = value;
        OnPropertyChanged( "Code" );
      }
    }

    public IReportRows Rows
    {
      get
      {
        // The row wrapper receives the section object itself, not just its rows.
        if ( _reportRows.IsNull() )
        {
          _reportRows = new ReportRows( _reportSectionXML );
        }

        return _reportRows;
      }
      set
      {
        _reportRows = value;
        OnPropertyChanged( "Rows" );
      }
    }

    /// <summary>
    /// Reports only the XML object's own flag. Replacing Rows through the setter does not change
    /// it.
    /// </summary>
    public bool HasChanges
    {
      get { return _reportSectionXML.HasChanges; }
    }

    protected void OnPropertyChanged ( string name )
    {
      var handler = PropertyChanged;

      if ( handler != null )
      {
        handler( this, new PropertyChangedEventArgs( name ) );
      }
    }
  }
}
