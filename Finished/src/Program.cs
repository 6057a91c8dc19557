/*
 * Loads Calculation.struxml from a fixed folder under the user's Temp directory with Database.Load
 * and writes the loaded database's Guid as one line to Finished.txt in that folder.
 */
using System;
using System.IO;
using PribeDex.Interop.StruXml.Data;

namespace Finished
{
    class Program
    {
        static void Main(string[] args)
        {
            string temporaryFolder = Environment.ExpandEnvironmentVariables("%USERPROFILE%\\AppData\\Local\\Temp\\Contoso\\PREFAB");
            Directory.CreateDirectory(temporaryFolder);
            string fileNameToRead = temporaryFolder + "\\Calculation.struxml";
            string fileNameToWrite = temporaryFolder + "\\Finished.txt";
            // Without an input file the program exits before touching any earlier Finished.txt.
            if (!File.Exists(fileNameToRead))
            {
                return;
            }
            // The old output is deleted before loading, so if Database.Load throws, no earlier
            // Finished.txt is left behind.
            if (File.Exists(fileNameToWrite))
                File.Delete(fileNameToWrite);
            string guid = Database.Load(fileNameToRead).Guid;
            using (StreamWriter streamWriter = new StreamWriter(fileNameToWrite))
            {
                streamWriter.WriteLine(guid);
            }
        }
    }
}
