#region

using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Serialization;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Streams;

#endregion

namespace LANBEREL.PrintDocuments
{
    public class DrawString
    {
        public string Text;

        public System.Drawing.Font Font;

        public System.Drawing.Brush Brush;

        public float X;

        public float Y;

        public DrawString(string text, System.Drawing.Font font, System.Drawing.Brush brush, float x = 10.0f, float y = 0.0f)
        {
            this.Text = text;
            this.Font = font;
            this.Brush = brush;
            this.X = x;
            this.Y = y;
        }

        public DrawString(string text, bool IsBold = false, int fontSize = 12, float x = 10.0f, float y = 0.0f)
        {
            X = x;
            Y = y;
            Brush = new System.Drawing.SolidBrush(System.Drawing.Color.Black);
            Text = text;
            if (IsBold)
            {
                Font = new System.Drawing.Font(new System.Drawing.FontFamily("Times New Roman"), fontSize, System.Drawing.FontStyle.Bold);
            }
            else
            {
                Font = new System.Drawing.Font(new System.Drawing.FontFamily("Times New Roman"), fontSize);
            }
        }

        public static DrawString Create(string text, bool IsBold = false, int fontSize = 12, float x = 10.0f, float y = 0.0f)
        {
            return new DrawString(text, IsBold, fontSize, x, y);
        }
    }

    public class DrawStringCollection : System.Collections.Generic.IEnumerable<DrawString>
    {
        private System.Collections.Generic.List<DrawString> _strings;

        public DrawStringCollection()
        {
            _strings = new System.Collections.Generic.List<DrawString>();
        }

        public DrawStringCollection AddEmpty()
        {
            _strings.Add(DrawString.Create("", false, 12, 10.0f));
            return this;
        }

        public DrawStringCollection Add(string text, bool IsBold = false, int fontSize = 12, float x = 10.0f, float y = 0.0f)
        {
            _strings.Add(DrawString.Create(text, IsBold, fontSize, x, y));
            return this;
        }

        public DrawStringCollection Add(string text, System.Drawing.Font font, float x = 10.0f, float y = 0.0f)
        {
            System.Drawing.Brush brush = new System.Drawing.SolidBrush(System.Drawing.Color.Black);
            _strings.Add(new DrawString(text, font, brush, x, y));
            return this;
        }

        public DrawStringCollection AddForEach<T>(System.Collections.Generic.IEnumerable<T> collection, System.Func<T, string> formatFunc, bool IsBold = false, int fontSize = 12, float x = 10.0f, float y = 0.0f)
        {
            foreach (T item in collection)
            {
                _strings.Add(DrawString.Create(formatFunc(item), IsBold, fontSize, x, y));
            }
            return this;
        }

        public DrawStringCollection AddForEach<T>(System.Collections.Generic.IEnumerable<T> collection, System.Func<T, string> formatFunc, System.Drawing.Font font, bool IsBold = false, float x = 10.0f, float y = 0.0f)
        {
            System.Drawing.Brush brush = new System.Drawing.SolidBrush(System.Drawing.Color.Black);
            foreach (T item in collection)
            {
                _strings.Add(new DrawString(formatFunc(item), font, brush, x, y));
            }
            return this;
        }

        public System.Collections.Generic.IEnumerator<DrawString> GetEnumerator()
        {
            return _strings.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return _strings.GetEnumerator();
        }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
    public partial class ArrayOfUpdateExtensionInfo
    {

