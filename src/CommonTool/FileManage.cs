using System;
using System.IO;

namespace CommonTool
{
    /// <summary>
    /// 描述：文本文件的读写
    /// </summary>
    public static class FileManage
    {
        /// <summary>
        /// 读取文件的所有行，文件不存在时返回空
        /// </summary>
        public static string[] Read(string fileName)
        {
            if (!File.Exists(fileName))
            {
                // Returns null, not an empty array, so callers must check before using the lines.
                return null;
            }
            return File.ReadAllLines(fileName);
        }

        /// <summary>
        /// 写入文件，覆盖原有内容，目录不存在时创建
        /// </summary>
        public static void Write(string fileName, string content)
        {
            CreateDirectory(fileName);
            File.WriteAllText(fileName, content);
        }

        /// <summary>
        /// 在文件末尾追加文本
        /// </summary>
        public static void AppendText(string fileName, string content)
        {
            CreateDirectory(fileName);
            File.AppendAllText(fileName, content);
        }

        /// <summary>
        /// 创建文件所在的目录
        /// </summary>
        internal static void CreateDirectory(string fileName)
        {
            // GetFullPath resolves a bare file name against the current directory, so its folder
            // is found too. dir is null only for a root path.
            string dir = Path.GetDirectoryName(Path.GetFullPath(fileName));
            if (!string.IsNullOrEmpty(dir) && !Directory.Exists(dir))
            {
                Directory.CreateDirectory(dir);
            }
        }
    }
}
