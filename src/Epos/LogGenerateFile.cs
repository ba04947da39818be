using System.IO;

namespace DataModel
{
    public static class LogGenerateFile
    {
        /// <summary>
        /// Appends the time and the exception to the settings folder's file Logs; _Show also puts
        /// the message in front of the operator.
        /// </summary>
        public static void WriteLogs(Exception ex, bool _Show)
        {
            string _Folder = Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments) + "\\Files";
            if (!Directory.Exists(_Folder))
            {
                Directory.CreateDirectory(_Folder);
            }
            using (StreamWriter file = new StreamWriter(_Folder + "\\Logs", true))
            {
                file.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + ex);
            }
            if (_Show)
            {
                MessageBox.Show(ex.Message, "Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
