/*
 * Builds one growth-type record per table slot, stepping by a fixed stride from the first data
 * address, then serves lookups by address and writes the records out as Shift-JIS text. The
 * constructor fills DataArray once, and every lookup and export reads that array. The slot count,
 * stride and start all come from entry 21 of the shared address table.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.IO;
using System.Windows;

namespace N14
{
    /// <summary>
    /// 成長タイプのテーブルクラス
    /// </summary>
    public class SeichouTypeTable
    {
        public static int IndexTableAddress { get { return Reference.IndexAddressTbl[21].BeginAddres; } }
        public static int Count { get { return Reference.IndexAddressTbl[21].Count; } }
        public static int Size { get { return Reference.IndexAddressTbl[21].Size; } }
        public SeichouType[] DataArray { get; set; }
        /// <summary>
        /// Returns the first record at that address, or null when none matches.
        /// </summary>
        public SeichouType this[int address]
        {
            get
            {
                return Array.Find(DataArray, d => d.Address == address);
            }
        }

        /// <summary>
        /// 指定した番地の成長タイプが何番目にあるか返す
        /// </summary>
        /// <param name="address"></param>
        /// <returns></returns>
        public int GetIndexByAddress(int address)
        {
            return Array.FindIndex(DataArray, d => d.Address == address);
        }
        /// <summary>
        /// Returns -1 on a miss instead of failing on a null record.
        /// </summary>
        public int GetIDByAddress(int address)
        {
            var buf = Array.Find(DataArray, d => d.Address == address);
            if (buf == null)
                return -1;

            return buf.ID;
        }

        public SeichouTypeTable()
        {
            SetData(Reference.IsMultiThread);
        }

        void SetData()
        {
            SetData(false);
        }

        void SetData(bool isMultiThread)
        {
            List<SeichouType> list = new List<SeichouType>();

            if (isMultiThread)
            {
                // Parallel adds land in any order, so the list is then sorted by ID; the serial
                // loop already adds in slot order.
                Parallel.For(0, Count, i => SetDataArray(ref list, i));
                list.Sort((d1, d2) => { return d1.ID - d2.ID; });
            }
            else
            {
                for (int i = 0; i < Count; ++i)
                    SetDataArray(ref list, i);
            }

            DataArray = list.ToArray();
        }

        void SetDataArray(ref List<SeichouType> list, int i)
        {
            // Slots sit Size apart: with a start of 1000 and Size 8, slot 3 is at 1024.
            int address = Reference.IndexAddressTbl[21].FirstDataAddress + Size * i;

            SeichouType buf = new SeichouType(address, i);
            buf.PropertyChanged += SeichouType.OnPropertyChanged;

            // Parallel.For runs this concurrently and List is not thread-safe, so adds are
            // serialized.
            lock (list)
                list.Add(buf);
        }

        public void WriteDataToText(string fileName)
        {
            WriteDataToText(fileName, 0);
        }

        /// <summary>
        /// テーブルのデータをテキストファイルに書き出し
        /// 引数：ファイル名
        /// </summary>
        /// <param name="fileName"></param>
        public void WriteDataToText(string fileName, int type)
        {
            StreamWriter sw = new StreamWriter(fileName, false, Encoding.GetEncoding("shift_jis"));

            // Type 0 writes a header row and each record's ToString; any other type skips the
            // header and passes type to BufToString.
            if (type == 0)
                sw.WriteLine(SeichouType.GetTitle());

            foreach (SeichouType buf in DataArray)
            {
                if (type == 0)
                    sw.WriteLine(buf.ToString());
                else
                    sw.WriteLine(buf.BufToString(type));
            }
            sw.Close();
        }
    }
}
