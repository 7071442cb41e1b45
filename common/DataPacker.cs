using System.Data;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;

namespace common
{
    /// <summary>
    /// بسته بندي يک DataSet (ساختار و داده به صورت XML) در يک فايل فشرده zip و بازکردن آن؛
    /// فايلهاي پشتيبان، تنظيمات اتصال، منوها و جداول پايه به اين شکل ذخيره مي شوند
    /// </summary>
    public static class DataPacker
    {
        private const string EntryName = "data.xml";

        public static byte[] PackDataSet(DataSet ds)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                using (ZipOutputStream zip = new ZipOutputStream(ms))
                {
                    zip.SetLevel(9);
                    zip.PutNextEntry(new ZipEntry(EntryName));
                    ds.WriteXml(zip, XmlWriteMode.WriteSchema);
                    zip.CloseEntry();
                }
                return ms.ToArray();
            }
        }

        public static DataSet UnpackData(byte[] data)
        {
            using (ZipInputStream zip = new ZipInputStream(new MemoryStream(data)))
            {
                if (zip.GetNextEntry() == null)
                    throw new InvalidDataException("بسته اطلاعات خالي است");
                DataSet ds = new DataSet();
                ds.ReadXml(zip, XmlReadMode.ReadSchema);
                return ds;
            }
        }
    }
}
