/*
 * Saves and loads objects as JSON through Newtonsoft.Json. WriteToJsonFile first calls
 * CanSaveFilePath, which creates a missing target directory and demands code-access read/write
 * permission, then writes indented JSON. Access failures are logged through IoC.Logger instead of
 * thrown. ReadFromJsonFile returns null for an empty path, a missing file or empty content, and
 * otherwise deserializes. Clone copies an object by round-tripping it through JSON.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Security;
using System.Security.Permissions;
using Common.FileManagement;
using Common.InversionOfControl.Base;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Common.Implementations
{
    using File = System.IO.File;
    public sealed class FileManager : IFileManager
    {
        /// <summary>
        /// Only members that Newtonsoft serializes and can set again survive the copy; anything
        /// else gets its default value in the clone.
        /// </summary>
        public T Clone<T>(T source)
        {
            string jsonString = JsonConvert.SerializeObject(source);
            return JsonConvert.DeserializeObject<T>(jsonString);
        }

        public string SerializeJson(object objectToSerialize)
        {
            return JsonConvert.SerializeObject(objectToSerialize, Formatting.Indented);
        }


        public T DeserializeJson<T>(string jsonString, string filePath) where T: class
        {
            return JsonConvert.DeserializeObject<T>(jsonString);
        }

        public void WriteToJsonFile<T>(string filePath, T objectToWrite, bool append = false) where T : class
        {
            // A null path or a denied permission demand makes the call return without writing and
            // without an exception.
            if (!CanSaveFilePath(filePath))
                return;

            TextWriter writer = null;
            try
            {
                string contentsToWriteToFile = SerializeJson(objectToWrite);

                // With append false an existing file is overwritten; with true the new JSON is
                // added after the current contents.
                writer = new StreamWriter(filePath, append);
                writer.Write(contentsToWriteToFile);
            }
            catch (UnauthorizedAccessException)
            {
                // Only UnauthorizedAccessException is caught here; other IO or serialization
                // exceptions reach the caller.
                FileAttributes attributes = new FileInfo(filePath).Attributes;
                IoC.Logger.Error("UnAuthorizedAccessException: Unable to access file. ");

                // Bitwise test of the ReadOnly flag, used only to add a more specific log message.
                if ((attributes & FileAttributes.ReadOnly) > 0)
                {
                    IoC.Logger.Error("The file is read-only.");
                }
            }
            finally
            {
                // Runs on success and failure alike so the file handle is released; writer is
                // still null if serialization threw first.
                writer?.Close();
            }
        }

        /// <summary>
        /// objectType is used only to let the compiler infer T.
        /// </summary>
        public T ReadFromJsonFile<T>(string filePath, T objectType) where T: class
        {
            if (string.IsNullOrEmpty(filePath) || !File.Exists(filePath))
                return null;

            string fileContents = File.ReadAllText(filePath);
            if (string.IsNullOrEmpty(fileContents))
                return null;

            return DeserializeJson<T>(fileContents, filePath);
        }

       
        private bool CanSaveFilePath(string filePath)
        {
            if (filePath == null)
            {
                IoC.Logger.Error("No file path were specified.");
                return false;
            }
            // A bare file name such as "a.json" gives an empty directory, so nothing is created
            // and the write goes to the current directory.
            string directoryPath = Path.GetDirectoryName(filePath);
            if (!string.IsNullOrEmpty(directoryPath) && !Directory.Exists(directoryPath))
            {
                Directory.CreateDirectory(directoryPath);
            }

            return HasWriteAccessToFolder(filePath);
        }

        private bool HasWriteAccessToFolder(string filePath)
        {
            string directoryPath = Path.GetDirectoryName(filePath);
            // Requests read access on the folder plus read and write on the file; Demand throws
            // SecurityException when any of them is not granted.
            FileIOPermission writePermission = new FileIOPermission(FileIOPermissionAccess.Read, directoryPath);
            writePermission.AddPathList(FileIOPermissionAccess.Read | FileIOPermissionAccess.Write, filePath);

            try
            {
                writePermission.Demand();
                return true;
            }
            catch (SecurityException)
            {
                return false;
            }
        }
    }
}
