// Stand-in for the address classifier reader: the layout of kladr.dat is not in the commit, so this
// opens the file and holds it, and answers with no regions, domains or streets.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using TORDALOR.Repository.KLADR.Entities;

namespace TORDALOR.Repository.KLADR {
  /// <summary>
  /// Serves as both IKladr and IRegionSubjections, which lets ForRegion answer with the same
  /// object.
  /// </summary>
  public class Kladr : IKladr, IRegionSubjections {
    /// <summary>
    /// Stream held from Load until Dispose; nothing here reads from it.
    /// </summary>
    private Stream _data;

    /// <summary>
    /// The instance built here only starts Open; the caller gets the new object that Load creates.
    /// </summary>
    public static IKladr Create(string path, KladrOptions options) {
      return new Kladr().Open(path, options);
    }

    public DateTime ActualDate { get; private set; }

    public double FormatVersion { get; private set; }

    public IKladr Open(string path) {
      return Open(path, default(KladrOptions));
    }

    /// <summary>
    /// File.OpenRead throws for a missing path, and the opened file stays open until the returned
    /// object is disposed. ActualDate is the file's last write time in local time, not read from
    /// its content, and FormatVersion stays 0.
    /// </summary>
    public IKladr Open(string path, KladrOptions options) {
      var kladr = (Kladr)Load(File.OpenRead(path), options);
      kladr.ActualDate = File.GetLastWriteTime(path);
      return kladr;
    }

    public IKladr Load(Stream kladrFile) {
      return Load(kladrFile, default(KladrOptions));
    }

    /// <summary>
    /// Returns a new instance that owns kladrFile; the receiver is left unchanged and options is
    /// not read.
    /// </summary>
    public IKladr Load(Stream kladrFile, KladrOptions options) {
      return new Kladr { _data = kladrFile };
    }

    public void LoadDomain(Domain domain, DomainLoad load) {
    }

    public void LoadStreet(Street street, StreetLoad load) {
    }

    public IEnumerable<Abbreviation> GetAbbreviations() {
      return Enumerable.Empty<Abbreviation>();
    }

    /// <summary>
    /// Every query, whatever its load flag or name selector, ends in GetDomains or GetStreets and
    /// yields an empty sequence; selectors are never called.
    /// </summary>
    public IEnumerable<Domain> GetRegions() {
      return GetDomains();
    }

    public IEnumerable<Domain> GetRegions(DomainLoad load) {
      return GetDomains();
    }

    /// <summary>
    /// regionCode has no effect: the same object comes back, so subject queries give the same empty
    /// results.
    /// </summary>
    public IRegionSubjections ForRegion(byte regionCode) {
      return this;
    }

    public IEnumerable<Domain> GetDomains() {
      return Enumerable.Empty<Domain>();
    }

    public IEnumerable<Domain> GetDomains(DomainLoad load) {
      return GetDomains();
    }

    public IEnumerable<Domain> GetDomains(Func<string, bool> nameSelector) {
      return GetDomains();
    }

    public IEnumerable<Domain> GetDomains(Func<string, bool> nameSelector, DomainLoad load) {
      return GetDomains();
    }

    public IEnumerable<Street> GetStreets() {
      return Enumerable.Empty<Street>();
    }

    public IEnumerable<Street> GetStreets(StreetLoad load) {
      return GetStreets();
    }

    public IEnumerable<Street> GetStreets(Func<string, bool> nameSelector) {
      return GetStreets();
    }

    public IEnumerable<Street> GetStreets(Func<string, bool> nameSelector, StreetLoad load) {
      return GetStreets();
    }

    public IEnumerable<Domain> GetSubjectedDomains() {
      return GetDomains();
    }

    public IEnumerable<Domain> GetSubjectedDomains(DomainLoad load) {
      return GetDomains();
    }

    public IEnumerable<Domain> GetSubjectedDomains(Func<string, bool> nameSelector) {
      return GetDomains();
    }

    public IEnumerable<Domain> GetSubjectedDomains(Func<string, bool> nameSelector, DomainLoad load) {
      return GetDomains();
    }

    /// <summary>
    /// Setting _data to null makes a second Dispose do nothing.
    /// </summary>
    public void Dispose() {
      if (_data != null) {
        _data.Dispose();
        _data = null;
      }
    }
  }
}
