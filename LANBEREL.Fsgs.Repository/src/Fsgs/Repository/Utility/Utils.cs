/*
 * Serializes and deserializes XML classes to and from package file contents, byte arrays and
 * streams. It also generates identifiers in the 32-character form and maps a package version
 * string to PackageVersion. PackageFileToXml and DeserializeXml read with XmlSerializer, while
 * XmlToByteArray writes indented Windows-1251 XML.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using LANBEREL.Fsgs.DAL.Enums;
using LANBEREL.Fsgs.Repository.Infrastructure;
using LANBEREL.Fsgs.Repository.Packaging;
using LANBEREL.Utility.Common;
using System.Security.Cryptography;
using Microsoft.Win32;

using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.EnumExtensions;

namespace LANBEREL.Fsgs.Repository.Utility
{
    /// <summary>
    /// Статический класс для всяких вспомогательных функций
    /// </summary>
    public static class Utils
    {
        public static T PackageFileToXml<T>(this PackageFile file) 
            where T: class
        {
            // A null file gives null, while a file without content throws FsgsException naming the
            // file.
            if(file==null)
            {
                return null;
            }
            if(!file.HaveContent)
            {
                throw new FsgsException(string.Format(LANBEREL.Resources.Fsgs.Text.ErrFileHasNoContent, file.Name));
            }
            using (var ms = new MemoryStream(file.Content))
            {
                var reader = XmlReader.Create(ms);
                var ser = new XmlSerializer(typeof (T));
                return (T) ser.Deserialize(reader);
            }
        }

        public static byte[] XmlToByteArray<T>(T inMemoryXml) where T: class
        {
	        if (inMemoryXml == null)
                throw new ArgumentNullException("inMemoryXml");

				using(MemoryStream stream = new MemoryStream())
				{
					// The output uses Windows-1251 encoding, three-space indentation and platform
					// newlines.
					var writer = XmlWriter.Create(stream, new XmlWriterSettings() 
					{ 
						Encoding = Encodings.Windows1251, 
						Indent = true,
						IndentChars = "   ",
						NewLineHandling = NewLineHandling.Replace,
						NewLineChars = Environment.NewLine
					});
					var ser = new XmlSerializer(typeof(T));

                    // The empty prefix-to-namespace mapping stops the serializer from writing the
                    // xsi and xsd namespace declarations on the root element.
                    XmlSerializerNamespaces oNamespaces = new XmlSerializerNamespaces(); 
                    oNamespaces.Add(string.Empty, string.Empty);
         
                    ser.Serialize(writer, inMemoryXml, oNamespaces);  
					stream.Flush();
					return stream.ToArray();
				}
        }

        public static T DeserializeXml<T>(Stream s) where T : class
        {
            // A null stream gives null rather than an exception.
            if (s == null)
                return null;
            XmlReader reader = XmlReader.Create(s);
            var serializer = new XmlSerializer(typeof(T));
            return (T)serializer.Deserialize(reader);
        }

        public static string GenerateNewUuid()
        {
            // Produces 32 lowercase hex characters, the form used in package names.
            return Guid.NewGuid().ToFsgsUuid();
        }

        public static PackageVersion GetPackageVersion(string version)
        {
            if (string.IsNullOrEmpty(version))
            {
                throw new ArgumentNullException("version");
            }
            // Only the description of Ver_1_1 is accepted. Any other string throws
            // NotSupportedException, and null or empty throws ArgumentNullException.
            if (version == PackageVersion.Ver_1_1.ToDescription())
            {
                return PackageVersion.Ver_1_1;
            }
            throw new NotSupportedException(string.Format("Package version \"{0}\" is not supported", version));
        }
    }
}
