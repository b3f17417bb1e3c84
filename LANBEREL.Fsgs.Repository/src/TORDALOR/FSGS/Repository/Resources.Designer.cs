using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Resources;

namespace TORDALOR.FSGS.Repository
{
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [DebuggerNonUserCode]
    internal class Resources
    {
        private static ResourceManager resourceMan;
        private static CultureInfo resourceCulture;

        internal Resources()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("TORDALOR.FSGS.Repository.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static string Context_SignCreate
        {
            get { return ResourceManager.GetString("Context_SignCreate", resourceCulture); }
        }

        internal static string ArithLogicControlType_Optional
        {
            get { return ResourceManager.GetString("ArithLogicControlType_Optional", resourceCulture); }
        }

        internal static string ArithLogicControlType_Required
        {
            get { return ResourceManager.GetString("ArithLogicControlType_Required", resourceCulture); }
        }

        internal static string ControlCheckResultType_Error
        {
            get { return ResourceManager.GetString("ControlCheckResultType_Error", resourceCulture); }
        }

        internal static string ControlCheckResultType_Success
        {
            get { return ResourceManager.GetString("ControlCheckResultType_Success", resourceCulture); }
        }

        internal static string ControlCheckResultType_Unknown
        {
            get { return ResourceManager.GetString("ControlCheckResultType_Unknown", resourceCulture); }
        }

        internal static string documentExchange
        {
            get { return ResourceManager.GetString("documentExchange", resourceCulture); }
        }

        internal static string ErrBetweenFilesAndDescription
        {
            get { return ResourceManager.GetString("ErrBetweenFilesAndDescription", resourceCulture); }
        }

        internal static string ErrCertificateNotFound
        {
            get { return ResourceManager.GetString("ErrCertificateNotFound", resourceCulture); }
        }

        internal static string ErrCreatingPackageDescription
        {
            get { return ResourceManager.GetString("ErrCreatingPackageDescription", resourceCulture); }
        }

        internal static string ErrDateFormat
        {
            get { return ResourceManager.GetString("ErrDateFormat", resourceCulture); }
        }

        internal static string ErrDecryptingPackageFile
        {
            get { return ResourceManager.GetString("ErrDecryptingPackageFile", resourceCulture); }
        }

        internal static string ErrFileHasNoContent
        {
            get { return ResourceManager.GetString("ErrFileHasNoContent", resourceCulture); }
        }

        internal static string ErrLoadFromFile
        {
            get { return ResourceManager.GetString("ErrLoadFromFile", resourceCulture); }
        }

        internal static string ErrLoadFromStream
        {
            get { return ResourceManager.GetString("ErrLoadFromStream", resourceCulture); }
        }

        internal static string ErrNoDescriptionFile
        {
            get { return ResourceManager.GetString("ErrNoDescriptionFile", resourceCulture); }
        }

        internal static string ErrNoDescriptionSignatureFile
        {
            get { return ResourceManager.GetString("ErrNoDescriptionSignatureFile", resourceCulture); }
        }

        internal static string ErrNoPackageFile
        {
            get { return ResourceManager.GetString("ErrNoPackageFile", resourceCulture); }
        }

        internal static string ErrNoPackageFileWithID
        {
            get { return ResourceManager.GetString("ErrNoPackageFileWithID", resourceCulture); }
        }

        internal static string ErrPackageFileContent
        {
            get { return ResourceManager.GetString("ErrPackageFileContent", resourceCulture); }
        }

        internal static string ErrParsingGUID
        {
            get { return ResourceManager.GetString("ErrParsingGUID", resourceCulture); }
        }

        internal static string ErrParsingPackageDescription
        {
            get { return ResourceManager.GetString("ErrParsingPackageDescription", resourceCulture); }
        }

        internal static string ErrSignCertNotFound
        {
            get { return ResourceManager.GetString("ErrSignCertNotFound", resourceCulture); }
        }

        internal static string ErrSigningPackageFile
        {
            get { return ResourceManager.GetString("ErrSigningPackageFile", resourceCulture); }
        }

        internal static string SignCreate_CertNotQualified
        {
            get { return ResourceManager.GetString("SignCreate_CertNotQualified", resourceCulture); }
        }
    }
}
