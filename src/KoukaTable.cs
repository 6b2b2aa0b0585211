/*
 * Loads every Kouka slot from game memory into an array and offers lookups and text export over
 * it. The constructor's SetData walks Count slots of Size bytes described by entry 25 of
 * Reference.IndexAddressTbl and keeps every slot. Each record's ID therefore equals both its slot
 * index and its position in DataArray. Lookups scan DataArray linearly by address or ID, and
 * WriteDataToText writes one tab-separated line per record.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;

namespace N14
{
    /// <summary>
    /// 功績テーブル
    /// </summary>
    public class KoukaTable
    {
        /// <summary>
        /// テーブルアドレス
        /// </summary>
        /// <value>The index table address.</value>
        public static int IndexTableAddress
        {
            get
            {
                // Count, Size and FirstDataAddress in SetDataArray all read entry 25, and they
                // must all refer to the same entry.
                return Reference.IndexAddressTbl[25].BeginAddres;
            }
        }

        /// <summary>
        /// 数タスク
        /// </summary>
        /// <value>The count.</value>
        public static int Count
        {
            get
            {
                return Reference.IndexAddressTbl[25].Count;
            }
        }

        /// <summary>
        /// 1データサイズ
        /// </summary>
        /// <value>The size.</value>
        public static int Size
        {
            get
            {
                return Reference.IndexAddressTbl[25].Size;
            }
        }

        /// <summary>
        /// データ配列
        /// </summary>
        /// <value>The data array.</value>
        // ランダム要素アクセスを速くするため組み込み配列使用
        public Kouka[] DataArray { get; set; }

        /// <summary>
        /// データ配列
        /// </summary>
        /// <value>The data array.</value>
        public Kouka this[int address]
        {
            get
            {
                // Keyed on memory address, not array position; gives null when no record starts at
                // that address.
                return Array.Find(DataArray, d => d.Address == address);
            }
        }

        /// <summary>
        /// 指定したアドレスのインデックスを取得
        /// </summary>
        /// <returns>The index by address.</returns>
        /// <param name="address">Address.</param>
        public int GetIndexByAddress(int address)
        {
            return Array.FindIndex(DataArray, d => d.Address == address);
        }

        /// <summary>
        /// 指定したアドレスのIDを取得
        /// </summary>
        /// <returns>The ID by address.</returns>
        /// <param name="address">Address.</param>
        public int GetIDByAddress(int address)
        {
            var data = Array.Find(DataArray, d => d.Address == address);
            if (data == null)
            {
                // -1 marks an address that is not the start of any record.
                return -1;
            }
            else
            {
                return data.ID;
            }
        }

        /// <summary>
        /// 指定したIDで1データ取得
        /// </summary>
        /// <returns>The data by ID.</returns>
        /// <param name="id">Identifier.</param>
        public Kouka GetDataByID(int id)
        {
            // Because every slot is kept and the list is in ID order, GetDataByID(i) returns the
            // record at DataArray[i]; an ID outside 0 to Count - 1 gives null.
            return Array.Find(DataArray, d => d.ID == id);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="N14.KoukaTable"/> class.
        /// </summary>
        public KoukaTable()
        {
            // データ読み込み
            SetData(Reference.IsMultiThread);
        }

        /// <summary>
        /// Sets the data.
        /// </summary>
        private void SetData()
        {
            SetData(false);
        }

        /// <summary>
        /// データセット
        /// </summary>
        /// <param name="isMultiThread">データ取得にマルチスレッド使用</param>
        private void SetData(bool isMultiThread)
        {
            List<Kouka> list = new List<Kouka>();
            if (isMultiThread)
            {
                // Parallel construction adds records in arbitrary order; the sort afterwards puts
                // them back in slot order.
                System.Threading.Tasks.Parallel.For(0, Count, (i) =>
                {
                    SetDataArray(ref list, i);
                });

                list.Sort((d1, d2) => d1.ID - d2.ID);
            }
            else
            {
                for (int i = 0; i < Count; i++)
                {
                    SetDataArray(ref list, i);
                }
            }


            DataArray = list.ToArray();
        }

        /// <summary>
        /// 功績定数データ
        /// </summary>
        /// <param name="list">リスト</param>
        /// <param name="i">Index</param>
        private void SetDataArray(ref List<Kouka> list, int i)
        {
            // Slot i lies Size * i bytes past the first record, so with a Size of 64, ID 2 is 128
            // bytes in.
            int address = Reference.IndexAddressTbl[25].FirstDataAddress + Size * i;
            Kouka data = new Kouka(address, i);
            // Unlike the Kokujin table, no slot is filtered out here.
            data.PropertyChanged += Kouka.OnPropertyChanged;
            // The lock keeps concurrent adds from the parallel loop from corrupting the list.
            lock (list)
            {
                list.Add(data);
            }
        }


        #region テキスト出力

        /// <summary>
        /// データをテキストファイルに書き込み
        /// </summary>
        /// <param name="fileName">File name.</param>
        public void WriteDataToText(string fileName)
        {
            WriteDataToText(fileName, 0);
        }

        /// <summary>
        /// データをテキストファイルに書き込み
        /// </summary>
        /// <param name="fileName">出力ファイル名</param>
        /// <param name="type">出力形式</param>
        public void WriteDataToText(string fileName, int type)
        {
            // Overwrites any existing file and encodes it as Shift JIS.
            StreamWriter sw = new StreamWriter(fileName, false, Encoding.GetEncoding("shift_jis"));

            // Type 0 writes the header from Kouka.GetTitle and then ToString lines; other types
            // skip the header and use BufToString, where 1 means hex and anything else means
            // decimal.
            if (type == 0)
            {
                sw.WriteLine(Kouka.GetTitle());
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
