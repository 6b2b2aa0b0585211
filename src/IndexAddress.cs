/*
 * Decodes one entry of the game's index of tables. The entry is read at a fixed stride from
 * IndexAddressTable's base. Its buffer holds the begin and end addresses of a pointer array, plus
 * two further pointers. From these, SetData derives the record count and follows the first two
 * pointers to get the first record's address and the record size. It also reads the last pointer.
 * The stride-based tables (corps, policy) rely on FirstDataAddress and Size, while the formation
 * table follows the pointer array directly. ToString and GetTitle export the decoded values as
 * tab-separated text.
 */
using System;
using System.Collections.Generic;
using Tool;

namespace N14
{
    /// <summary>
    /// インデックスアドレステーブル
    /// </summary>
    public class IndexAddress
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
        /// アドレス
        /// </summary>
        public int Address { get; private set; }

        /// <summary>
        /// 0x00 開始アドレス
        /// </summary>
        public int BeginAddres { get { return BitConverter.ToInt32(Buf, 0x00); } }

        /// <summary>
        /// 0x04 終了アドレス
        /// </summary>
        public int EndAddress { get { return BitConverter.ToInt32(Buf, 0x04); } }

        /// <summary>
        /// 0x08 1つめのデータへのポインタ
        /// </summary>
        public int Ptr_08 { get { return BitConverter.ToInt32(Buf, 0x08); } }

        /// <summary>
        /// 0x0C 最後のデータへのポインタ
        /// </summary>
        public int Ptr_0C { get { return BitConverter.ToInt32(Buf, 0x0c); } }

        /// <summary>
        /// データ件数
        /// </summary>
        public int Count { get; private set; }

        /// <summary>
        /// データサイズ
        /// </summary>
        public int Size { get; private set; }

        /// <summary>
        /// 先頭データアドレス
        /// </summary>
        public int FirstDataAddress { get; private set; }

        /// <summary>
        /// 末尾データアドレス
        /// </summary>
        public int LastDataAddress { get; private set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="id">データID</param>
        public IndexAddress(int id)
        {
            this.ID = id;
            // Entry id sits at base + stride * id, so with base 0x5000 and stride 0x10, entry 3 is
            // read from 0x5030.
            this.Address = IndexAddressTable.BeginAddres + IndexAddressTable.Size * id;
            // The buffer must hold at least 16 bytes for the four fields at 0x00 to 0x0C.
            this.Buf = Debug.ReadProcessMemory(Process.Handle, this.Address, IndexAddressTable.Size, false);
            this.SetData();
        }

        /// <summary>
        /// データを格納します。
        /// </summary>
        private void SetData()
        {
            // A zero begin address marks an unused entry, so Count, Size, FirstDataAddress and
            // LastDataAddress stay 0. Otherwise Count is the number of 4-byte pointers between
            // begin and end: 0x1000 to 0x1100 gives 64. Size is the gap between the first two
            // records, for example 0x2090 - 0x2000 = 0x90. The last pointer is read from
            // EndAddress - 4.
            if (this.BeginAddres == 0) return;

            // データ件数
            this.Count = (this.EndAddress - this.BeginAddres) / 4;

            // 先頭データのバッファを取得するためのアドレス一覧
            byte[] addressBuf = Debug.ReadProcessMemory(Process.Handle, this.BeginAddres, 8, false);

            // 先頭データアドレス
            this.FirstDataAddress = BitConverter.ToInt32(addressBuf, 0x00);

            // データサイズ
            this.Size = BitConverter.ToInt32(addressBuf, 0x04) - BitConverter.ToInt32(addressBuf, 0x00);

            // 末尾データのバッファを取得するためのアドレス一覧
            addressBuf = Debug.ReadProcessMemory(Process.Handle, this.EndAddress - 4, 4, false);

            // 末尾データアドレス
            this.LastDataAddress = BitConverter.ToInt32(addressBuf, 0x0);
        }

        /// <summary>
        /// タイトルを取得します。
        /// </summary>
        /// <returns></returns>
        public static string GetTitle()
        {
            string s = string.Empty;
            char chTab = '\t';
            s += "ID" + chTab;
            s += "アドレス" + chTab;
            s += "IDX開始" + chTab;
            s += "IDX終了" + chTab;
            s += "Ptr_08" + chTab;
            s += "Ptr_0C" + chTab;
            s += "データ数" + chTab;
            s += "データサイズ" + chTab;
            s += "先頭データアドレス" + chTab;
            s += "末尾データアドレス" + chTab;
            s += "先頭データアドレス10進" + chTab;
            s = s.Remove(s.Length - 1);
            return s;
        }

        /// <summary>
        /// データを取得する文字列を取得します。
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            string s = string.Empty;
            char chTab = '\t';
            s += ID.ToString() + chTab;
            s += string.Format("{0:X8}", Address) + chTab;
            s += string.Format("{0:X8}", BeginAddres) + chTab;
            s += string.Format("{0:X8}", EndAddress) + chTab;
            s += string.Format("{0:X8}", Ptr_08) + chTab;
            s += string.Format("{0:X8}", Ptr_0C) + chTab;
            s += Count.ToString() + chTab;
            s += Size.ToString() + chTab;
            s += FirstDataAddress.ToString("X8") + chTab;
            s += LastDataAddress.ToString("X8") + chTab;
            // The same first record address again, in decimal, as the header's last column.
            s += FirstDataAddress.ToString() + chTab;
            s = s.Remove(s.Length - 1);
            return s;
        }

        /// <summary>
        /// バッファデータをタブ区切りで返します。
        /// </summary>
        public string BufToString()
        {
            string s = string.Empty;
            char chTab = '\t';
            s += ID.ToString() + chTab;
            s += Address.ToString("X2") + chTab;
            foreach (byte b in this.Buf)
            {
                // Every buffer byte is written as two hex digits, one cell each, after the ID and
                // address.
                s += b.ToString("X2") + chTab;
            }
            s = s.Remove(s.Length - 1);
            return s;
        }
    }
}
