/*
 * Builds the unit-formation table by following an array of record pointers in game memory. The
 * constructor reads Count 4-byte addresses starting at the HEIKA_JINKEI index entry's begin
 * address. It then creates one HeikaJinkei per address, with the slot number as its ID. Unlike the
 * stride-based tables, each record is reached through its own pointer, and no slot is filtered
 * out. DataArray stays private, so lookups by address and the text export are the only ways out.
 */
using System;
using System.Text;
using global::System.ComponentModel;
using global::System.IO;
using Tool;

namespace N14
{
    /// <summary>
    /// 兵科テーブル
    /// </summary>
    public class HeikaJinkeiTable
    {
        /// <summary>
        /// 兵科テーブルデータアドレス
        /// </summary>
        public static int IndexTableAddress
        {
            get
            {
                // IndexTableAddress, Count and Size all come from the HEIKA_JINKEI index
                // entry, and HeikaJinkei reads Size bytes per record.
                return Reference.IndexAddressTbl[(int)IndexAddressTable.Index.HEIKA_JINKEI].BeginAddres;
            }
        }

        /// <summary>
        /// 兵科テーブルデータ件数
        /// </summary>
        public static int Count
        {
            get
            {
                return Reference.IndexAddressTbl[(int)IndexAddressTable.Index.HEIKA_JINKEI].Count;
            }
        }

        /// <summary>
        /// 兵科テーブルデータサイズ
        /// </summary>
        public static int Size
        {
            get
            {
                return Reference.IndexAddressTbl[(int)IndexAddressTable.Index.HEIKA_JINKEI].Size;
            }
        }

        /// <summary>
        /// 兵科データテーブル
        /// </summary>
        private HeikaJinkei[] DataArray { get; set; }

        /// <summary>
        /// 兵科データ
        /// </summary>
        /// <param name="address">指定アドレス</param>
        /// <returns></returns>
        public HeikaJinkei this[int address]
        {
            get
            {
                // Linear scan on game address. It returns null when no record has that address.
                return Array.Find(this.DataArray, delegate(HeikaJinkei d) { return d.Address == address; });
            }
        }

        /// <summary>
        /// アドレスに対応する兵科のインデックスを返します。
        /// </summary>
        /// <param name="address">アドレス</param>
        /// <returns></returns>
        public int GetIndexByAddress(int address)
        {
            // Every slot is kept in slot order, so the index returned here equals the ID from
            // GetIDByAddress, or -1 for both when nothing matches.
            return Array.FindIndex(this.DataArray, delegate(HeikaJinkei d) { return d.Address == address; });
        }

        /// <summary>
        /// アドレスに対応する兵科のIDを返します。
        /// </summary>
        /// <param name="address">アドレス</param>
        /// <returns></returns>
        public int GetIDByAddress(int address)
        {
            HeikaJinkei a = Array.Find(this.DataArray, delegate(HeikaJinkei d) { return d.Address == address; });
            if (a == null) return -1;
            return a.ID;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public HeikaJinkeiTable()
        {
            // The whole table is read at construction, so the index table must already be loaded.
            this.SetData();
        }

        /// <summary>
        /// テーブルデータを格納します。
        /// </summary>
        private void SetData()
        {
            // テーブルサイズ取得
            this.DataArray = new HeikaJinkei[HeikaJinkeiTable.Count];

            // 兵科テーブルデータアドレス一覧を取得

            // インデックス(件数は固定)
            byte[] idxAddress = Tool.Debug.ReadProcessMemory(Process.Handle, HeikaJinkeiTable.IndexTableAddress, 0x4 * Count);

            // Slot i's pointer is the 4 bytes at offset 4 * i of the pointer array, so slot 2 uses
            // bytes 8 to 11. Its ID is i, and its array position is also i.
            for (int i = 0; i < Count; i++)
            {
                // データアドレス
                int dataAddress = BitConverter.ToInt32(idxAddress, 0x4 * i);

                // テーブルに格納
                this.DataArray[i] = new HeikaJinkei(dataAddress, i);
            }
        }

        /// <summary>
        /// テーブルデータをテキストファイルに書き込みます。
        /// </summary>
        /// <param name="fileName">出力ファイル名</param>
        public void WriteDataToText(string fileName)
        {
            WriteDataToText(fileName, 0);
        }

        /// <summary>
        /// テーブルデータをテキストファイルに書き込みます。
        /// </summary>
        /// <param name="fileName">出力ファイル名</param>
        /// <param name="type">バッファ表示形式 0=数値 1=16進数</param>
        public void WriteDataToText(string fileName, int type)
        {
            StreamWriter sw = new StreamWriter(fileName, false, Encoding.GetEncoding("shift_jis"));
            // Only the decoded format (type 0) gets a header row. Other types write raw bytes via
            // BufToString with no header.
            if (type == 0) sw.WriteLine(HeikaJinkei.GetTitle());
            foreach (HeikaJinkei d in this.DataArray)
            {
                if (type == 0)
                    sw.WriteLine(d.ToString());
                else
                    sw.WriteLine(d.BufToString(type));
            }
            // Closing the writer flushes the rows to the file.
            sw.Close();
        }
    }
}
