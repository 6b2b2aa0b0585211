/*
 * Holds one editable record of the policy table. It keeps a byte copy that is read once from game
 * memory and written back on every change. Getters decode Buf at fixed offsets: a 4-byte marker, a
 * 16-byte name at 0x04, and single bytes from 0x14 to 0x1B. Each setter first compares with the
 * current value, then patches Buf, writes the whole buffer to the process, and raises
 * PropertyChanged so bound views refresh. GetTitle, ToString and BufToString give a tab-separated
 * export that HoushinTable writes to a file.
 */
using System;
using System.Collections.Generic;
using global::System.ComponentModel;
using global::System.IO;
using global::System.Text;
using global::System.Threading.Tasks;
using Tool;

namespace N14
{
    /// <summary>
    /// 抱負テーブル
    /// </summary>
    public class Houshin : INotifyPropertyChanged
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
        /// 名称
        /// </summary>
        public string Name
        {
            // The name spans 0x04 to 0x13, which is 16 bytes, the same width the setter encodes,
            // and it ends where Byte_14 begins.
            get { return Tool.Text.BytesToString(Buf, 0x04, 0x10); }
            set
            {
                // An unchanged value causes no memory write and no change event.
                if (value == this.Name) return;
                // Empty text leaves the record untouched but still raises the event, so listeners
                // read the unchanged name back.
                if (string.IsNullOrEmpty(value))
                {
                    this.OnPropertyChanged("Name");
                    return;
                }
                // The text is encoded to 16 bytes and copied over the name field in the local
                // buffer before that buffer goes to the process.
                byte[] b = Tool.Text.StringToBytes(value, 16);
                b.CopyTo(Buf, 0x04);
                // WriteData sends the whole buffer, not just the changed field, so every byte of
                // the record is rewritten from this snapshot.
                this.WriteData();
                this.OnPropertyChanged("Name");
            }
        }

        /// <summary>
        /// 不明(0x14)
        /// 値=0の場合は、このデータ以降は存在しないと思われます。
        /// </summary>
        public byte Byte_14
        {
            get { return Buf[0x14]; }
            set
            {
                // The single-byte setters follow the same steps as Name: skip an unchanged value,
                // patch Buf, write the record, raise the event.
                if (value == this.Byte_14) return;
                Buf[0x14] = value;
                this.WriteData();
                this.OnPropertyChanged("Byte_14");
            }
        }

        /// <summary>
        /// 不明(0x15)
        /// </summary>
        public byte Byte_15
        {
            get { return Buf[0x15]; }
            set
            {
                if (value == this.Byte_15) return;
                Buf[0x15] = value;
                this.WriteData();
                this.OnPropertyChanged("Byte_15");
            }
        }

        /// <summary>
        /// 不明(0x16)
        /// </summary>
        public byte Byte_16
        {
            get { return Buf[0x16]; }
            set
            {
                if (value == this.Byte_16) return;
                Buf[0x16] = value;
                this.WriteData();
                this.OnPropertyChanged("Byte_16");
            }
        }

        /// <summary>
        /// 不明(0x17)
        /// </summary>
        public byte Byte_17
        {
            get { return Buf[0x17]; }
            set
            {
                if (value == this.Byte_17) return;
                Buf[0x17] = value;
                this.WriteData();
                this.OnPropertyChanged("Byte_17");
            }
        }

        /// <summary>
        /// 不明(0x18)
        /// </summary>
        public byte Byte_18
        {
            get { return Buf[0x18]; }
            set
            {
                if (value == this.Byte_18) return;
                Buf[0x18] = value;
                this.WriteData();
                this.OnPropertyChanged("Byte_18");
            }
        }

        /// <summary>
        /// 不明(0x19)
        /// </summary>
        public byte Byte_19
        {
            get { return Buf[0x19]; }
            set
            {
                if (value == this.Byte_19) return;
                Buf[0x19] = value;
                this.WriteData();
                this.OnPropertyChanged("Byte_19");
            }
        }