        private ArrayOfUpdateExtensionInfoUpdateExtensionInfo[] updateExtensionInfoField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("UpdateExtensionInfo")]
        public ArrayOfUpdateExtensionInfoUpdateExtensionInfo[] UpdateExtensionInfo
        {
            get
            {
                return this.updateExtensionInfoField;
            }
            set
            {
                this.updateExtensionInfoField = value;
            }
        }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public partial class ArrayOfUpdateExtensionInfoUpdateExtensionInfo
    {

        private string fileNameField;

        private string fileSizeField;

        private string fileHashField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string fileName
        {
            get
            {
                return this.fileNameField;
            }
            set
            {
                this.fileNameField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string fileSize
        {
            get
            {
                return this.fileSizeField;
            }
            set
            {
                this.fileSizeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string fileHash
        {
            get
            {
                return this.fileHashField;
            }
            set
            {
                this.fileHashField = value;
            }
        }
    }

    public sealed class TiffPrintService : ITiffPrintService
    {
        private const RegexOptions ops = RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.Singleline | RegexOptions.CultureInvariant;

        private System.Text.Encoding Windows1251Encoding = System.Text.Encoding.GetEncoding("windows-1251");

        private readonly string _wrongDecodingMsg = "Неправильная или неизвестная кодировка";

        private readonly string _notInstalledExceptionMsg = "Модуль печати форм деклараций не обнаружен в системе, либо поврежден.\r\nСкачать модуль можно по ссылке https://www.gnivc.ru/html/Soft/pdf417/pdf417_3_3_2.rar";

        private readonly string _progId = "TAXDOCPrt.TAXDOCPrint2";

        private readonly string _taxNameParam = "Наименование налогового органа-получателя";

        private static Regex tempalteFileNameRegex = new Regex("^(?<knd>\\d{7})_(?<version>\\d{1}\\.\\d{5})_(?<templateVersion>\\d{2})\\.tif$", RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.Singleline | RegexOptions.CultureInvariant);

        private string CacheFilePath
        {
            get
            {
                return Path.Combine(TemplatesDirectory, "cache.xml");
            }
        }

        private string TemplatesDirectory
        {
            get;
        }

        public TiffPrintService(string templatesDirectory)
        {
            TemplatesDirectory = templatesDirectory;
        }

        public bool CanPrintTiff(string knd, string version)
        {
            using (Stream infoFileStream = StreamLocator.GetTempStream())
            {
                using (var cacheFileStream = new FileStream(CacheFilePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    cacheFileStream.StreamCopyTo(infoFileStream);
                }
                infoFileStream.Position = 0L;
                XmlSerializer xmlSerializer = new XmlSerializer(typeof(ArrayOfUpdateExtensionInfo));
                ArrayOfUpdateExtensionInfo updateInfo = (ArrayOfUpdateExtensionInfo)xmlSerializer.Deserialize(infoFileStream);
                return updateInfo.UpdateExtensionInfo.Any(delegate (ArrayOfUpdateExtensionInfoUpdateExtensionInfo info)
                {
                    return IsMatchKndAndVersion(info, knd, version);
                });
            }
        }

        public void Preview(byte[] content, string taxName)
        {
            object obj = null;
            try
            {
                Type typeFromProgID = Type.GetTypeFromProgID(_progId);
                if (typeFromProgID == null)
                {
                    throw new TaxPrintServiceException(_notInstalledExceptionMsg);
                }
                obj = Activator.CreateInstance(typeFromProgID);
                if (obj == null)
                {
                    throw new TaxPrintServiceException(_notInstalledExceptionMsg);
                }
                typeFromProgID.InvokeMember("PrintTiffFolder", BindingFlags.SetProperty, null, obj, new object[] { TemplatesDirectory });
                typeFromProgID.InvokeMember("SetPrintTiffParam", BindingFlags.InvokeMethod, null, obj, new object[] { _taxNameParam, taxName });
                Encoding encoding = content.TryHackEncoding();
                if (encoding == null)
                {
                    throw new TaxPrintServiceException(_wrongDecodingMsg);
                }
                if (encoding.CodePage != 1251)
                {
                    content = System.Text.Encoding.Convert(encoding, Windows1251Encoding, content);
                }
                typeFromProgID.InvokeMember("PreviewData", BindingFlags.Instance | BindingFlags.InvokeMethod, null, obj, new object[] { Windows1251Encoding.GetString(content), 0, null });
            }
            catch (TargetInvocationException ex)
            {
                throw new TaxPrintServiceException(_notInstalledExceptionMsg, ex);
            }
            catch (Exception ex2)
            {
                throw new TaxPrintServiceException(ex2.Message, ex2);
            }
            finally
            {
                if (obj != null)
                {
                    Marshal.ReleaseComObject(obj);
                    obj = null;
                }
            }
        }

        public void Print(Stream taxStream, string TaxName, string onPrinter = "")
        {
            object obj = null;
            try
            {
                Type typeFromProgID = Type.GetTypeFromProgID(_progId);
                if (typeFromProgID == null)
                {
                    throw new TaxPrintServiceException(_notInstalledExceptionMsg);
                }
                obj = Activator.CreateInstance(typeFromProgID);
                if (obj == null)
                {
                    throw new TaxPrintServiceException(_notInstalledExceptionMsg);
                }
                typeFromProgID.InvokeMember("PrintTiffFolder", BindingFlags.SetProperty, null, obj, new object[] { TemplatesDirectory });
                typeFromProgID.InvokeMember("SetPrintTiffParam", BindingFlags.InvokeMethod, null, obj, new object[] { _taxNameParam, TaxName });
                byte[] array = taxStream.ReadAllBytes();
                Encoding encoding = array.TryHackEncoding();
                if (encoding == null)
                {
                    throw new TaxPrintServiceException(_wrongDecodingMsg);
                }
                if (encoding.CodePage != 1251)
                {
                    array = System.Text.Encoding.Convert(encoding, Windows1251Encoding, array);
                }
                try
                {
                    typeFromProgID.InvokeMember("PrintData", BindingFlags.Instance | BindingFlags.InvokeMethod, null, obj, new object[] { Windows1251Encoding.GetString(array), "", onPrinter, 0, null });
                }
                catch (TargetInvocationException ex)
                {
                    throw new InvalidOperationException($"{"Печать невозможна"}: {ex.InnerException.Message}");
                }
            }
            catch (TargetInvocationException ex2)
            {
                throw new TaxPrintServiceException((ex2.InnerException == null) ? ex2.Message : ex2.InnerException.Message, ex2);
            }
            catch (Exception ex3)
            {
                throw new TaxPrintServiceException(ex3.Message, ex3);
            }
            finally
            {
                if (obj != null)
                {
                    Marshal.ReleaseComObject(obj);
                    obj = null;
                }
            }
        }

        private bool IsMatchKndAndVersion(ArrayOfUpdateExtensionInfoUpdateExtensionInfo info, string knd, string version)
        {
            Match match = tempalteFileNameRegex.Match(info.fileName);
            if (!match.Success)
            {
                return false;
            }
            var fileKnd = match.Groups["knd"].Value;
            var fileVersion = match.Groups["version"].Value.TrimEnd(new char[] { '0' });
            return fileKnd == knd && version == fileVersion;
        }
    }
}
