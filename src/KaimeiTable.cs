/*
 * Builds the Kaimei list from the pointer table described by slot 17 of Reference.IndexAddressTbl.
 * The table is read in one call, and each four-byte entry gives the address of one record. Every
 * entry is kept, so a record's array position always equals its ID. DataArray stays private, and
 * callers reach it through the address lookups and WriteDataToText.
 */
using System;
using System.Text;
using System.Diagnostics;
using Tool;
using System.IO;

namespace N14
{
    /// <summary>
    /// 街名テーブル
    /// </summary>
    public class KaimeiTable
    {
        #region 静的メンバー

        /// <summary>
        /// 街名情報のインデックステーブルのアドレス
        /// </summary>
        public static Int32 IndexTableAddress { get { return Reference.IndexAddressTbl[17].BeginAddres; } }

        /// <summary>
        /// 街名情報数
        /// </summary>
        public static Int32 Count { get { return Reference.IndexAddressTbl[17].Count; } }

        /// <summary>
        /// サイズ
        /// </summary>
        public static Int32 Size { get { return Reference.IndexAddressTbl[17].Size; } }

        #endregion

        /// <summary>
        /// 街名情報配列
        /// </summary>
        private Kaimei[] DataArray { get; set; }

        /// <summary>
        /// 指定したアドレスの街名を返す
        /// </summary>
        /// <param name="address">街名のアドレス</param>
        /// <returns>街名</returns>
        public Kaimei this[int address]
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
        /// <param name="address">街名のアドレス</param>
        /// <returns>配列要素番号</returns>
        public int GetIndexByAddress(int address)
        {
            return Array.FindIndex(DataArray, d => d.Address == address);
        }

        /// <summary>
        /// 指定したアドレスの管理IDを返す
        /// </summary>
        /// <param name="address">街名のアドレス</param>
        /// <returns>管理ID</returns>
        public int GetIDByAddress(int address)
        {
            // Returns -1 when the address is absent; since nothing is filtered out, this matches
            // GetIndexByAddress.
            Kaimei k = Array.Find(DataArray, d => d.Address == address);
            if (k == null) return -1;
            return k.ID;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public KaimeiTable()
        {
            SetData();
        }

        /// <summary>
        /// 街名情報数セット
        /// </summary>
        private void SetData()
        {
            DataArray = new Kaimei[Count];
            // All Count pointers are read in one call, four bytes each.
            byte[] buf = Tool.Debug.ReadProcessMemory(Process.Handle, IndexTableAddress, 4 * Count);
            for (int i = 0; i < Count; i++)
            {
                // Entry i lies at byte 4 × i, so entry 2 is bytes 8–11; the records may be
                // scattered anywhere in memory.
                int address = BitConverter.ToInt32(buf, 4 * i);
                DataArray[i] = new Kaimei(address, i);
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
            if (type == 0) sw.WriteLine(Kaimei.GetTitle());
            foreach (Kaimei d in DataArray)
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
