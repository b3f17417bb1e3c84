/*
 * Declares the flag set a package reports through GetDistortMode, the IPackage contract for a set
 * of PackageFile entries, and a table of fixed XML entry names. IPackage can be enumerated over
 * its files and disposed. Besides reading, unwrapping, editing and writing the set, it offers
 * lookup by name and separate getters for several description files.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using LANBEREL.Tax.Repository;
using LANBEREL.Tax.Repository.Enums;
using LANBEREL.Tax.Transport.Packages.Xml;
using LANBEREL.Tax.Transport.Repository.Properties;
using LANBEREL.Tax.Transport.Xml;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Misc;
using ICSharpCode.SharpZipLib.Zip;
using System.Security.Cryptography.X509Certificates;


namespace LANBEREL.Tax.Transport
{
    /// <summary>
    /// Because of [Flags] and the power-of-two values, modes combine bitwise: DeleteFiles |
    /// AddFiles is 5, and None (0) means no flag is set. A new member needs the next free bit,
    /// 4096.
    /// </summary>
    [Flags]
    public enum DistortMode
    {
        None = 0,
        DeleteFiles = 1,
        AddBrokenLinks = 2,
        AddFiles = 4,
        InvertCrypt = 8,
        InvertZip = 16,
        AddSigns = 32,
        DeleteSigns = 64,
        DistortSigns = 128,
        DistortTaxDesc = 256,
        DistortTaxDescKnd = 512,
        DistortTaxDescCodes = 1024,
        DistortTaxDescYearPeriodCorrNum = 2048,
    }
}

namespace LANBEREL.Tax.Transport.Packages
{
    public interface IPackage : IEnumerable<PackageFile>, IDisposable
    {
        void AddFile(PackageFile file);
        IPackage Clone();
        int FilesCount { get; }
        PackageFile GetDescriptionFile();
        IEnumerator<PackageFile> GetEnumerator();
        PackageFile GetErrorDescriptionFile();
        PackageFile GetFile(string name);
        PackageFile GetIonQueryDescriptionFile();
        PackageFile GetLetterDescriptionFile();
        PackageFile GetNdfl2Description();
        PackageFile GetTaxDescriptionFile();
        void Read(Stream inStream);
        void ReadUnwrapped(Stream inStream, X509Certificate2 cert);
        bool RemoveFile(PackageFile file);
        void Reset();
        PackageFile this[string name] { get; }
        void Unwrap(X509Certificate2 cert);
        void Write(Stream outStream);


        DistortMode GetDistortMode();

        void CheckPackageRestrictions(Stream zip);
    }

    /// <summary>
    /// These are compile-time constants, and const values are copied into every assembly that uses
    /// them. Changing a name therefore takes effect in a referencing assembly only after that
    /// assembly is rebuilt.
    /// </summary>
    public static class PackageFileNames
    {
        public const string DescriptionFileName = "packageDescription.xml";
        public const string TaxDescriptionFileName = "TR_DEKL.xml";
        public const string LetterDescriptionFileName = "TR_PISRAS.xml";
        public const string IonQueryDescriptionFileName = "TR_ZAPION.xml";
        public const string ErrorDescriptionFileName = "TR_SOSH.xml";
        public const string Ndfl2DescriptionFileName = "TR_NDFL2.xml";
        public const string StatementDescriptionFileName = "TR_ZVLRPOK.xml";
        public const string DocumentDescriptionFileName = "TR_INFSOOB.xml";
        public const string BankToGniNoteDescriptionFileName = "TR_FVBG.xml";
        public const string ProvCertDocDescriptionFileName = "TR_PROTDOC.xml";
        public const string InfSoobDescriptionFileName = "TR_ISUEDOSF.xml";
    }
}
