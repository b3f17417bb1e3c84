/*
 * Checks a file by running the run.cmd script from the configured checker directory, with the file
 * as source and a fresh GUID-named temp directory as output. When the script finishes, that output
 * directory is wrapped in a POPDTalmetraResult stored on the checked object.
 */
using System;
using System.Diagnostics;
using System.IO;
using LANBEREL.TalmetraCheck;

namespace LANBEREL.Pfr.FormInfrastructure.Talmetra
{
    public class CheckXmlPoPd : IChecker
    {
        /// <summary>
        /// Static, so only one run of the script proceeds at a time across all instances in the
        /// process.
        /// </summary>
        private static readonly object _locker = new object();
        private readonly string _checkXmlPOPDPath;

        public CheckXmlPoPd(string checkXmlPOPDPath)
        {
            _checkXmlPOPDPath = checkXmlPOPDPath;
        }

        public void Check(IPFRCheckable checkingObject)
        {
            lock (_locker)
            {
                var outDir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
                Directory.CreateDirectory(outDir);
                var process = new Process
                {
                    StartInfo =
                    {
                        UseShellExecute = false,
                        CreateNoWindow = true,
                        FileName = Path.Combine(_checkXmlPOPDPath, "run.cmd"),
                        WorkingDirectory = _checkXmlPOPDPath,
                        Arguments = "-s \"" + checkingObject.FilePath + "\" -o \"" + outDir + "\""
                    }
                };

                process.Start();
                // Waits with no timeout. The exit code is not read; the result is built from
                // whatever the script left in outDir.
                process.WaitForExit();

                checkingObject.POPDResult = new POPDTalmetraResult(outDir);
            }
        }
    }
}
