/*
 * Disposable handle over KLADR data that is opened from a path or loaded from a stream, with
 * optional KladrOptions. Open and Load return an IKladr, so calls can chain. Domain and street
 * queries take an optional name predicate and a DomainLoad or StreetLoad mask that picks which
 * parts to load. LoadDomain and LoadStreet take the same masks for a single entity. ForRegion
 * narrows domain queries to one byte-sized region code.
 */
using TORDALOR.Repository.KLADR.Entities;
using System;
using System.Collections.Generic;
using System.IO;

namespace TORDALOR.Repository.KLADR {
  public interface IKladr : IDisposable {
    DateTime ActualDate { get; }
    double FormatVersion { get; }
    IKladr Open(string path);
    IKladr Open(string path, KladrOptions options);
    IKladr Load(Stream kladrFile);
    IKladr Load(Stream kladrFile, KladrOptions options);
    void LoadDomain(Domain domain, DomainLoad load);
    void LoadStreet(Street street, StreetLoad load);
    IEnumerable<Abbreviation> GetAbbreviations();
    IEnumerable<Domain> GetRegions();
    IEnumerable<Domain> GetRegions(DomainLoad load);
    /// <summary>
    /// Предоставляет список населенных пунктов для заданного региона
    /// <param name="regionCode">Код региона предоставляющего список подчиненных ему населенных пунктов</param>
    /// </summary>
    IRegionSubjections ForRegion(byte regionCode);
    IEnumerable<Domain> GetDomains();
    IEnumerable<Domain> GetDomains(DomainLoad load);
    IEnumerable<Domain> GetDomains(Func<string, bool> nameSelector);
    IEnumerable<Domain> GetDomains(Func<string, bool> nameSelector, DomainLoad load);
    IEnumerable<Street> GetStreets();
    IEnumerable<Street> GetStreets(StreetLoad load);
    IEnumerable<Street> GetStreets(Func<string, bool> nameSelector);
    IEnumerable<Street> GetStreets(Func<string, bool> nameSelector, StreetLoad load);
  }
}
