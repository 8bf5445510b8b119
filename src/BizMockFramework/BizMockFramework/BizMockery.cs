using System;
using System.IO;

namespace BizMock
{
    /// <summary>
    /// The BizMock folder, where the BizMock adapter and the tests exchange messages.
    /// </summary>
    public static class BizMockery
    {
        /// <summary>
        /// Shared by the adapter's host and the test process, for example C:\ProgramData\bizmock on
        /// a usual Windows install.
        /// </summary>
        public static readonly string Folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "bizmock");

        /// <summary>
        /// When the test started: what the event log held before does not count.
        /// </summary>
        internal static DateTime Started = DateTime.MinValue;

        /// <summary>
        /// Starts a test clean: the BizMock folder exists, emptied of every message when removeMessages is set.
        /// </summary>
        public static void Reset(bool removeMessages)
        {
            // Nothing happens when the folder already exists.
            Directory.CreateDirectory(Folder);
            if (removeMessages)
                foreach (var file in Directory.GetFiles(Folder))
                    File.Delete(file);
            // One second back because event log entries record whole seconds. An entry written in
            // the same second as the reset still counts.
            Started = DateTime.Now.AddSeconds(-1);
        }
    }
}
