using System.Diagnostics;
using System.IO;

namespace Kernel.Data
{
    /// <summary>
    /// Value of a file attribute: the file's name and content.
    /// </summary>
    public class FileData
    {
        private string m_FileName;
        private byte[] m_Data;

        public string FileName { get { return m_FileName; } }
        public byte[] Data { get { return m_Data; } }

        /// <summary>
        /// Takes the content of a file.
        /// </summary>
        public void UploadFile(string aPath)
        {
            m_Data = File.ReadAllBytes(aPath);
            m_FileName = Path.GetFileName(aPath);
        }

        /// <summary>
        /// Writes the content to a temporary file and opens it with its program.
        /// </summary>
        public void OpenFile()
        {
            string path = Path.Combine(Path.GetTempPath(), m_FileName);
            File.WriteAllBytes(path, m_Data);
            Process.Start(path);
        }
    }
}
