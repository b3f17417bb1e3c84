/*
 * Turns an object into encoded XML bytes, and copies stream content. GetMainDocBytes serializes
 * with XmlSerializer and converts the result to text. It then renames the encoding in that text to
 * match the requested one and re-encodes it. SerializeDocToStream writes that result out, and
 * setEncoding writes a string as windows-1251.
 */
using LANBEREL.Resources.resources;
using System;
using System.IO;
using System.Text;
using System.Xml.Serialization;

namespace LANBEREL.CameralCheckModel.Entities
{
    public interface AbstractDeclaration
    {

    }

    public abstract class AbstractDeclarationProxy<TDeclarationType> : AbstractDeclaration
        where TDeclarationType : AbstractDeclaration
    {
        public delegate void GetXMLBytes(Stream readStream, Stream writeStream);

        /// <summary>
        /// Static fields of a generic class exist once per closed type, so reassigning this
        /// delegate affects only that one declaration type.
        /// </summary>
        public static GetXMLBytes getXMLBytes = new GetXMLBytes(getXMLBytesMethod);

        public static byte[] GetMainDocBytes(object param, Encoding defEcd)
        {
            XmlSerializer xmlSer = new XmlSerializer(param.GetType());
            using (MemoryStream xmlMS = new MemoryStream())
            {
                xmlSer.Serialize(xmlMS, param);
                byte[] xml = xmlMS.ToArray();

                string xmlStr = xml.GetString();
                
                // This compares references, so only the Encoding.UTF8 instance takes the first
                // branch. Any other encoding object gets windows-1251 written into the text.
                if (defEcd == Encoding.UTF8)
                    xmlStr = xmlStr.Replace("windows-1251", "utf-8");
                else
                    xmlStr = xmlStr.Replace("utf-8", "windows-1251");

                return xmlStr.GetBytes(defEcd);
            }
        }

        public static void getXMLBytesMethod(Stream readStream, Stream writeStream)
        {
            // The buffer is sized from Length, so the stream must support Length, and reading
            // starts at its current position.
            byte[] bytes = new byte[readStream.Length];
            readStream.Read(bytes, 0, bytes.Length);
            writeStream.Write(bytes, 0, bytes.Length);
        }

        public static void SerializeDocToStream(Stream writeStream, object param, Encoding defEcd)
        {
            byte[] bytes;

            bytes = GetMainDocBytes(param, defEcd);

            writeStream.Write(bytes, 0, bytes.Length);
        }
    }

    public static class AbstractDeclarationExt
    {
        public static void setEncoding(this Stream stream, string str)
        {
            byte[] bytes = str.GetBytes(Encoding.GetEncoding("windows-1251"));
            stream.Write(bytes, 0, bytes.Length);
        }
    }
}
