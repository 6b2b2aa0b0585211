/*
 * Builds an array of Kokujin records read from the game process and answers lookups and text
 * export over it. The constructor runs SetData, which walks Count slots of Size bytes from the
 * table's first data address and keeps only records with a nonzero TouryouAddress. DataArray can
 * therefore be shorter than Count, and a record's position need not equal its ID. Lookups are
 * linear scans of DataArray keyed on memory address, name or ID.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;

namespace N14
{
    /// <summary>
    /// 国人テーブル
    /// </summary>
    public class KokujinTable
    {
        #region 静的変数
        /// <summary>
        /// テーブルアドレス
        /// </summary>
        /// <value>The index table address.</value>
        public static int IndexTableAddress
        {
            get
            {
                // Count, Size and the first data address in SetDataArray all come from entry 27 of
                // Reference.IndexAddressTbl; changing the index in one place but not the others
                // would mix two different tables.
                return Reference.IndexAddressTbl[27].BeginAddres;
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
                return Reference.IndexAddressTbl[27].Count;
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
                return Reference.IndexAddressTbl[27].Size;
            }
        }
        #endregion

        #region プロパティ

        /// <summary>
        /// データ配列
        /// </summary>
        /// <value>The data array.</value>
        // ランダム要素アクセスを速くするため組み込み配列使用
        public Kokujin[] DataArray { get; set; }

        /// <summary>
        /// データ配列
        /// </summary>
        /// <value>The data array.</value>
        public Kokujin this[int address]
        {
            get
            {
                // Matches on the record's memory address, not its position in DataArray, and gives
                // null when no kept record has that address.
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
            // Returns the position inside DataArray, or -1 if absent; because skipped slots leave
            // gaps, this can differ from the record's ID.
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
                return -1;
            }
            else
            {
                return data.ID;
            }
        }

        /// <summary>
        /// 指定した名称で一致するものを取得
        /// </summary>
        /// <returns>The data by name.</returns>
        /// <param name="name">Name.</param>
        public Kokujin GetDataByName(string name)
        {
            // Null or empty names return null without scanning.
            if (string.IsNullOrEmpty(name))
            {
                return null;
            }

            // With duplicate names, the first record in DataArray order is returned, and that
            // order is ascending ID.
            var data = Array.Find(DataArray, d => d.Name == name);
            if (data == null)
            {
                return null;
            }
            else
            {
                return data;
            }
        }

        /// <summary>
        /// 指定したアドレスの国人名を取得
        /// </summary>
        /// <returns>The name by address.</returns>
        /// <param name="address">Address.</param>
        public string GetNameByAddress(int address)
        {
            // A found record gives its name. An unknown nonzero address gives its eight-digit hex
            // form, e.g. 0x1A2B becomes 00001A2B. Address 0 gives an empty string.
            string name = string.Empty;
            var data = Array.Find(DataArray, d => d.Address == address);
            if (data != null)
            {
                name = data.Name;
            }
            else if (address != 0)
            {
                name = address.ToString("X8");
            }
            return name;
        }

        /// <summary>
        /// 国人雇用から除外されて所属勢力のアドレスをクリアする
        /// </summary>
        /// <remarks>
        /// クリアして不正なアドレスが取得された時にクラッシュする可能性あり
        /// </remarks>
        /// <param name="kyotenAddress">Kyoten address.</param>
        /// <param name="seiryokuAddress">Seiryoku address.</param>
        public void CheckSyozokuSeiryoku(int kyotenAddress, int seiryokuAddress)
        {
            for (int i = 0; i < DataArray.Length; i++)
            {
                if (DataArray[i].IndexType2_318.IsContainDataAddress(kyotenAddress))
                {
                    // Only records whose affiliation address is set and differs from
                    // seiryokuAddress are reset to 0; records already at 0 or already pointing at
                    // seiryokuAddress keep their value, and several records may be reset in one
                    // call.
                    if (DataArray[i].SyozokuSeiryokuAddress != 0 && seiryokuAddress != DataArray[i].SyozokuSeiryokuAddress)
                    {
                        DataArray[i].SyozokuSeiryokuAddress = 0;
                    }
                }
            }
        }

        #endregion

        #region コンストラクタ

        /// <summary>
        /// Initializes a new instance of the <see cref="N14.KokujinTable"/> class.
        /// </summary>
        public KokujinTable()
        {
            // データ読み込み
            SetData(Reference.IsMultiThread);
        }

        #endregion

        #region メソッド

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
            List<Kokujin> list = new List<Kokujin>();
            if (isMultiThread)
            {
                // Records are built concurrently and appended under the lock in SetDataArray, so
                // the list fills in arbitrary order.
                System.Threading.Tasks.Parallel.For(0, Count, (i) =>
                {
                    SetDataArray(ref list, i);
                });

                // Restores ascending ID order, which the sequential loop produces by itself; IDs
                // are slot indexes, so this also matches memory order.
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
        /// 国人データセット
        /// </summary>
        /// <param name="list">リスト</param>
        /// <param name="i">Index</param>
        private void SetDataArray(ref List<Kokujin> list, int i)
        {
            // Slot i starts Size * i bytes after the first record; with a Size of 64, slot 3
            // begins 192 bytes in.
            int address = Reference.IndexAddressTbl[27].FirstDataAddress + Size * i;
            Kokujin data = new Kokujin(address, i);
            // Slots whose TouryouAddress is 0 are dropped entirely: they get no handler and never
            // appear in DataArray.
            if (data.TouryouAddress != 0)
            {
                data.PropertyChanged += Kokujin.OnPropertyChanged;
                // The lock matters for the parallel path, where several threads add to the same
                // list.
                lock (list)
                {
                    list.Add(data);
                }
            }
        }

        #endregion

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
            // The file is overwritten, not appended, and encoded as Shift JIS to hold Japanese
            // text.
            StreamWriter sw = new StreamWriter(fileName, false, Encoding.GetEncoding("shift_jis"));

            // Type 0 writes a header line and each record's ToString; any other type writes no
            // header and passes the type on to BufToString.
            if (type == 0)
            {
                sw.WriteLine(Kokujin.GetTitle());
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