        /// <summary>
        /// 不明(0x1A)
        /// </summary>
        public byte Byte_1A
        {
            get { return Buf[0x1a]; }
            set
            {
                if (value == this.Byte_1A) return;
                Buf[0x1a] = value;
                this.WriteData();
                this.OnPropertyChanged("Byte_1A");
            }
        }

        /// <summary>
        /// 不明(0x1B)
        /// </summary>
        public byte Byte_1B
        {
            get { return Buf[0x1b]; }
            set
            {
                if (value == this.Byte_1B) return;
                Buf[0x1b] = value;
                this.WriteData();
                this.OnPropertyChanged("Byte_1B");
            }
        }

        /// <summary>
        /// アドレス(16進データ)
        /// </summary>
        public string AddressHex { get { return this.Address.ToString("X8"); } }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="address">アドレス</param>
        public Houshin(int address, int id)
        {
            this.ID = id;
            this.Address = address;
            // Buf is read before the constructor returns, so the getters never see a null buffer.
            this.SetData();
        }

        /// <summary>
        /// データを格納します。
        /// </summary>
        private void SetData()
        {
            // データ
            this.Buf = Debug.ReadProcessMemory(Process.Handle, this.Address, HoushinTable.Size);
        }

        /// <summary>
        /// バッファデータをプロセスに書き込みます。
        /// </summary>
        private void WriteData()
        {
            // If the process can't be opened, the method returns without writing. Buf keeps the
            // new value and the caller still raises its change event.
            if (Process.Open() == IntPtr.Zero) return;
            Debug.WriteProcessMemory(Process.Handle, this.Address, Buf);
        }

        /// <summary>
        /// プロパティ変更イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public static void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
        }

        /// <summary>
        /// 外部に対して変更の通知を提供します。
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// プロパティ変更イベント
        /// </summary>
        /// <param name="propertyName">変更したプロパティ</param>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            // Raised only when a handler is attached. HoushinTable attaches the empty static
            // handler to every record it loads.
            if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// タイトルを返します。
        /// </summary>
        /// <returns></returns>
        public static string GetTitle()
        {
            string s = string.Empty;
            char chTab = '\t';
            s += "ID" + chTab;
            s += "アドレス" + chTab;
            s += "MAGIC" + chTab;
            s += "名称" + chTab;
            // One header per byte from 0x14 up to Size - 1, labelled by hex offset. With Size 0x1C
            // that gives columns 14 to 1B.
            for (int i = 0x14; i < HoushinTable.Size; i++)
                s += i.ToString("X2") + chTab;
            s = s.Remove(s.Length - 1);
            return s;
        }

        /// <summary>
        /// データを返します。
        /// </summary>
        public override string ToString()
        {
            string s = string.Empty;
            string chTab = "\t";
            s += ID.ToString() + chTab;
            s += string.Format("{0:X8}", Address) + chTab;
            s += Magic + chTab;
            s += this.Name + chTab;
            // This runs to Buf.Length rather than HoushinTable.Size. The two match because the
            // constructor reads exactly Size bytes. Zero bytes leave an empty cell but keep their
            // tab.
            for (int i = 0x14; i < Buf.Length; i++)
                s += Buf[i] != 0 ? Buf[i].ToString("X2") + chTab : chTab;
            s = s.Remove(s.Length - 1);
            return s;
        }

        /// <summary>
        /// バッファデータをタブ区切りで返します。
        /// </summary>
        /// <param name="type">バッファ表示形式 1=16進数 それ以外=数値</param>
        public string BufToString(int type)
        {
            string s = string.Empty;
            string chTab = "\t";
            s += ID.ToString() + chTab;
            s += string.Format("{0:X8}", Address) + chTab;
            foreach (byte b in this.Buf)
            {
                // Type 1 writes two hex digits per byte, and any other value writes decimal. The
                // row has 2 + Buf.Length cells.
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
