using System;
using System.IO;
using System.Xml.Serialization;

namespace CommonTool
{
    /// <summary>
    /// 描述：对象的XML序列化
    /// </summary>
    public static class SerializeMange<T> where T : class
    {
        /// <summary>
        /// 将对象保存为XML文件，目录不存在时创建
        /// </summary>
        public static void XMLSerialize(T obj, string fileName)
        {
            FileManage.CreateDirectory(fileName);
            XmlSerializer serializer = new XmlSerializer(typeof(T));
            // StreamWriter truncates an existing file, so the XML replaces the old content.
            using (StreamWriter writer = new StreamWriter(fileName))
            {
                serializer.Serialize(writer, obj);
            }
        }

        /// <summary>
        /// 从XML文件读取对象，文件不存在或无法读取时返回空
        /// </summary>
        public static T XMLDeserialize(string fileName)
        {
            if (!File.Exists(fileName))
            {
                return null;
            }
            try
            {
                XmlSerializer serializer = new XmlSerializer(typeof(T));
                using (StreamReader reader = new StreamReader(fileName))
                {
                    return serializer.Deserialize(reader) as T;
                }
            }
            catch (InvalidOperationException)
            {
                // XmlSerializer wraps malformed XML in InvalidOperationException. I/O errors, such
                // as a locked file, are not caught and still throw.
                return null;
            }
        }
    }
}
