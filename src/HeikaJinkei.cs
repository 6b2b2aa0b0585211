/*
 * Holds one record of the unit-formation table as a byte snapshot read from game memory. The
 * constructor reads HeikaJinkeiTable.Size bytes from the record's address once. Every property
 * then decodes that buffer at a fixed offset: a 4-byte marker shown as hex, three text fields, one
 * pointer, and fourteen 32-bit integers from 0x4C to 0x80. Nothing is written back. GetTitle and
 * ToString produce a matching tab-separated header and row, and BufToString dumps every raw byte.
 */
using System;
using System.Collections.Generic;
using global::System.IO;
using Tool;

namespace N14
{
    /// <summary>
    /// 兵科テーブル
    /// </summary>
    public class HeikaJinkei
    {
        /// <summary>
        /// データ
        /// </summary>
        public byte[] Buf { get; private set; }

        /// <summary>
        /// データID
        /// </summary>
        public int ID { get; private set; }

        /// <summary>
        /// データアドレス
        /// </summary>
        public int Address { get; private set; }

        /// <summary>
        /// Magic
        /// </summary>
        public string Magic { get { return BitConverter.ToString(Buf, 0, 4); } }

        /// <summary>
        /// 名前
        /// </summary>
        public string Name { get { return Tool.Text.BytesToString(Buf, 4, 0x0b); } }

        /// <summary>
        /// 読み
        /// </summary>
        public string Yomi { get { return Tool.Text.BytesToString(Buf, 0x0f, 0x13); } }

        /// <summary>
        /// ヘルプ
        /// </summary>
        public string Help { get { return Tool.Text.BytesToString(Buf, 0x22, 0x26); } }

        /// <summary>
        /// Ptr_48
        /// </summary>
        public int Ptr_48 { get { return BitConverter.ToInt32(Buf, 0x48); } }

        /// <summary>
        /// Int_4C
        /// </summary>
        public int Int_4C { get { return BitConverter.ToInt32(Buf, 0x4c); } }

        /// <summary>
        /// Int_50
        /// </summary>
        public int Int_50 { get { return BitConverter.ToInt32(Buf, 0x50); } }

        /// <summary>
        /// Int_54
        /// </summary>
        public int Int_54 { get { return BitConverter.ToInt32(Buf, 0x54); } }

        /// <summary>
        /// Int_58
        /// </summary>
        public int Int_58 { get { return BitConverter.ToInt32(Buf, 0x58); } }

        /// <summary>
        /// Int_5C
        /// </summary>
        public int Int_5C { get { return BitConverter.ToInt32(Buf, 0x5c); } }

        /// <summary>
        /// Int_60
        /// </summary>
        public int Int_60 { get { return BitConverter.ToInt32(Buf, 0x60); } }

        /// <summary>
        /// Int_64
        /// </summary>
        public int Int_64 { get { return BitConverter.ToInt32(Buf, 0x64); } }

        /// <summary>
        /// Int_68
        /// </summary>
        public int Int_68 { get { return BitConverter.ToInt32(Buf, 0x68); } }

        /// <summary>
        /// Int_6C
        /// </summary>
        public int Int_6C { get { return BitConverter.ToInt32(Buf, 0x6c); } }

        /// <summary>
        /// Int_70
        /// </summary>
        public int Int_70 { get { return BitConverter.ToInt32(Buf, 0x70); } }

        /// <summary>
        /// Int_74
        /// </summary>
        public int Int_74 { get { return BitConverter.ToInt32(Buf, 0x74); } }

        /// <summary>
        /// Int_78
        /// </summary>
        public int Int_78 { get { return BitConverter.ToInt32(Buf, 0x78); } }

        /// <summary>
        /// Int_7C
        /// </summary>
        public int Int_7C { get { return BitConverter.ToInt32(Buf, 0x7c); } }

        /// <summary>
        /// Int_80
        /// </summary>
        public int Int_80 { get { return BitConverter.ToInt32(Buf, 0x80); } }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="address">アドレス</param>
        public HeikaJinkei(int address, int id)
        {
            this.ID = id;
            this.Address = address;

            // The buffer is read only here, so later changes in the game aren't reflected. Int_80
            // reads bytes 0x80 to 0x83, so the table's Size must be at least 0x84 for every
            // property to decode.
            this.SetData();
        }

        /// <summary>
        /// データを格納します。
        /// </summary>
        private void SetData()
        {
            // データ
            this.Buf = Tool.Debug.ReadProcessMemory(Process.Handle, this.Address, HeikaJinkeiTable.Size);
        }

