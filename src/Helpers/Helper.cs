using System.IO;
using System.Xml.Serialization;

namespace EvviLin
{
    public static class Helper
    {
        /// <summary>
        /// The XML text of a record or a collection of records, as the DB2 procedures read it.
        /// </summary>
        public static string ConvertToXML(object item)
        {
            XmlSerializer serializer = new XmlSerializer(item.GetType());
            using (StringWriter writer = new StringWriter())
            {
                serializer.Serialize(writer, item);
                return writer.ToString();
            }
        }
    }
}
