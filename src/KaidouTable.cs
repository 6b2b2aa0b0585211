/*
 * Builds the list of Kaidou records from a contiguous block in game memory, using the start, count
 * and record size stored in slot 16 of Reference.IndexAddressTbl. Only records whose
 * YousyoAddress1 is nonzero are kept, so a record's position in DataArray can differ from its ID.
 * Lookups by address search the array in order. WriteDataToText writes the kept records as
 * Shift-JIS tab-separated text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using Tool;
using System.Threading.Tasks;

namespace N14
{
    /// <summary>
    /// 街道テーブル
    /// </summary>
    public class KaidouTable
    {
        #region 静的メンバー

        /// <summary>
        /// 街道情報のインデックステーブルのアドレス
        /// </summary>
        public static Int32 IndexTableAddress { get { return Reference.IndexAddressTbl[16].BeginAddres; } }

        /// <summary>
        /// 街道情報数
        /// </summary>
        public static Int32 Count { get { return Reference.IndexAddressTbl[16].Count; } }

        /// <summary>
        /// サイズ
        /// </summary>
        public static Int32 Size { get { return Reference.IndexAddressTbl[16].Size; } }

        #endregion

        /// <summary>
        /// 街道データが有効な配列
        /// </summary>
        public Kaidou[] DataArray { get; set; }

        /// <summary>
        /// 指定したアドレスの街道を返す
        /// </summary>
        /// <param name="address">街道のアドレス</param>
        /// <returns>街道</returns>
        public Kaidou this[int address]
        {
            get
            {
                // Searches the array in order and returns null when no record has this address.
                return Array.Find(DataArray, d => d.Address == address);
            }
        }

        /// <summary>
        /// 指定したアドレスの配列要素番号を返す
        /// </summary>
        /// <param name="address">街道のアドレス</param>
        /// <returns>配列要素番号</returns>
        public int GetIndexByAddress(int address)
        {
            // Returns a position in DataArray, or -1 if not found; because of filtering this can
            // differ from the ID (if record 2 was skipped, record 3 sits at index 2).
            return Array.FindIndex(DataArray, d => d.Address == address);
        }

        /// <summary>
        /// 指定したアドレスの管理IDを返す
        /// </summary>
        /// <param name="address">街道のアドレス</param>
        /// <returns>管理ID</returns>
        public int GetIDByAddress(int address)
        {
            // Returns the record's ID rather than its array position, and -1 when absent.
            Kaidou k = Array.Find(DataArray, d => d.Address == address);
            if (k == null) return -1;
            return k.ID;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public KaidouTable()
        {
            SetData(Reference.IsMultiThread);
        }

        /// <summary>
        /// 街道データセット
        /// </summary>
        private void SetData()
        {
            // Always loads sequentially, whatever Reference.IsMultiThread is set to.
            SetData(false);
        }

        /// <summary>
        /// 街道データセット
        /// </summary>
        /// <param name="isMultiThread">マルチスレッドの有効</param>
        private void SetData(bool isMultiThread)
        {
            List<Kaidou> kaidouList = new List<Kaidou>();
            if (isMultiThread)
            {
                // The records are built concurrently, so they are added to the list in no fixed
                // order.
                Parallel.For(0, Count, i =>
                {
                    SetDataArray(ref kaidouList, i);
                });
                // Sorting by ID restores the order that the sequential branch produces naturally.
                kaidouList.Sort(delegate(Kaidou d1, Kaidou d2) { return d1.ID - d2.ID; });
            }
            else
            {
                for (int i = 0; i < Count; i++)
                {
                    SetDataArray(ref kaidouList, i);
                }
            }
            DataArray = kaidouList.ToArray();
        }

        /// <summary>
        /// 街道データセット
        /// マルチスレッド利用時用
        /// </summary>
        private void SetDataArray(ref List<Kaidou> list, int i)
        {
            // Records lie back to back, so record i starts Size × i bytes after FirstDataAddress;
            // with a Size of 0x20, record 3 is at FirstDataAddress + 0x60.
            int address = Reference.IndexAddressTbl[16].FirstDataAddress + Size * i;
            Kaidou d = new Kaidou(address, i);
            // Records with a zero YousyoAddress1 are dropped and never reach DataArray.
            if (d.YousyoAddress1 != 0)
            {
                d.PropertyChanged += Kaidou.OnPropertyChanged;
                // List<T> is not thread-safe, so Add is serialized for the parallel path.
                lock (list)
                {
                    list.Add(d);
                }
            }
        }

        /// <summary>
        /// データをテキストに出力する
        /// 出力はタブ区切り形式テキスト
        /// </summary>
        /// <param name="fileName">出力先</param>
        public void WriteDataToText(string fileName)
        {
            WriteDataToText(fileName, 0);
        }

        /// <summary>
        /// データをテキストに出力する
        /// 出力はタブ区切り形式テキスト
        /// </summary>
        /// <param name="fileName">出力先</param>
        /// <param name="type">データをどのように出力するか</param>
        public void WriteDataToText(string fileName, int type)
        {
            // The file is overwritten (append is false) and encoded in Shift-JIS.
            StreamWriter sw = new StreamWriter(fileName, false, Encoding.GetEncoding("shift_jis"));
            // Only type 0 gets a header row with decoded columns; other types give headerless
            // raw-byte rows.
            if (type == 0) sw.WriteLine(Kaidou.GetTitle());
            foreach (Kaidou d in DataArray)
            {
                if (type == 0)
                {
                    sw.WriteLine(d.ToString());
                }
                else
                {
                    sw.WriteLine(d.BufToString(type));
                }
            }
            sw.Close();
        }
    }
}