        /// <summary>
        /// タイトルを取得します。
        /// </summary>
        /// <returns>タイトル</returns>
        public static string GetTitle()
        {
            // The header has 21 columns in the same order ToString writes them: six identity and
            // text columns, Ptr_48, and the fourteen Int_ columns.
            string s = string.Empty;
            char chTab = '\t';
            s += "ID" + chTab;
            s += "アドレス" + chTab;
            s += "MAGIC" + chTab;
            s += "名称" + chTab;
            s += "読み" + chTab;
            s += "ヘルプテキスト" + chTab;
            s += "Ptr_48" + chTab;
            s += "Int_4C" + chTab;
            s += "Int_50" + chTab;
            s += "Int_54" + chTab;
            s += "Int_58" + chTab;
            s += "Int_5C" + chTab;
            s += "Int_60" + chTab;
            s += "Int_64" + chTab;
            s += "Int_68" + chTab;
            s += "Int_6C" + chTab;
            s += "Int_70" + chTab;
            s += "Int_74" + chTab;
            s += "Int_78" + chTab;
            s += "Int_7C" + chTab;
            s += "Int_80" + chTab;
            // Every label adds a trailing tab, so removing the last character drops only the final
            // separator.
            s = s.Remove(s.Length - 1);
            return s;
        }

        /// <summary>
        /// データを取得します。
        /// </summary>
        /// <returns>データ</returns>
        public override string ToString()
        {
            string s = string.Empty;
            string chTab = "\t";
            s += ID.ToString() + chTab;
            s += string.Format("{0:X8}", Address) + chTab;
            s += Magic + chTab;
            // The text fields sit back to back: 4 + 0x0B = 0x0F where Yomi starts, 0x0F + 0x13 =
            // 0x22 where Help starts, and 0x22 + 0x26 = 0x48 where Ptr_48 starts.
            s += Name + chTab;
            s += Yomi + chTab;
            s += Help + chTab;
            // The pointer is written in hex and the integers in decimal. A zero value leaves an
            // empty cell, but its tab is still written so every row keeps the header's 21 columns.
            s += Ptr_48 != 0 ? Ptr_48.ToString("X8") + chTab : chTab;
            s += Int_4C != 0 ? Int_4C.ToString() + chTab : chTab;
            s += Int_50 != 0 ? Int_50.ToString() + chTab : chTab;
            s += Int_54 != 0 ? Int_54.ToString() + chTab : chTab;
            s += Int_58 != 0 ? Int_58.ToString() + chTab : chTab;
            s += Int_5C != 0 ? Int_5C.ToString() + chTab : chTab;
            s += Int_60 != 0 ? Int_60.ToString() + chTab : chTab;
            s += Int_64 != 0 ? Int_64.ToString() + chTab : chTab;
            s += Int_68 != 0 ? Int_68.ToString() + chTab : chTab;
            s += Int_6C != 0 ? Int_6C.ToString() + chTab : chTab;
            s += Int_70 != 0 ? Int_70.ToString() + chTab : chTab;
            s += Int_74 != 0 ? Int_74.ToString() + chTab : chTab;
            s += Int_78 != 0 ? Int_78.ToString() + chTab : chTab;
            s += Int_7C != 0 ? Int_7C.ToString() + chTab : chTab;
            s += Int_80 != 0 ? Int_80.ToString() + chTab : chTab;
            // Every cell ends with a tab, so only the final separator is removed.
            s = s.Remove(s.Length - 1);
            return s;
        }

        /// <summary>
        /// バッファデータをタブ区切りで返します。
        /// </summary>
        /// <param name="type">バッファ表示形式 1=16進数 それ以外=数値</param>
        /// <returns>バッファデータ</returns>
        public string BufToString(int type)
        {
            // The row has one cell per buffer byte after the ID and address, which makes 2 +
            // Buf.Length columns with no matching header.
            string s = string.Empty;
            char chTab = '\t';
            s += ID.ToString() + chTab;
            s += string.Format("{0:X8}", Address) + chTab;
            foreach (byte b in this.Buf)
            {
                // Type 1 writes two hex digits per byte. Any other value writes the byte in
                // decimal, so 0x1F becomes "1F" or "31".
                if (type == 1)
                    s += string.Format("{0:X2}", b) + chTab;
                else
                    s += b.ToString() + chTab;
            }
            s = s.Remove(s.Length - 1);
            return s;
        }
    }
}
