/*
 * Times nested steps in milliseconds and records each as a line in one static log that all timers
 * share. DiagnosticStack pushes a new timer on Start and stops and pops the latest one on End, so
 * the calls must pair like brackets. For example, Start("A"), Start("B"), End, End yields "A 12"
 * then "B 5", and A's time includes B's. SaveLog writes the lines next to the executable.
 */
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;

namespace LANBEREL.WpfFormEngine.Services
{
    class DiagnosticTime
    {
        Stopwatch sw = new Stopwatch();

        public static List<string> log = new List<string>();
        int position = 0;

        public void Start(string strLog)
        {
            log.Add(strLog);
            position = log.Count - 1;
            sw.Start();
        }

        public void End()
        {
            sw.Stop();
            log[position] += string.Format(" {0}", sw.ElapsedMilliseconds.ToString());
        }

        public static void Clear()
        {
            log.Clear();
        }
    }

    static class DiagnosticStack
    {
        static List<DiagnosticTime> timeList = new List<DiagnosticTime>();
        public static void Start(string log)
        {
            timeList.Add(new DiagnosticTime());
            timeList.Last().Start(log);
        }

        public static void End()
        {
            // With no open Start, Last throws InvalidOperationException.
            timeList.Last().End();
            timeList.Remove(timeList.Last());
        }

        public static void SaveLog(string path = "LOG.txt")
        {
            var logWriter = new System.IO.StreamWriter(System.IO.Path.Combine(System.IO.Path.GetDirectoryName(Process.GetCurrentProcess().MainModule.FileName), path), false);
            foreach (var str in DiagnosticTime.log)
            {
                logWriter.WriteLine(str);
            }

            logWriter.Close();
        }
    }
}
