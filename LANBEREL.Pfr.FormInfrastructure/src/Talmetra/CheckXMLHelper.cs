/*
 * Loads a native XML-checking library from a given folder at runtime and turns four of its exports
 * into delegates through LoadLibrary and GetProcAddress. The constructor loads the module and
 * calls the library's init export on the UI dispatcher, but only while the static init flag is
 * unset. Check serializes validation under a static lock and runs it on the UI dispatcher, writing
 * error and warning counts and a log path onto the checked object. Disposing frees the module and
 * clears the static flag, so the next instance initializes the library again.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Threading;
using LANBEREL.Pfr.Repository;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Log.Log4Net;
using LANBEREL.Utility.WPF;
using System.IO;


namespace LANBEREL.Pfr.FormInfrastructure.Talmetra
{
	public class CheckXMLHelper :IChecker,IDisposable
	{
        private static readonly ILog log = Logger.GetLog(typeof(CheckXMLHelper));
        #region Real checkxml delegates 

        /// <summary>
        /// Combined with CheckXMLFolder in DllPath to form the full path given to LoadLibrary.
        /// </summary>
        private static string _dllName = "CPSNXML.dll";

        public static String DllName
        {
            get
            {
                return _dllName;
            }
        }

        #endregion

		#region Save to temp
		private readonly string _checkXmlPath;

	 	#endregion 

		#region Protected properties
		private string CheckXMLFolder { get; set; }
		private string DllPath {
			get
			{
				return Path.Combine(CheckXMLFolder, DllName);
			}
		}
		#endregion

		#region Dll functions delegates


		/// <summary>
		/// InitHelper always passes 0 for hWnd and the library folder as rootDir; a nonzero return
		/// is treated as failure.
		/// </summary>
		private delegate Int32 InitCheckXMLLibraryDelegate(Int32 hWnd, string rootDir);

		/// <summary>
		/// DoCheck treats any nonzero return as failure and reads the error and warning counts from
		/// the out parameters.
		/// </summary>
		private delegate Int32 CheckFileDelegate(string filePath, out UInt32 errorNumber, out UInt32 warningNumber);

		/// <summary>
		/// logFile is a buffer owned by the caller that the function fills, and logLength is its
		/// size in characters.
		/// </summary>
		private delegate Int32 GetLogFileInfoDelegate(string filePath,[MarshalAs(UnmanagedType.LPTStr)]string logFile, Int32 logLength, bool fullPath);

		private delegate Int32 FreeLibDelegate();

		[DllImport("kernel32.dll")]
		private static extern int LoadLibrary([MarshalAs(UnmanagedType.LPStr)]string lpLibFileName);

		[DllImport("kernel32.dll")]
		private static extern IntPtr GetProcAddress(int hModule, [MarshalAs(UnmanagedType.LPStr)]string lpProcName);

		[DllImport("kernel32.dll")]
		private static extern bool FreeLibrary(int hModule);
		#endregion

		#region Dll functions delegates pointers

		private event InitCheckXMLLibraryDelegate InitCheckXMLLibraryProxy;
		private event CheckFileDelegate CheckFileProxy;
		private event GetLogFileInfoDelegate GetLogFileInfoProxy;
		private event FreeLibDelegate FreeLib;
		#endregion
		#region Double loading

		/// <summary>
		/// Static, so it is shared by all instances: it is set after a successful init and cleared
		/// by Dispose.
		/// </summary>
		private static bool _dllInitialized = false;

	    private static string _errorInitPath = null;

	   

		#endregion

		#region Private fields
		/// <summary>
		/// Module handle stored as int; 0 means no module is loaded.
		/// </summary>
		private int hModule = 0;
		private bool _disposed;
	    #endregion
        /// <summary>
        /// Static, so Check calls from every instance run one at a time.
        /// </summary>
        private static Object _locker = new object();
		

		public CheckXMLHelper(string checkXmlPath)
		{
            string helperXmlPath = checkXmlPath;
		    // The comparison ignores case, and a null path matches while _errorInitPath is null,
		    // so the constructor then returns without loading anything.
		    if (string.Equals(helperXmlPath, _errorInitPath, StringComparison.CurrentCultureIgnoreCase))
		    {
		        return;
		    }

		    try
		    {
                InitHelper(helperXmlPath);
                _errorInitPath = null;
		    }
		    catch (Exception ex)
		    {
		        throw new NotImplementedException(ex.Message);
		    }
			
		}

		~CheckXMLHelper()
		{
			Dispose(false);
		}

		public void Dispose()
		{
			Dispose(true);
		}
		private void Dispose(bool dispose)
		{
			try
			{
				// FreeLibrary runs only when a module was actually loaded.
				if (hModule > 0)
				{
					FreeLibrary(hModule);
					// Resetting the shared flag makes the next InitHelper call cpsnInitLib again.
					_dllInitialized = false;
				}
			}
			finally
			{
				_disposed = true;
				InitCheckXMLLibraryProxy = null;
				CheckFileProxy = null;
				GetLogFileInfoProxy = null;
				hModule = 0;
				GC.SuppressFinalize(this);
			}
		}

		private void InitHelper(string checkXMLFolder)
		{
			if (string.IsNullOrEmpty(checkXMLFolder))
			{
				throw new ArgumentNullException("checkXMLFolder");
			}
			CheckXMLFolder = checkXMLFolder;

			// LoadLibrary returns 0 on failure, which the following check turns into a
			// PFRException.
			hModule = LoadLibrary(DllPath);

			if (hModule <= 0)
				throw new PFRException("Error loading dll " + DllPath);

			IntPtr initLibProc = GetProcAddress(hModule, "cpsnInitLib");
			InitCheckXMLLibraryProxy = (InitCheckXMLLibraryDelegate)Marshal.GetDelegateForFunctionPointer(initLibProc, typeof(InitCheckXMLLibraryDelegate));

			// If another instance has already initialized the library in this process, the init
			// call is skipped.
			if (!_dllInitialized)
			{
				int initResult = 0;
				// The call blocks until the dispatcher has run it, and initResult is filled in
				// through the lambda's closure.
				UIThreadDispatcher.Instance.Invoke(
					new Action(() => { initResult = InitCheckXMLLibraryProxy(0, CheckXMLFolder); }));

				if (initResult != 0)
                {
					throw new PFRException("Error initializing CheckXML ");
                    
                }
			
				_dllInitialized = true;
			}

			IntPtr validateProc = GetProcAddress(hModule, "cpsnValidate");
			CheckFileProxy = (CheckFileDelegate)Marshal.GetDelegateForFunctionPointer(validateProc, typeof(CheckFileDelegate));

			IntPtr getLogFileNameProc = GetProcAddress(hModule, "cpsnGetLogFileName");
			GetLogFileInfoProxy = (GetLogFileInfoDelegate)Marshal.GetDelegateForFunctionPointer(getLogFileNameProc, typeof(GetLogFileInfoDelegate));

			IntPtr freeLibProc = GetProcAddress(hModule, "cpsnFreeLib");
			FreeLib = (FreeLibDelegate)Marshal.GetDelegateForFunctionPointer(freeLibProc, typeof(FreeLibDelegate));

		}

		public void DoCheck(IPFRCheckable checkObject)
		{
			EnsureObjectNotDisposed();
			if (CheckFileProxy == null)
				throw new Exception("CheckFileProxy");
			uint errors = 0,
				 warnings = 0;
			// For example, a call that returns 0 with errors 2 and warnings 5 stores 5 in
			// CheckWarningNumber and 2 in CheckErrorNumber.
			int checkResult = CheckFileProxy(checkObject.FilePath, out errors, out warnings);
			if (checkResult != 0)
				throw new PFRException("Error checking file " + checkObject.FilePath);
			checkObject.CheckWarningNumber = warnings;
			checkObject.CheckErrorNumber = errors;
			if (GetLogFileInfoProxy == null)
				return;
			// Creates a buffer of 256 spaces that the native call overwrites with the log file
			// path.
			string logpath = new String(' ', 256);
			GetLogFileInfoProxy(checkObject.FilePath, logpath, 256, true);
			// TrimEnd with an empty array removes trailing whitespace, so the unused padding
			// spaces are dropped.
			logpath = logpath.TrimEnd(new char[0]);
			// Re-encodes the string as UTF-16 bytes and decodes those bytes with code page 1251.
			checkObject.CheckLogPath = Encoding.GetEncoding(1251).GetString(Encoding.Unicode.GetBytes(logpath));
		
		}

		private void EnsureObjectNotDisposed()
		{
			if (_disposed != false)
				throw new ObjectDisposedException(typeof (CheckXMLHelper).ToString());

		}

        // serial invoke
        public void Check(IPFRCheckable checkObject)
        {
            lock (_locker)
            {
                // The dispatcher runs DoCheck synchronously at Normal priority while the lock is
                // held.
                ThreadExtensions.Invoke(UIThreadDispatcher.Instance, new Action(() => DoCheck(checkObject)), DispatcherPriority.Normal);
                log.Trace(string.Format("File \"{0}\" checked by CheckXML", Path.GetFileName(checkObject.FilePath)));
            }
        }
    }
}
