using System.Diagnostics;
using System.IO;
using Kernel.Description;

namespace Kernel.Data
{
    /// <summary>
    /// Value of a file attribute: the file's name and content. Every file attribute of an object
    /// holds one.
    /// </summary>
    public class FileData
    {
        private DMObject m_Owner;
        private Attribute m_Attribute;
        private string m_FileName;
        private byte[] m_Data;

        public string FileName { get { return m_FileName; } }
        public byte[] Data { get { return m_Data; } }

        /// <summary>
        /// Takes the content of a file; the former content is kept in the undo log.
        /// </summary>
        public void UploadFile(string aPath)
        {
            byte[] data = File.ReadAllBytes(aPath);
            FileData old = new FileData(m_Owner, m_Attribute);
            old.m_FileName = m_FileName;
            old.m_Data = m_Data;
            m_Data = data;
            m_FileName = Path.GetFileName(aPath);
            m_Owner.DataManager.Modified(new ValueChanged(m_Owner, m_Attribute, old));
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

        public FileData(DMObject aOwner, Attribute aAttribute)
        {
            m_Owner = aOwner;
            m_Attribute = aAttribute;
        }
    }
}
