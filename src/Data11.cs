/*
 * Wraps one record from the target process as a raw byte snapshot and formats it as tab-separated
 * text. The constructor reads Data11Table.Size bytes at the given address. Apart from the 4-byte
 * Magic, no field is decoded: the remaining bytes are printed one per column. GetTitle's offset
 * headers and ToString's byte cells cover the same range, from 0x04 to the end of the record.
 */
using System;


// ReSharper disable once CheckNamespace
namespace N14
{
    public class Data11
    {
        #region Properties

        public byte[] Buf { get; private set; }

        /// <summary>
        /// オブジェクトのID。
        /// </summary>
        public int ID { get; private set; }

        /// <summary>
        /// オブジェクトのアドレス。
        /// </summary>
        public int Address { get; private set; }

        /// <summary>
        /// MAGIC
        /// </summary>
        public string Magic
        {
            // +00~03
            get { return BitConverter.ToString(Buf, 0, 4); }
        }

        #endregion

        public Data11(int address, int id)
        {
            // SetData reads from Address, so both ID and Address are assigned first.
            ID = id;
            Address = address;
            SetData();
        }

        void SetData()
        {
            // Every Data11 holds exactly Data11Table.Size bytes, as read at construction.
            Buf = Tool.Debug.ReadProcessMemory(
                Process.Handle, Address, Data11Table.Size);
        }

        /// <summary>
        /// データのタイトルを取得する
        /// </summary>
        /// <returns>データのタイトル</returns>
        public static string GetTitle()
        {
            string str = string.Empty;
            const char del = '\t';

            str += "ID" + del;
            str += "アドレス" + del;
            str += "MAGIC" + del;
            // There is one hex-offset header per byte after Magic; Size 6 gives headers 04 and 05.
            for (int i = 0x04; i < Data11Table.Size; i++)
            {
                str += i.ToString("X2") + del;
            }
            str = str.Remove(str.Length - 1);
            return str;
        }

        /// <summary>
        /// Data11を文字列で表す
        /// </summary>
        /// <returns>Data11の文字列による表現</returns>
        public override string ToString()
        {
            string str = string.Empty;
            const string del = "\t";

            // ID
            str += ID + del;
            // Address
            str += Address.ToString("X8") + del;
            // Magic
            str += Magic + del;
            // Nonzero bytes print as two hex digits and zero bytes as empty cells, so 00 00 3C
            // becomes two empty cells followed by "3C".
            for (int i = 0x04; i < Buf.Length; i++)
            {
                str += (Buf[i] != 0) ? Buf[i].ToString("X2") + del : del;
            }
            str = str.Remove(str.Length - 1);

            return str;
        }

        /// <summary>
        /// タブ区切りのデータを文字列に変換
        /// type1:hex,others:unsigned decimal
        /// </summary>
        /// <param name="type">1:16進数,その他:10進数(符号なし)</param>
        /// <returns>タブ区切りのデータ</returns>
        public string BufToString(int type)
        {
            string str = string.Empty;
            const string del = "\t";

            str += ID + del;
            str += string.Format("{0:X8}", Address) + del;

            // Every byte is printed, Magic included. Type 1 selects two-digit hex; any other value
            // selects unsigned decimal.
            foreach (byte b in Buf)
            {
                if (type == 1)
                {
                    // type1:hex
                    str += string.Format("{0:X2}", b) + del;
                }
                else
                {
                    // others:unsigned decimal
                    str += b + del;
                }
            }
            // Drops the trailing tab.
            str = str.Remove(str.Length - 1);

            return str;
        }
    }
}
