/*
 * Holds one tactic record as a byte snapshot read from the game's memory at a fixed address, and
 * exposes its fields as bindable properties. Every getter decodes straight from Buf. Every setter
 * first patches Buf in place, then pushes the whole buffer back to the same address through
 * WriteData, then raises PropertyChanged. The text fields sit back to back: the name at 0x04 runs
 * 11 bytes and ends at 0x0F, where the 23-byte reading starts; that ends at 0x26, where the
 * 33-byte help text begins and runs up to 0x47. GetTitle, ToString and BufToString build
 * tab-separated lines for SenpouTable's text export.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Text;

namespace N14
{
    /// <summary>
    /// 戦法データの1データ
    /// 行で返すデータをここに記載
    /// </summary>
    public class Senpou : System.ComponentModel.INotifyPropertyChanged
    {
        #region プロパティ
        /// <summary>
        /// Raw record bytes, SenpouTable.Size long, filled once by SetData in the constructor. The
        /// game is never read again, so these values change only through this object's own setters.
        /// </summary>
        public byte[] Buf { get; private set; }
        public int ID { get; private set; }
        /// <summary>
        /// Process memory address the record was read from, and the address WriteData writes the
        /// whole buffer back to.
        /// </summary>
        public int Address { get; private set; }

        /// <summary>
        /// First four bytes as hyphen-separated uppercase hex pairs; for example, bytes 01 02 0A FF
        /// give "01-02-0A-FF".
        /// </summary>
        public string Magic { get { return BitConverter.ToString(this.Buf, 0x00, 4); } }

        /// <summary>
        /// Bytes 0x04 to 0x0E. The setter ignores an unchanged value. For null or empty input it
        /// writes nothing but still raises PropertyChanged, so a bound control re-reads the current
        /// name.
        /// </summary>
        public string Name
        {
            get { return Tool.Text.BytesToString(this.Buf, 0x00 + 4, 11); }
            set
            {
                if (value == this.Name) return;
                if (string.IsNullOrEmpty(value)) { OnPropertyChanged("Name"); return; }
                // The width of 11 matches the field from 0x04 to 0x0E, and Buf is patched before
                // WriteData copies it to the game.
                byte[] text = Tool.Text.StringToBytes(value, 11);
                text.CopyTo(Buf, 0x00 + 4);
                WriteData();
                OnPropertyChanged("Name");
            }
        }

        /// <summary>
        /// Bytes 0x0F to 0x25 (23 bytes), with the same setter rules as Name: unchanged values are
        /// skipped and empty input only re-notifies.
        /// </summary>
        public string Yomi
        {
            get { return Tool.Text.BytesToString(this.Buf, 0x0F, 23); }
            set
            {
                if (value == this.Yomi) return;
                if (string.IsNullOrEmpty(value)) { OnPropertyChanged("Yomi"); return; }
                byte[] text = Tool.Text.StringToBytes(value, 23);
                text.CopyTo(Buf, 0x0F);
                WriteData();
                OnPropertyChanged("Yomi");
            }
        }
        /// <summary>
        /// Bytes 0x26 to 0x46 (33 bytes), ending just before the signed byte at 0x47; the setter
        /// follows the same rules as Name.
        /// </summary>
        public string HelpText
        {
            get { return Tool.Text.BytesToString(this.Buf, 0x26, 33); }
            set
            {
                if (value == this.HelpText) return;
                if (string.IsNullOrEmpty(value)) { OnPropertyChanged("HelpText"); return; }
                byte[] text = Tool.Text.StringToBytes(value, 33);
                text.CopyTo(Buf, 0x26);
                WriteData();
                OnPropertyChanged("HelpText");
            }
        }
        /// <summary>
        /// Signed view of byte 0x47. The unchecked casts map raw 0x80 to 0xFF onto -128 to -1 and
        /// back, so 0xFF reads as -1 and setting -1 stores 0xFF.
        /// </summary>
        public sbyte SByte_47
        {
            get { return unchecked((sbyte)Buf[0x47]); }
            set
            {
                if (value.Equals(this.SByte_47)) return;
                Buf[0x47] = unchecked((byte)value);
                WriteData();
                OnPropertyChanged("SByte_47");
            }
        }

        /// <summary>
        /// Signed byte at 0x48, also used by KeitouName as the index into
        /// Reference.SenpouKeitouNameTbl.
        /// </summary>
        public sbyte KeitouID
        {
            get { return unchecked((sbyte)Buf[0x48]); }
            set
            {
                if (value.Equals(this.KeitouID)) return;
                Buf[0x48] = unchecked((byte)value);
                WriteData();
                OnPropertyChanged("KeitouID");
            }
        }

        public sbyte SByte_49
        {
            get { return unchecked((sbyte)Buf[0x49]); }
            set
            {
                if (value.Equals(this.SByte_49)) return;
                Buf[0x49] = unchecked((byte)value);
                WriteData();
                OnPropertyChanged("SByte_49");
            }
        }

        /// <summary>
        /// Two bytes at 0x4A and 0x4B, read with BitConverter and so in the machine's byte order;
        /// on little-endian hardware the bytes 34 12 read as 0x1234.
        /// </summary>
        public ushort SaihaiOrTokuseiID
        {
            get { return BitConverter.ToUInt16(this.Buf, 0x4A); }
            set
            {
                if (value.Equals(this.SaihaiOrTokuseiID)) return;
                BitConverter.GetBytes(value).CopyTo(Buf, 0x4A);
                WriteData();
                OnPropertyChanged("SaihaiOrTokuseiID");
            }
        }

        /// <summary>
        /// Four bytes at 0x4C to 0x4F as a signed 32-bit integer in machine byte order; the setter
        /// replaces all four bytes at once.
        /// </summary>
        public int Recharge
        {
            get { return BitConverter.ToInt32(this.Buf, 0x4C); }
            set
            {
                if (value.Equals(this.Recharge)) return;
                BitConverter.GetBytes(value).CopyTo(Buf, 0x4C);
                WriteData();
                OnPropertyChanged("Recharge");
            }
        }

        /// <summary>
        /// Kouka01 to Kouka32 are single-bit flags over bytes 0x50 to 0x53. Flag N uses byte 0x50 +
        /// (N-1)/8 at position (N-1)%8, so Kouka20 maps to byte 0x52, position 3. Each setter
        /// passes 1 or 0 for true or false with a width of 1.
        /// </summary>
        public bool Kouka01
        {
            get { return Tool.MyBitConverter.ToBool(this.Buf, 0x50, 0); }
            set
            {
                if (value.Equals(this.Kouka01)) return;
                Tool.MyBitConverter.IntoBytes(value ? 1 : 0, Buf, 0x50, 0, 1);
                WriteData();
                OnPropertyChanged("Kouka01");
            }
        }

        public bool Kouka02
        {
            get { return Tool.MyBitConverter.ToBool(this.Buf, 0x50, 1); }
            set
            {
                if (value.Equals(this.Kouka02)) return;
                Tool.MyBitConverter.IntoBytes(value ? 1 : 0, Buf, 0x50, 1, 1);
                WriteData();
                OnPropertyChanged("Kouka02");
            }
        }

        public bool Kouka03
        {
            get { return Tool.MyBitConverter.ToBool(this.Buf, 0x50, 2); }
            set
            {
                if (value.Equals(this.Kouka03)) return;
                Tool.MyBitConverter.IntoBytes(value ? 1 : 0, Buf, 0x50, 2, 1);
                WriteData();
                OnPropertyChanged("Kouka03");
            }
        }

        public bool Kouka04
        {
            get { return Tool.MyBitConverter.ToBool(this.Buf, 0x50, 3); }
            set
            {
                if (value.Equals(this.Kouka04)) return;
                Tool.MyBitConverter.IntoBytes(value ? 1 : 0, Buf, 0x50, 3, 1);
                WriteData();
                OnPropertyChanged("Kouka04");
            }
        }

        public bool Kouka05
        {
            get { return Tool.MyBitConverter.ToBool(this.Buf, 0x50, 4); }
            set
            {
                if (value.Equals(this.Kouka05)) return;
                Tool.MyBitConverter.IntoBytes(value ? 1 : 0, Buf, 0x50, 4, 1);
                WriteData();
                OnPropertyChanged("Kouka05");
            }
        }

        public bool Kouka06
        {
            get { return Tool.MyBitConverter.ToBool(this.Buf, 0x50, 5); }
            set
            {
                if (value.Equals(this.Kouka06)) return;
                Tool.MyBitConverter.IntoBytes(value ? 1 : 0, Buf, 0x50, 5, 1);
                WriteData();
                OnPropertyChanged("Kouka06");
            }
        }

        public bool Kouka07
        {
            get { return Tool.MyBitConverter.ToBool(this.Buf, 0x50, 6); }
            set
            {
                if (value.Equals(this.Kouka07)) return;
                Tool.MyBitConverter.IntoBytes(value ? 1 : 0, Buf, 0x50, 6, 1);
                WriteData();
                OnPropertyChanged("Kouka07");
            }
        }

        public bool Kouka08
        {
            get { return Tool.MyBitConverter.ToBool(this.Buf, 0x50, 7); }
            set
            {
                if (value.Equals(this.Kouka08)) return;
                Tool.MyBitConverter.IntoBytes(value ? 1 : 0, Buf, 0x50, 7, 1);
                WriteData();
                OnPropertyChanged("Kouka08");
            }
        }

        /// <summary>
        /// The second flag byte, 0x51, holds Kouka09 to Kouka16 at positions 0 to 7.
        /// </summary>
        public bool Kouka09
        {
            get { return Tool.MyBitConverter.ToBool(this.Buf, 0x51, 0); }
            set
            {
                if (value.Equals(this.Kouka09)) return;
                Tool.MyBitConverter.IntoBytes(value ? 1 : 0, Buf, 0x51, 0, 1);
                WriteData();
                OnPropertyChanged("Kouka09");
            }
        }

        public bool Kouka10
        {
            get { return Tool.MyBitConverter.ToBool(this.Buf, 0x51, 1); }
            set
            {
                if (value.Equals(this.Kouka10)) return;
                Tool.MyBitConverter.IntoBytes(value ? 1 : 0, Buf, 0x51, 1, 1);
                WriteData();
                OnPropertyChanged("Kouka10");
            }
        }

        public bool Kouka11
        {
            get { return Tool.MyBitConverter.ToBool(this.Buf, 0x51, 2); }
            set
            {
                if (value.Equals(this.Kouka11)) return;
                Tool.MyBitConverter.IntoBytes(value ? 1 : 0, Buf, 0x51, 2, 1);
                WriteData();
                OnPropertyChanged("Kouka11");
            }
        }

        public bool Kouka12
        {
            get { return Tool.MyBitConverter.ToBool(this.Buf, 0x51, 3); }
            set
            {
                if (value.Equals(this.Kouka12)) return;
                Tool.MyBitConverter.IntoBytes(value ? 1 : 0, Buf, 0x51, 3, 1);
                WriteData();
                OnPropertyChanged("Kouka12");
            }
        }

        public bool Kouka13
        {
            get { return Tool.MyBitConverter.ToBool(this.Buf, 0x51, 4); }
            set
            {
                if (value.Equals(this.Kouka13)) return;
                Tool.MyBitConverter.IntoBytes(value ? 1 : 0, Buf, 0x51, 4, 1);
                WriteData();
                OnPropertyChanged("Kouka13");
            }
        }

        public bool Kouka14
        {
            get { return Tool.MyBitConverter.ToBool(this.Buf, 0x51, 5); }
            set
            {
                if (value.Equals(this.Kouka14)) return;
                Tool.MyBitConverter.IntoBytes(value ? 1 : 0, Buf, 0x51, 5, 1);
                WriteData();
                OnPropertyChanged("Kouka14");
            }
        }

        public bool Kouka15
        {
            get { return Tool.MyBitConverter.ToBool(this.Buf, 0x51, 6); }
            set
            {
                if (value.Equals(this.Kouka15)) return;
                Tool.MyBitConverter.IntoBytes(value ? 1 : 0, Buf, 0x51, 6, 1);
                WriteData();
                OnPropertyChanged("Kouka15");
            }
        }

        public bool Kouka16
        {
            get { return Tool.MyBitConverter.ToBool(this.Buf, 0x51, 7); }
            set
            {
                if (value.Equals(this.Kouka16)) return;
                Tool.MyBitConverter.IntoBytes(value ? 1 : 0, Buf, 0x51, 7, 1);
                WriteData();
                OnPropertyChanged("Kouka16");
            }
        }

        /// <summary>
        /// The third flag byte, 0x52, holds Kouka17 to Kouka24 at positions 0 to 7.
        /// </summary>
        public bool Kouka17
        {
            get { return Tool.MyBitConverter.ToBool(this.Buf, 0x52, 0); }
            set
            {
                if (value.Equals(this.Kouka17)) return;
                Tool.MyBitConverter.IntoBytes(value ? 1 : 0, Buf, 0x52, 0, 1);
                WriteData();
                OnPropertyChanged("Kouka17");
            }
        }

        public bool Kouka18
        {
            get { return Tool.MyBitConverter.ToBool(this.Buf, 0x52, 1); }
            set
            {
                if (value.Equals(this.Kouka18)) return;
                Tool.MyBitConverter.IntoBytes(value ? 1 : 0, Buf, 0x52, 1, 1);
                WriteData();
                OnPropertyChanged("Kouka18");
            }
        }

        public bool Kouka19
        {
            get { return Tool.MyBitConverter.ToBool(this.Buf, 0x52, 2); }
            set
            {
                if (value.Equals(this.Kouka19)) return;
                Tool.MyBitConverter.IntoBytes(value ? 1 : 0, Buf, 0x52, 2, 1);
                WriteData();
                OnPropertyChanged("Kouka19");
            }
        }

        public bool Kouka20
        {
            get { return Tool.MyBitConverter.ToBool(this.Buf, 0x52, 3); }
            set
            {
                if (value.Equals(this.Kouka20)) return;
                Tool.MyBitConverter.IntoBytes(value ? 1 : 0, Buf, 0x52, 3, 1);
                WriteData();
                OnPropertyChanged("Kouka20");
            }
        }

        public bool Kouka21
        {
            get { return Tool.MyBitConverter.ToBool(this.Buf, 0x52, 4); }
            set
            {
                if (value.Equals(this.Kouka21)) return;
                Tool.MyBitConverter.IntoBytes(value ? 1 : 0, Buf, 0x52, 4, 1);
                WriteData();
                OnPropertyChanged("Kouka21");
            }
        }

        public bool Kouka22
        {
            get { return Tool.MyBitConverter.ToBool(this.Buf, 0x52, 5); }
            set
            {
                if (value.Equals(this.Kouka22)) return;
                Tool.MyBitConverter.IntoBytes(value ? 1 : 0, Buf, 0x52, 5, 1);
                WriteData();
                OnPropertyChanged("Kouka22");
            }
        }

        public bool Kouka23
        {
            get { return Tool.MyBitConverter.ToBool(this.Buf, 0x52, 6); }
            set
            {
                if (value.Equals(this.Kouka23)) return;
                Tool.MyBitConverter.IntoBytes(value ? 1 : 0, Buf, 0x52, 6, 1);
                WriteData();
                OnPropertyChanged("Kouka23");
            }
        }

        public bool Kouka24
        {
            get { return Tool.MyBitConverter.ToBool(this.Buf, 0x52, 7); }
            set
            {
                if (value.Equals(this.Kouka24)) return;
                Tool.MyBitConverter.IntoBytes(value ? 1 : 0, Buf, 0x52, 7, 1);
                WriteData();
                OnPropertyChanged("Kouka24");
            }
        }

        /// <summary>
        /// The last flag byte, 0x53, holds Kouka25 to Kouka32 at positions 0 to 7.
        /// </summary>
        public bool Kouka25
        {
            get { return Tool.MyBitConverter.ToBool(this.Buf, 0x53, 0); }
            set
            {
                if (value.Equals(this.Kouka25)) return;
                Tool.MyBitConverter.IntoBytes(value ? 1 : 0, Buf, 0x53, 0, 1);
                WriteData();
                OnPropertyChanged("Kouka25");
            }
        }

        public bool Kouka26
        {
            get { return Tool.MyBitConverter.ToBool(this.Buf, 0x53, 1); }
            set
            {
                if (value.Equals(this.Kouka26)) return;
                Tool.MyBitConverter.IntoBytes(value ? 1 : 0, Buf, 0x53, 1, 1);
                WriteData();
                OnPropertyChanged("Kouka26");
            }
        }

        public bool Kouka27
        {
            get { return Tool.MyBitConverter.ToBool(this.Buf, 0x53, 2); }
            set
            {
                if (value.Equals(this.Kouka27)) return;
                Tool.MyBitConverter.IntoBytes(value ? 1 : 0, Buf, 0x53, 2, 1);
                WriteData();
                OnPropertyChanged("Kouka27");
            }
        }

        public bool Kouka28
        {
            get { return Tool.MyBitConverter.ToBool(this.Buf, 0x53, 3); }
            set
            {
                if (value.Equals(this.Kouka28)) return;
                Tool.MyBitConverter.IntoBytes(value ? 1 : 0, Buf, 0x53, 3, 1);
                WriteData();
                OnPropertyChanged("Kouka28");
            }
        }

        public bool Kouka29
        {
            get { return Tool.MyBitConverter.ToBool(this.Buf, 0x53, 4); }
            set
            {
                if (value.Equals(this.Kouka29)) return;
                Tool.MyBitConverter.IntoBytes(value ? 1 : 0, Buf, 0x53, 4, 1);
                WriteData();
                OnPropertyChanged("Kouka29");
            }
        }

        public bool Kouka30
        {
            get { return Tool.MyBitConverter.ToBool(this.Buf, 0x53, 5); }
            set
            {
                if (value.Equals(this.Kouka30)) return;
                Tool.MyBitConverter.IntoBytes(value ? 1 : 0, Buf, 0x53, 5, 1);
                WriteData();
                OnPropertyChanged("Kouka30");
            }
        }

        public bool Kouka31
        {
            get { return Tool.MyBitConverter.ToBool(this.Buf, 0x53, 6); }
            set
            {
                if (value.Equals(this.Kouka31)) return;
                Tool.MyBitConverter.IntoBytes(value ? 1 : 0, Buf, 0x53, 6, 1);
                WriteData();
                OnPropertyChanged("Kouka31");
            }
        }

        public bool Kouka32
        {
            get { return Tool.MyBitConverter.ToBool(this.Buf, 0x53, 7); }
            set
            {
                if (value.Equals(this.Kouka32)) return;
                Tool.MyBitConverter.IntoBytes(value ? 1 : 0, Buf, 0x53, 7, 1);
                WriteData();
                OnPropertyChanged("Kouka32");
            }
        }


        /// <summary>
        /// Address as eight uppercase hex digits with zero padding, so 0x1A2B gives "00001A2B".
        /// </summary>
        public string AddressHex { get { return this.Address.ToString("X8"); } }

        /// <summary>
        /// Display name for KeitouID, looked up in Reference.SenpouKeitouNameTbl. The setter turns
        /// a name back into an ID and assigns it to KeitouID, so the byte write, WriteData and the
        /// notification all happen in KeitouID's setter.
        /// </summary>
        public string KeitouName
        {
            get { return Reference.SenpouKeitouNameTbl[KeitouID]; }
            set
            {
                if (value == this.KeitouName) return;
                this.KeitouID = (sbyte)Reference.SenpouKeitouNameTbl.GetIDByName(value);
            }
        }

        #endregion

        #region コンストラクタ
        /// <summary>
        /// Address and ID are stored first because SetData reads from Address. The bytes are read
        /// at construction, so the game process handle must already be usable when a Senpou is
        /// created.
        /// </summary>
        public Senpou(int address, int id)
        {
            this.ID = id;
            this.Address = address;
            SetData();
        }
        #endregion

        #region メソッド

        /// <summary>
        /// Reads SenpouTable.Size bytes starting at Address through Process.Handle and replaces Buf
        /// with them.
        /// </summary>
        private void SetData()
        {
            Buf = Tool.Debug.ReadProcessMemory(Process.Handle, Address, SenpouTable.Size);
        }

        /// <summary>
        /// Copies the entire Buf back to Address, not just the changed field, so every byte that
        /// differs in Buf is written at once.
        /// </summary>
        private void WriteData()
        {
            // When Process.Open returns IntPtr.Zero nothing is written, and the edit stays only in
            // Buf.
            if (Process.Open() == IntPtr.Zero) return; // 既に開いてある場合0以外が入る
            Tool.Debug.WriteProcessMemory(Process.Handle, Address, Buf);
        }

        /// <summary>
        /// propertyが変化した際のイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public static void OnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
        }

        /// <summary>
        /// プロパティが変更されたときのイベント
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// プロパティが変更されたよってことを通知する(=.NETのバインドのリクエストをレス)
        /// </summary>
        /// <param name="propertyName">プロパティ名（その名を持つプロパティが変更されたよ）</param>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            // PropertyChangedはnullの可能性ががあるのでnullチェック
            if (this.PropertyChanged != null) this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// DataGridのカラム名
        /// </summary>
        /// <returns></returns>
        public static string GetTitle()
        {
            // Builds the export header as tab-separated column names. Every column is followed by
            // a tab, and the final tab is cut off at the end.
            const string sp = "\t";
            string line = string.Empty;

            line += "ID" + sp;          // ID
            line += "アドレス" + sp;     // アドレス
            line += "MAGIC" + sp;       // MAGIC
            line += "戦法名" + sp;       // 戦法名
            line += "読み" + sp;        // 読み
            line += "HelpText" + sp;    // 戦法HelpText

            // Labels bytes 0x47, 0x48 and 0x49 by their hex offsets, giving "47", "48" and "49";
            // the next column stands for the two-byte value at 0x4A.
            for (int i = 0x47; i < 0x4a; i++) line += i.ToString("X2") + sp;     // 71: 戦法食い合わせ、72: 戦法系統
            line += "采配" + sp;

            // Column for the 32-bit value at 0x4C, followed by the offset labels "4D", "4E" and
            // "4F".
            line += "I1_4C" + sp;                                             // 76
            for (int i = 0x4d; i < 0x50; i++) line += i.ToString("X2") + sp;    // 77 - 79

            // 0x50
            line += "BF1_50" + sp;
            // After each flag-byte label, the bits are labelled from b7 down to b0, most
            // significant first.
            for (int i = 7; i >= 0; i--) line += "b" + i + sp;

            line += "BF1_51" + sp;
            for (int i = 7; i >= 0; i--) line += "b" + i + sp;

            line += "BF1_52" + sp;
            for (int i = 7; i >= 0; i--) line += "b" + i + sp;

            line += "BF1_53" + sp;
            for (int i = 7; i >= 0; i--) line += "b" + i + sp;

            // Removes the single trailing tab left by the last column; there is always at least
            // one column, so the string is never empty here.
            line = line.Remove(line.Length - 1);
            return line;
        }

        /// <summary>
        /// StringLong形式での出力
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            const string sp = "\t";
            string line = string.Empty;

            // Emits ID, the address as eight hex digits, Magic and the three text fields, each
            // followed by a tab.
            line += ID.ToString() + sp;
            line += (string.Format("{0:X8}", Address)) + sp;

            line += Magic + sp;
            line += Name + sp;
            line += Yomi + sp;
            line += HelpText + sp;

            // Drops the tab after HelpText so the line ends on a value.
            line = line.Remove(line.Length - 1);
            return line;
        }

        /// <summary>
        /// Writes ID and address, then one column per byte of Buf. Type 1 gives two-digit uppercase
        /// hex and any other value gives decimal, so a byte of 255 becomes "FF" or "255".
        /// </summary>
        public string BufToString(int type)
        {
            const string sp = "\t";
            string line = string.Empty;

            line += ID.ToString() + sp;
            line += (string.Format("{0:X8}", Address)) + sp;

            foreach (var b in this.Buf)
            {
                if (type == 1)
                {
                    line += String.Format("{0:X2}", b) + sp;
                }
                else
                {
                    line += Convert.ToString(b) + sp;
                }
            }

            // Removes the tab after the last byte column.
            line = line.Remove(line.Length - 1);
            return line;
        }
        #endregion
    }
}
