using Core.Model;
using System.IO;

namespace Core.Repository
{
    /// <summary>
    /// Downloads and saves the files that print jobs point to.
    /// </summary>
    public interface IFileRepository
    {
        Stream DownloadFile(string fileAddress, string localAddress);
        string CheckFile(PrintJobResultModel pjrm);
        bool SaveFile(Stream data, string filePathAndName);
    }
}
