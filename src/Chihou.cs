/*
 * Holds one record from the target process as a byte snapshot in Buf, with properties that decode
 * fixed offsets of that snapshot. The getters read only Buf, never live memory. Each setter
 * patches Buf, pushes the whole buffer back through WriteData and then raises PropertyChanged. The
 * record also points to a list of connected records, whose names are looked up in
 * Reference.ChihouTbl for display. GetTitle, ToString and BufToString produce the tab-separated
 * rows that ChihouTable writes to text.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.ComponentModel;

namespace N14
{
    public class Chihou : INotifyPropertyChanged
    {
        #region Properties

        /// <summary>
        /// Buf holds ChihouTable.Size bytes and is filled once, by SetData in the constructor.
        /// Later changes made in the process are therefore not reflected here.
        /// </summary>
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

        /// <summary>
        /// 地方名
        /// </summary>
        public string Name
        {
            // +04~0A
            get { return Tool.Text.BytesToString(Buf, 0x04, 0x07); }
            set
            {
                // An unchanged name returns early, so it causes no memory write and no
                // notification.
                if (Name == value) return;

                // A null or empty name is rejected but still raises PropertyChanged, so listeners
                // re-read and show the name that is still stored.
                if (string.IsNullOrEmpty(value))
                {
                    OnPropertyChanged("Name");
                    return;
                }

                // The 7-byte width matches the field at +04~0A, which ends where Yomi begins at
                // +0B.
                byte[] buf = Tool.Text.StringToBytes(value, 7);
                buf.CopyTo(Buf, 0x04);
                // Buf keeps the new bytes even when WriteData skips the write.
                WriteData();
                OnPropertyChanged("Name");
            }
        }

        /// <summary>
        /// 地方名読み
        /// </summary>
        public string Yomi
        {
            // +0B~1F
            get { return Tool.Text.BytesToString(Buf, 0x0B, 0x15); }
            set
            {
                // An unchanged reading returns early, so it causes no write and no event.
                if (Yomi == value) return;

                if (string.IsNullOrEmpty(value))
                {
                    OnPropertyChanged("Yomi");
                    return;
                }

                // The width of 21 bytes (0x15) matches the field at +0B~1F, which ends just before
                // ChihouIdxPtr at +20.
                byte[] buf = Tool.Text.StringToBytes(value, 21);
                buf.CopyTo(Buf, 0x0B);
                WriteData();
                OnPropertyChanged("Yomi");
            }
        }

        /// <summary>
        /// 接続地方データポインタ
        /// </summary>
        public int ChihouIdxPtr
        {
            // +20~23
            get { return BitConverter.ToInt32(Buf, 0x20); }
        }

        /// <summary>
        /// 接続地方データ数
        /// </summary>
        public int ChihouIdxCount
        {
            // +24~27
            get { return BitConverter.ToInt32(Buf, 0x24); }
        }

        public int Int32_28
        {
            // +28~2B
            get { return BitConverter.ToInt32(Buf, 0x28); }
            set
            {
                // Same pattern as the other Int32 setters: skip unchanged values, store the value
                // with BitConverter in machine byte order, write the whole Buf back, then notify.
                if (value == Int32_28) return;
                BitConverter.GetBytes(value).CopyTo(Buf, 0x28);
                WriteData();
                OnPropertyChanged("Int32_28");
            }
        }

        public int Int32_2C
        {
            // +2C~2F
            get { return BitConverter.ToInt32(Buf, 0x2C); }
            set
            {
                // An unchanged value is ignored, so no write and no event occur.
                if (value == Int32_2C) return;
                BitConverter.GetBytes(value).CopyTo(Buf, 0x2C);
                WriteData();
                OnPropertyChanged("Int32_2C");
            }
        }

        public int Int32_30
        {
            // +30~33
            get { return BitConverter.ToInt32(Buf, 0x30); }
            set
            {
                // The new value goes into Buf first; WriteData then copies the entire record, not
                // just these four bytes.
                if (value == Int32_30) return;
                BitConverter.GetBytes(value).CopyTo(Buf, 0x30);
                WriteData();
                OnPropertyChanged("Int32_30");
            }
        }

        public int Int32_34
        {
            // +34~37
            get { return BitConverter.ToInt32(Buf, 0x34); }
            set
            {
                // The equality check keeps repeated assignments of the same value from writing to
                // the process.
                if (value == Int32_34) return;
                BitConverter.GetBytes(value).CopyTo(Buf, 0x34);
                WriteData();
                OnPropertyChanged("Int32_34");
            }
        }
        #endregion

        public string AddressHex
        {
            // Always eight uppercase hex digits; for example, address 0x4A10 gives "00004A10".
            get { return Address.ToString("X8"); }
        }

        /// <summary>
        /// （接続地方データポインタ）の読み込み済み
        /// </summary>
        public N14Tool.IndexType2Pointer IndexDataArrayPtr_20
        {
            get
            {
                // A new pointer object is built from the current ChihouIdxPtr on every access.
                return N14Tool.IndexType2Pointer.Create(ChihouIdxPtr);
            }
        }

        public string ChihouIdxPtrText
        {
            get
            {
                string str = string.Empty;
                // IndexDataArrayPtr_20 is rebuilt for the Count check and for each element read. A
                // zero address leaves an empty slot between commas, so entries A, 0, B give "A,,B"
                // once the trailing comma is trimmed.
                for (int i = 0; i < IndexDataArrayPtr_20.Count; i++)
                {
                    int addr = IndexDataArrayPtr_20[i].DataAddress;
                    str += (addr != 0 ? Reference.ChihouTbl[addr].Name : string.Empty) + ",";
                }
                // Trims the final comma. With no entries the string stays empty.
                if (str.Length > 0) str = str.Remove(str.Length - 1);
                return str;
            }
        }

        public Chihou(int address, int id)
        {
            // ID and Address must be set before SetData, because SetData reads from Address.
            ID = id;
            Address = address;
            SetData();
        }

        void SetData()
        {
            // Reads ChihouTable.Size bytes, so every Chihou has the same buffer length, and the
            // offsets used by the properties must lie inside it.
            Buf = Tool.Debug.ReadProcessMemory(
                Process.Handle, Address, ChihouTable.Size);
        }

        void WriteData()
        {
            // Writing needs an open process. When Process.Open returns IntPtr.Zero, nothing is
            // written and no error is raised.
            if (Process.Open() == IntPtr.Zero) return;

            Tool.Debug.WriteProcessMemory(
                Process.Handle, Address, Buf);
        }

        public static void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            // The event is raised only when a handler is attached.
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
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
            str += "名" + del;
            str += "読み" + del;
            str += "接続地方データ" + del;
            str += "接続地方データ数" + del;
            str += "Int32_28" + del;
            str += "Int32_2C" + del;
            str += "Int32_30" + del;
            str += "Int32_34" + del;
            // Drops the trailing tab, leaving 11 tab-separated headers in the same order as
            // ToString's columns.
            str = str.Remove(str.Length - 1);
            return str;
        }

        /// <summary>
        /// Chihouを文字列で表す
        /// </summary>
        /// <returns>Chihouの文字列による表現</returns>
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
            // Name
            str += Name + del;
            // 読み
            str += Yomi + del;
            // 接続地方データ
            for (int i = 0; i < IndexDataArrayPtr_20.Count; i++)
            {
                // A zero address prints "なし". Unlike ChihouIdxPtrText, this keeps the trailing
                // comma, so names A and B become "A,B," before the column tab.
                int addr = IndexDataArrayPtr_20[i].DataAddress;
                str += (addr != 0 ? Reference.ChihouTbl[addr].Name : "なし") + ",";
            }
            str += del;
            // 接続地方データ数
            str += ChihouIdxCount + del;
            // Int32_28
            str += Int32_28 + del;
            // Int32_2C
            str += Int32_2C + del;
            // Int32_30
            str += Int32_30 + del;
            // Int32_34
            str += Int32_34 + del;
            // Removes the tab appended after Int32_34.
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

            // After ID and address there is one column per byte of Buf. Type 1 prints two hex
            // digits and any other type prints unsigned decimal, so byte 0x0A prints as "0A" or
            // "10".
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
            // Drops the trailing tab. The address column guarantees there is one even if Buf were
            // empty.
            str = str.Remove(str.Length - 1);

            return str;
        }
    }
}
