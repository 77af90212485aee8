/*
 * Maps print-job files to local paths and copies streams into files. CheckFile derives the local
 * name from the job's Data URL, picks a folder by job type, and calls DownloadFile only when that
 * file is missing. Each method logs its exceptions and reports failure through its return value: a
 * null stream, an empty path or false.
 */
using Core.Domain;
using Core.Model;
using Core.Repository;
using System;
using System.IO;
using Tools.Logger;

namespace Infrastructure.Repository
{
    public class FileRepository: IFileRepository
    {
        public Stream DownloadFile(string fileAddress, string localAddress)
        {
            Stream stream = null;
            try
            {
                // On an exception the method returns null.
                stream = WebRequestManager.Get(fileAddress, localAddress);
            }
            catch (Exception ex)
            {

                Tools.Logger.Log.WriteErrorLog("ex in download file " + ex.Message,
                                               null,null,
                                               ConfigModel.LogDirectory,ConfigModel.AppMode);
               
            }
            return stream;



        }

        /// <summary>
        /// Returns an empty string when Data is not an absolute URI, JobType is null, or the file
        /// is still absent after the download.
        /// </summary>
        public string CheckFile(PrintJobResultModel pjrm)
        {
            string filePath = string.Empty;
            try
            {
              
                string pathBase = string.Empty;

                Uri address = new Uri(pjrm.Data);
                string fileName = Path.GetFileName(address.LocalPath);

                // The comparison ignores case; print jobs use the temp folder, and every other
                // type uses the user's Personal folder.
                if (pjrm.JobType.ToUpper() != "PRINT")
                {
                    pathBase = Environment.GetFolderPath(Environment.SpecialFolder.Personal) ;
                }
                else
                {
                    pathBase = Path.GetTempPath();
                }


                string path = Path.Combine(pathBase, "Jalbevik");
                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }

                // For a print job, this gives a path such as %TEMP%\Jalbevik\a.pdf.
                filePath = path + "\\" + fileName;

                // An existing file is reused without being compared to the server copy.
                if (!File.Exists(filePath))
                {
                    // The returned stream is not used here; a failed download leaves no file.
                    DownloadFile(pjrm.Data, filePath);
                    if (!File.Exists(filePath))
                        filePath = string.Empty;
                }
            }
            catch (Exception ex)
            {
                filePath = string.Empty;
                Tools.Logger.Log.WriteErrorLog("EX in IsFileExist " + ex.Message,null,null,
                                               ConfigModel.LogDirectory,ConfigModel.AppMode);

            }

            return filePath;
        }

        public bool SaveFile(Stream data, string filePathAndName)
        {
            bool isSave = false;
            try
            {
                // The whole input is buffered in memory before anything is written to disk.
                using (MemoryStream ms = new MemoryStream())
                {
                    int byteRead = 0;
                    do
                    {
                        byte[] read = new byte[1024];
                        // Only byteRead bytes of each chunk are copied; a read returning 0 ends
                        // the loop.
                        byteRead = data.Read(read, 0, 1024);
                        ms.Write(read, 0, byteRead);
                    } while (data.CanRead && byteRead > 0);


                    // Create truncates an existing file, so no old trailing bytes stay.
                    var fs = File.Create(filePathAndName);
                    ms.WriteTo(fs);

                    fs.Flush();
                    fs.Close();
                    isSave = true;
                }
            }
            catch (Exception ex)
            {
                Tools.Logger.Log.WriteErrorLog("Ex In save file " + filePathAndName + " error = " + ex.Message,null,null,
                                               ConfigModel.LogDirectory,ConfigModel.AppMode);
            }

            return isSave;
        }
    }
}
