/*
 * Wraps a deserialized StatisticalReportXML object as an editable, change-notifying report and
 * turns it back into an XElement. Scalar properties read and write straight through to the XML
 * object, while Title and Sections are wrapper objects built on first access. SaveToXml copies the
 * wrapper contents back into the XML object's arrays before serializing it.
 * GetPreviousPeriodAndYear works out the period and year that come before the current Period and
 * Year.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;
using LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Entities.StatisticalReport;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Entities
{
  public class StatReportImplementation : IStatisticalReport, INotifyPropertyChanged
  {
    /// <summary>
    /// Backing object for every scalar property; SaveToXml also overwrites its Title and Sections
    /// arrays.
    /// </summary>
    private StatisticalReportXML _statisticalReportXML;
    private IReportTitle _reportTitle;
    private IReportSections _reportSections;

    public event PropertyChangedEventHandler PropertyChanged;

    public StatReportImplementation ( StatisticalReportXML statisticalReportXML )
    {
      _statisticalReportXML = statisticalReportXML;
    }

    public ulong Code
    {
      get
      {
        return _statisticalReportXML.Code;
      }
      set
      {
        _statisticalReportXML.Code = value;
        OnPropertyChanged( "Code" );
      }
    }

    public uint Form
    {
      get
      {
        return _statisticalReportXML.Form;
      }
      set
      {
        _statisticalReportXML.Form = value;
        OnPropertyChanged( "Form" );
      }
    }

    public string Shifr
    {
      get
      {
        return _statisticalReportXML.Shifr;
      }
      set
      {
        _statisticalReportXML.Shifr = value;
        OnPropertyChanged( "Shifr" );
      }
    }

    public string Year
    {
      get
      {
        return _statisticalReportXML.Year;
      }
      set
      {
        _statisticalReportXML.Year = value;
        OnPropertyChanged( "Year" );
      }
    }

    public string Period
    {
      get
      {
        return _statisticalReportXML.Period;
      }
      set
      {
        _statisticalReportXML.Period = value;
        OnPropertyChanged( "Period" );
      }
    }

    public string Version
    {
      get
      {
        return _statisticalReportXML.Version;
      }
      set
      {
        _statisticalReportXML.Version = value;
        OnPropertyChanged( "Version" );
      }
    }

    public string FormatVersion
    {
      get
      {
        return _statisticalReportXML.FormatVersion;
      }
      set
      {
        _statisticalReportXML.FormatVersion = value;
        OnPropertyChanged( "FormatVersion" );
      }
    }

    /// <summary>
    /// Built on first read from the XML title items. A wrapper assigned through the setter is not
    /// copied into the XML object until SaveToXml runs.
    /// </summary>
    public IReportTitle Title
    {
      get
      {
        if ( _reportTitle.IsNull() )
        {
          _reportTitle = new ReportTitle( _statisticalReportXML.Title.Item );
        }

        return _reportTitle;
      }
      set
      {
        _reportTitle = value;
        OnPropertyChanged( "Title" );
      }
    }

    public IReportSections Sections
    {
      get
      {
        if ( _reportSections.IsNull() )
        {
          _reportSections = new ReportSections( _statisticalReportXML.Sections.Section );
        }

        return _reportSections;
      }
      set
      {
        _reportSections = value;
        OnPropertyChanged( "Sections" );
      }
    }

    /// <summary>
    /// Reading Title and Sections here creates their wrappers if they do not exist yet.
    /// </summary>
    public bool HasChanges
    {
      get { return _statisticalReportXML.HasChanges || Title.HasChanges || Sections.HasChanges; }
    }

    /// <summary>
    /// Mutates the wrapped XML object. Its title and section arrays are replaced with fresh copies
    /// taken from the wrappers before serialization.
    /// </summary>
    public XElement SaveToXml()
    {
      using ( var memoryStream = new MemoryStream() )
      {
        // Code page 1251 sets the byte encoding and the encoding named in the XML declaration of
        // the serialized output.
        var writerSettings = new XmlWriterSettings
        {
          Encoding = Encoding.GetEncoding( 1251 )
        };

        using ( var writer = XmlWriter.Create( memoryStream, writerSettings ) )
        {
          _statisticalReportXML.Title.Item = CreateTitleItemsXml();
          _statisticalReportXML.Sections.Section = CreateSectionsXml();
          var serializer = new XmlSerializer( typeof( StatisticalReportXML ) );
          serializer.Serialize( writer, _statisticalReportXML );
          // Closing flushes the writer's buffered output into the stream, and the rewind that
          // follows lets the reader start from the first byte.
          writer.Close();
          memoryStream.Position = 0;

          using ( var reader = XmlReader.Create( memoryStream ) )
          {
            // Skips the XML declaration so that XElement.Load starts at the root element.
            reader.MoveToContent();
            return XElement.Load( reader );
          }
        }
      }
    }

    /// <summary>
    /// Period is read as two two-digit halves, a group and a number. For example, "0203" gives
    /// "0202" in the same year. "0201" gives "0202" in the year before. "5601" gives "5653" in the
    /// year before, and "3605" gives "3601" in the same year.
    /// </summary>
    public void GetPreviousPeriodAndYear( out string period, out int year )
    {
      // Year must hold an integer, or Convert throws.
      var currentYear = Convert.ToInt32( Year );

      var currentPeriod = Period;

      if ( string.IsNullOrEmpty( currentPeriod ) )
      {
        period = string.Empty;
        year = currentYear;
        return;
      }

      // Any period that is not exactly four characters yields an empty period and leaves the year
      // unchanged.
      if ( currentPeriod.Length != 4 )
      {
        period = string.Empty;
        year = currentYear;
        return;
      }

      var periodGroup = currentPeriod.Substring( 0, 2 );
      var periodNumber = currentPeriod.Substring( 2, 2 );
      // Parsed before the group checks, so a non-numeric second half throws here.
      var periodIndex = Convert.ToInt32( periodNumber );

      if ( periodNumber == "01" )
      {
        year = currentYear - 1;

        switch ( periodGroup )
        {
          case "01":
            period = currentPeriod;
            break;
          case "02":
            period = "0202";
            break;
          case "04":
            period = "0404";
            break;
          case "12":
            period = "1212";
            break;
          case "36":
            period = "3636";
            break;
          case "56":
            period = "5653";
            break;
          // An unknown group in a first period still moves the year back, but the period comes out
          // empty.
          default:
            period = string.Empty;
            break;
        }
      }
      else
      {
        year = currentYear;

        switch ( periodGroup )
        {
          case "36":
            period = "3601";
            break;
          case "56":
            period = "5601";
            break;
          default:
            // Keeps the group and formats the number minus one as two digits, so "1207" becomes
            // "1206".
            period = periodGroup + ( periodIndex - 1 ).ToString( "00" );
            break;
        }
      }
    }

    protected void OnPropertyChanged ( string name )
    {
      var handler = PropertyChanged;

      if ( handler != null )
      {
        handler( this, new PropertyChangedEventArgs( name ) );
      }
    }

    private ReportTitleItemXML[] CreateTitleItemsXml ()
    {
      var result = new List<ReportTitleItemXML>();

      foreach ( IReportTitleItem item in Title )
      {
        result.Add( new ReportTitleItemXML
        {
          Name = item.Name,
          Value = item.Value
        } );
      }

      return result.ToArray();
    }

    private ReportSectionXML[] CreateSectionsXml ()
    {
      var result = new List<ReportSectionXML>();

      foreach ( IReportSection section in Sections )
      {
        var rowsXML = CreateSectionRowsXml( section );

        result.Add( new ReportSectionXML
        {
          Code = section.Code,
          Rows = rowsXML.ToArray()
        } );
      }

      return result.ToArray();
    }

    private List<ReportRowXML> CreateSectionRowsXml ( IReportSection section )
    {
      var result = new List<ReportRowXML>();

      foreach ( IReportRow row in section.Rows )
      {
        var colsXML = new List<ReportColXML>();

        foreach ( IReportCell cell in row.Cells )
        {
          // Cells with a null or empty value are not written.
          if ( !string.IsNullOrEmpty( cell.Value ) )
          {
            colsXML.Add( new ReportColXML
            {
              Code = cell.Code,
              Value = cell.Value
            } );
          }
        }

        // Only the first row with a given Code, S1, S2 and S3 is kept. A skipped empty occurrence
        // does not block a later one with the same key.
        if ( result.Any( r => r.Code == row.Code && r.S1 == row.S1 && r.S2 == row.S2 && r.S3 == row.S3 ) == false )
        {
          // A row is written only if it has at least one non-empty cell or at least one non-empty
          // S1, S2 or S3.
          if ( colsXML.Any() || !string.IsNullOrEmpty( row.S1 ) || !string.IsNullOrEmpty( row.S2 ) || !string.IsNullOrEmpty( row.S3 ) )
          {
            result.Add( new ReportRowXML
              {
                Code = row.Code,
                Cells = colsXML.ToArray(),
                S1 = row.S1,
                S2 = row.S2,
                S3 = row.S3
              } );
          }
        }
      }

      return result;
    }
  }
}
