/*
 * Loads every tactic record of the game's table into an array of Senpou objects, and offers
 * lookups and a text export over it. The base address, record count and record size all come from
 * the SenpouTable entry of Reference.IndexAddressTbl, and record i is read at FirstDataAddress +
 * Size * i. Loading happens once in the constructor, either serially or in parallel, and both
 * paths leave DataArray in ID order. Lookups scan DataArray linearly by address or by name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Windows.Forms;

namespace N14
{
    /// <summary>
    /// 戦法データのテーブル
    /// </summary>
    public class SenpouTable
    {
        #region プロパティ
        public static int IndexTableAddress { get { return Reference.IndexAddressTbl[(int)IndexAddressTable.Index.SENPOU].BeginAddres; } }
        public static int Count { get { return Reference.IndexAddressTbl[(int)IndexAddressTable.Index.SENPOU].Count; } }
        public static int Size { get { return Reference.IndexAddressTbl[(int)IndexAddressTable.Index.SENPOU].Size; } }

        public Senpou[] DataArray { get; set; }
        public string[] NameArray { get; set; }

        /// <summary>
        /// Returns the record that starts at that address, or null when none does.
        /// </summary>
        public Senpou this[int address]
        {
            get { return Array.Find(DataArray, d => d.Address == address); }
        }

        public int GetIndexByAddress(int address)
        {
            // Returns -1 when no record has that address.
            return Array.FindIndex<Senpou>(DataArray, d => d.Address == address);
        }

        public int GetIDByAddress(int address)
        {
            var find = Array.Find(DataArray, d => d.Address == address);
            if (find == null) return -1;
            else return find.ID;
        }

        /// <summary>
        /// Falls back to the address as eight hex digits, or to an empty string for address 0, so
        /// an unknown nonzero address still shows something.
        /// </summary>
        public string GetName(int address)
        {
            var find = Array.Find(DataArray, d => d.Address == address);
            if (find != null) return find.Name;
            else if (address != 0) return address.ToString("X8");
            else return string.Empty;
        }

        public Senpou GetDataByName(string name)
        {
            // Returns the first record with exactly that name, or null.
            var find = Array.Find(DataArray, d => d.Name == name);
            return find;
        }

        #endregion

        #region コンストラクタ
        public SenpouTable()
        {
            SetData(Reference.IsMultiThread);
        }
        #endregion

        #region メソッド
        private void SetData()
        {
            SetData(false);
        }

        private void SetData(bool isMultiThread)
        {
            // データを切り出してbyte配列を作る
            List<Senpou> list = new List<Senpou>();

            if (isMultiThread)
            {
                System.Threading.Tasks.Parallel.For(0, Count, (i) => {
                    SetDataArray(ref list, i);
                });
                // Parallel.For adds records in any order, so sorting by ID restores the order that
                // the serial loop produces on its own.
                list.Sort((d1, d2) => d1.ID - d2.ID);
            }
            else
            {
                for (int i = 0; i < Count; i++)
                    SetDataArray(ref list, i);
            }

            DataArray = list.ToArray();

            // データテーブルのうち、名前がある奴をnamearrayに入れる
            var namelist = new List<string>();
            for (int i = 0; i < list.Count; i++)
            {
                // Records with an empty name are skipped and duplicate names are kept; the list
                // always ends with one empty entry.
                if (!string.IsNullOrEmpty(list[i].Name)) namelist.Add(list[i].Name);
            }
            namelist.Add(string.Empty);
            NameArray = namelist.ToArray();

        }

        /// <summary>
        /// 配列にセットするための関数
        /// </summary>
        private void SetDataArray(ref List<Senpou> list, int i)
        {
            // Record i starts Size * i bytes after FirstDataAddress; for example, i = 2 gives
            // FirstDataAddress + 2 * Size.
            int offset = Reference.IndexAddressTbl[(int)IndexAddressTable.Index.SENPOU].FirstDataAddress + Size * i; // テーブルの開始アドレス
            Senpou Senpou = new Senpou(offset, i);
            // Attaches the static OnPropertyChanged handler, which has an empty body.
            Senpou.PropertyChanged += Senpou.OnPropertyChanged;
            // The lock is needed because List<T> does not support concurrent Add calls from
            // Parallel.For.
            lock (list)
                list.Add(Senpou);
        }

        public void WriteDataToText(string fileName)
        {
            WriteDataToText(fileName, 0);
        }
        public void WriteDataToText(string fileName, int type)
        {
            // Overwrites the file in Shift-JIS. Type 0 writes the header and then each record's
            // ToString; any other type writes BufToString(type) lines with no header.
            StreamWriter sw = new StreamWriter(fileName, false, Encoding.GetEncoding("shift_jis"));

            if (type == 0)
            {
                sw.WriteLine(Senpou.GetTitle());
            }

            foreach (var data in DataArray)
            {
                if (type == 0)
                {
                    sw.WriteLine(data.ToString());
                }
                else
                {
                    sw.WriteLine(data.BufToString(type));
                }


            }

            sw.Close();
        }
        #endregion
    }
}
