/*
 * Holds one Kouka record as a byte copy of its slot in game memory and exposes fields at fixed
 * offsets of that buffer. The constructor reads KoukaTable.Size bytes at Address into Buf. Each
 * setter changes Buf, writes the whole buffer back to the process and raises PropertyChanged. The
 * properties use bytes 0-3 for MAGIC, 4-16 for a 13-byte name, 17 and 18 as signed values, 19 as
 * an unsigned value and 20-62 for a 43-byte help text.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace N14
{
    /// <summary>
    /// 功績
    /// </summary>
    public class Kouka : INotifyPropertyChanged
    {
        #region プロパティ

        /// <summary>
        /// 功績データ
        /// </summary>
        /// <value>The buf.</value>
        private byte[] Buf { get; set; }

        /// <summary>
        /// ID
        /// </summary>
        /// <value>The I.</value>
        public int ID { get; private set; }

        /// <summary>
        /// データアドレス
        /// </summary>
        /// <value>The address.</value>
        public int Address { get; private set; }

        /// <summary>
        /// MAGIC
        /// </summary>
        /// <value>The magic.</value>
        public string Magic
        {
            get
            {
                // Shows the first four bytes as hyphen-separated hex pairs, e.g. 01-0A-FF-00;
                // there is no setter.
                return BitConverter.ToString(Buf, 0, 4);
            }
        }

        /// <summary>
        /// 名称
        /// </summary>
        /// <value>The name.</value>
        public string Name
        {
            get
            {
                return Tool.Text.BytesToString(Buf, 4, 13);
            }
            set
            {
                // Assigning the current value does nothing, so no memory write or notification
                // happens.
                if (Name == value) return;

                // A null or empty value leaves Buf and memory unchanged but still raises the
                // notification, so a bound control reads the stored name again.
                if (string.IsNullOrEmpty(value))
                {
                    OnPropertyChanged("Name");
                }
                else
                {
                    byte[] bytes = Tool.Text.StringToBytes(value, 13);
                    // The converted bytes are copied in starting at offset 4, the start of the
                    // name field.
                    bytes.CopyTo(Buf, 4);
                    WriteData();
                    OnPropertyChanged("Name");
                }
            }
        }

        /// <summary>
        /// 効力11
        /// </summary>
        /// <value>The S byte_11.</value>
        public SByte SByte_11
        {
            get
            {
                // The property name gives the offset in hex: 0x11 is byte 17. The byte is read as
                // signed, so 0xFF reads as -1.
                return (SByte)Buf[17];
            }
            set
            {
                if (value == SByte_11) return;

                // Negative values are stored in two's complement, e.g. -2 becomes 0xFE, and the
                // getter reads it back as -2.
                Buf[17] = (byte)value;
                WriteData();
                OnPropertyChanged("SByte_11");
            }
        }

        /// <summary>
        /// 効力12
        /// </summary>
        /// <value>The S byte_12.</value>
        public SByte SByte_12
        {
            get
            {
                return (SByte)Buf[18];
            }
            set
            {
                if (value == SByte_12) return;

                Buf[18] = (byte)value;
                WriteData();
                OnPropertyChanged("SByte_12");
            }
        }

        /// <summary>
        /// 効力13
        /// </summary>
        /// <value>The byte_13.</value>
        public Byte Byte_13
        {
            get
            {
                // Unlike the two fields before it, offset 0x13 is read unsigned, giving 0 to 255.
                return (Byte)Buf[19];
            }
            set
            {
                if (value == Byte_13) return;

                Buf[19] = value;
                WriteData();
                OnPropertyChanged("Byte_13");
            }
        }

        /// <summary>
        /// 説明文
        /// </summary>
        public string HelpText
        {
            get
            {
                return Tool.Text.BytesToString(Buf, 20, 43);
            }
            set
            {
                // Follows the same pattern as Name: empty input only notifies, otherwise the bytes
                // go in from offset 20, the help text field.
                if (HelpText == value) return;

                if (string.IsNullOrEmpty(value))
                {
                    OnPropertyChanged("HelpText");
                }
                else
                {
                    byte[] bytes = Tool.Text.StringToBytes(value, 43);
                    bytes.CopyTo(Buf, 20);
                    WriteData();
                    OnPropertyChanged("HelpText");
                }
            }
        }

        /// <summary>
        /// アドレス
        /// </summary>
        public string AddressHex
        {
            get
            {
                return Address.ToString("X8");
            }
        }

        #endregion

        #region コンストラクタ

        /// <summary>
        /// Initializes a new instance of the <see cref="T:N14.Kouka"/> class.
        /// </summary>
        /// <param name="address">Address.</param>
        /// <param name="id">ID.</param>
        public Kouka(int address, int id)
        {
            this.ID = id;
            this.Address = address;

            // データ取得
            SetData();
        }

        /// <summary>
        /// データセット
        /// </summary>
        private void SetData()
        {
            // Buf is a snapshot taken once here; later changes the game makes to this memory are
            // not seen until a new Kouka is built.
            Buf = Tool.Debug.ReadProcessMemory(Process.Handle, Address, KoukaTable.Size);
        }

        #endregion

        #region メソッド

        /// <summary>
        /// データ書き込み
        /// </summary>
        private void WriteData()
        {
            // Without a handle from Process.Open the write is skipped silently, yet the setters
            // have already changed Buf and still raise PropertyChanged, so the object shows a
            // value the game does not hold.
            if (Process.Open() == IntPtr.Zero) return;
            // The whole buffer is written, not just the changed field, so every byte in the slot
            // is set to Buf's copy.
            Tool.Debug.WriteProcessMemory(Process.Handle, Address, Buf);
        }

        #endregion

        #region プロパティ変更

        /// <summary>
        /// プロパティ変更
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">E.</param>
        public static void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
        }

        // プロパティ値変更
        /// <summary>
        /// Occurs when property changed.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises the property changed event.
        /// </summary>
        /// <param name="propertyName">Property name.</param>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion

        #region テキスト出力

        /// <summary>
        /// データタイトルを取得
        /// </summary>
        /// <returns>The title.</returns>
        public static string GetTitle()
        {
            string title = string.Empty;
            char delimiter = '\t';

            // ID
            title += "ID" + delimiter;
            // Address
            title += "アドレス" + delimiter;
            // MAGIC
            title += "MAGIC" + delimiter;
            // 名称
            title += "名称" + delimiter;
            // データ
            for(int i = 17; i < KoukaTable.Size; i++){
                // Column headers are the byte offsets in hex from 11 (byte 17) up to Size - 1,
                // matching the columns ToString emits when Buf holds Size bytes.
                title += i.ToString("X2") + delimiter;
            }

            // Drops the trailing tab; the fixed ID, address, MAGIC and name columns keep the
            // string non-empty.
            title = title.Remove(title.Length - 1);

            return title;
        }

        /// <summary>
        /// データをテキストに
        /// </summary>
        /// <returns>The text.</returns>
        public override string ToString()
        {
            string text = string.Empty;

            // データを作る
            string delimiter = "\t";

            // ID
            text += this.ID.ToString() + delimiter;
            // Address
            text += string.Format("{0:X8}", this.Address) + delimiter;
            // MAGIC
            text += this.Magic + delimiter;
            // 名称
            text += this.Name + delimiter;
            // データ
            for (int i = 17; i < Buf.Length; i++)
            {
                // Every byte from offset 17 on is dumped as two hex digits, including the help
                // text bytes that also appear decoded in the Name column before them.
                text += Buf[i].ToString("X2") + delimiter;
            }

            text = text.Remove(text.Length - 1);
            return text;
        }

        /// <summary>
        /// データをテキスト出力に使用する文字列に変換
        /// </summary>
        /// <param name="type">output type</param>
        /// <returns>string</returns>
        public string BufToString(int type)
        {
            string text = string.Empty;
            char delimiter = '\t';
            text += ID.ToString() + delimiter;
            text += string.Format("{0:X8}", Address) + delimiter;

            // Unlike ToString, every byte from offset 0 is written, with no decoded name or MAGIC
            // columns.
            foreach (var data in Buf)
            {
                // Type 1 gives two hex digits per byte and any other type gives unsigned decimal.
                // Byte 0xC8 becomes C8 or 200, and a signed -1 at offset 17 shows as FF or 255.
                if (type == 1)
                {
                    text += string.Format("{0:X2}", data) + delimiter;
                }
                else
                {
                    text += data.ToString() + delimiter;
                }
            }

            text = text.Remove(text.Length - 1);
            return text;
        }
        #endregion
    }
}
