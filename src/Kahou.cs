/*
 * Mirrors one treasure record of the game process as a byte buffer and exposes its fields as
 * bindable properties. The constructor reads KahouTable.Size bytes at Address once, and every
 * getter decodes from that copy. Each setter edits the copy, writes the whole buffer back through
 * WriteData and raises PropertyChanged. The name properties translate through the Reference name
 * tables and then pass through the ID or address setters, so they share the same write path. An
 * item is owned either by a faction or by a busyou: setting one owner to a non-zero value clears
 * the other. Changing the busyou owner also updates the KahouAddress of the busyou records
 * involved. GetTitle, ToString and BufToString build the tab-separated export lines.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.ComponentModel;
using System.Windows;

using UT = Tool.Text;
using UB = Tool.MyBitConverter;

namespace N14
{
    public class Kahou : INotifyPropertyChanged
    {

        #region Field : Property

        /// <summary>
        /// Local copy of the record. It is filled only in the constructor, so later changes made by
        /// the game are not seen here.
        /// </summary>
        private byte[] Buf { get; set; }

        /// <summary>̔Ԃf[^ɂڂЃCfbNXԍ</summary>
        public int ID { get; private set; }

        /// <summary>̂f[^[h̐擪Ah</summary>
        public int Address { get; private set; }

        /// <summary>
        /// The first 4 bytes as hyphen-separated hex, for example 01-02-03-04.
        /// </summary>
        public string Magic { get { return BitConverter.ToString(Buf, 0, 4); } }

        public string Name
        {
            get { return UT.BytesToString(Buf, 4, 13); }
            set
            {
                // An equal value returns early, so nothing is written and no notification is
                // raised.
                if (value == Name) { return; }

                // Empty input is refused, but the notification is still raised so a bound control
                // re-reads and shows the old name.
                if (string.IsNullOrEmpty(value)) { OnPropertyChanged("Name"); return; }

                // Name occupies bytes 4 to 16. The string is converted to a 13-byte field before
                // it is copied in.
                byte[] buf = UT.StringToBytes(value, 13);
                buf.CopyTo(Buf, 4);

                WriteData();

                OnPropertyChanged("Name");
            }
        }

        public string Yomi
        {
            get { return UT.BytesToString(Buf, 17, 31); }
            set
            {
                if (value == Yomi) { return; }

                if (string.IsNullOrEmpty(value)) { OnPropertyChanged("Yomi"); return; }

                // Yomi occupies bytes 17 to 47, which is 31 bytes.
                byte[] buf = UT.StringToBytes(value, 31);
                buf.CopyTo(Buf, 17);

                WriteData();

                OnPropertyChanged("Yomi");
            }
        }

        /// <summary>
        /// Address of the owning faction, stored as an Int32 at byte 48.
        /// </summary>
        public int HoyuuSeiryokuAddress
        {
            get { return BitConverter.ToInt32(Buf, 48); }
            set
            {
                if (value == HoyuuSeiryokuAddress) { return; }

                BitConverter.GetBytes(value).CopyTo(Buf, 48);

                WriteData();

                OnPropertyChanged("HoyuuSeiryokuAddress");
                // The faction name is derived from this address, so its binding must refresh as
                // well.
                OnPropertyChanged("HoyuuSeiryokuName");
                // A non-zero faction owner clears the busyou owner. That nested setter writes
                // again, but because it sets 0 it does not clear this field back.
                if (value != 0 && HoyuuBusyouAddress != 0) { HoyuuBusyouAddress = 0; }
            }
        }

        public int HoyuuBusyouAddress
        {
            get { return BitConverter.ToInt32(Buf, 52); }
            set
            {
                if (value == HoyuuBusyouAddress) { return; }

                BitConverter.GetBytes(value).CopyTo(Buf, 52);

                WriteData();

                OnPropertyChanged("HoyuuBusyouAddress");
                OnPropertyChanged("HoyuuBusyouName");
                // The same rule in reverse: a non-zero busyou owner clears the faction owner.
                if (value != 0 && HoyuuSeiryokuAddress != 0) { HoyuuSeiryokuAddress = 0; }
            }
        }

        /// <summary>
        /// Read-only here. KahouTable uses it as the last sort key, and it is exported as a column.
        /// </summary>
        public int SyuruiSyousaiID { get { return BitConverter.ToInt32(Buf, 56); } }

        public int ToukyuuID
        {
            get { return BitConverter.ToInt32(Buf, 60); }
            set
            {
                if (value == ToukyuuID) { return; }

                BitConverter.GetBytes(value).CopyTo(Buf, 60);

                WriteData();

                OnPropertyChanged("ToukyuuID");
            }
        }

        public int SyuruiID
        {
            get { return BitConverter.ToInt32(Buf, 64); }
            set
            {
                if (value == SyuruiID) { return; }

                BitConverter.GetBytes(value).CopyTo(Buf, 64);

                WriteData();

                OnPropertyChanged("SyuruiID");
            }
        }


        /// <summary>
        /// The 44 to 47 in these names are hex offsets: 0x44 is byte 68 and 0x47 is byte 71.
        /// </summary>
        public byte Byte44 { get { return Buf[68]; } }
        public byte Byte45 { get { return Buf[69]; } }
        public byte Byte46 { get { return Buf[70]; } }
        public byte Byte47 { get { return Buf[71]; } }

        /// <summary>
        /// Bit 0 of byte 68.
        /// </summary>
        public bool B0_44
        {
            get { return UB.ToBool(Buf, 68, 0); }
            set
            {
                if (value.Equals(B0_44)) { return; }

                UB.IntoBytes((value ? 1 : 0), Buf, 68, 0, 1);

                WriteData();

                OnPropertyChanged("B0_44");
            }
        }

        /// <summary>
        /// Field in byte 68 read with the arguments 1 and 3, placed between the flag at bit 0 and
        /// the flag at bit 4.
        /// </summary>
        public int SanchiID
        {
            get { return UB.ToInt32(Buf, 68, 1, 3); }
            set
            {
                if (value == SanchiID) { return; }

                // Only 0, 2 and 4 are written. Any other value, such as 3, leaves Buf unchanged
                // and only raises the notification so the binding reverts.
                switch (value)
                {
                    case 0:
                    case 2:
                    case 4:
                        UB.IntoBytes(value, Buf, 68, 1, 3);

                        WriteData();

                        OnPropertyChanged("SanchiID");
                        break;

                    default:
                        OnPropertyChanged("SanchiID");
                        break;
                }
            }
        }

        /// <summary>
        /// Bits 4 to 7 of byte 68 are single-bit flags handled the same way as B0_44.
        /// </summary>
        public bool B4_44
        {
            get { return UB.ToBool(Buf, 68, 4); }
            set
            {
                if (value.Equals(B4_44)) { return; }

                UB.IntoBytes((value ? 1 : 0), Buf, 68, 4, 1);

                WriteData();

                OnPropertyChanged("B4_44");
            }
        }

        public bool B5_44
        {
            get { return UB.ToBool(Buf, 68, 5); }
            set
            {
                if (value.Equals(B5_44)) { return; }

                UB.IntoBytes((value ? 1 : 0), Buf, 68, 5, 1);

                WriteData();

                OnPropertyChanged("B5_44");
            }
        }

        public bool B6_44
        {
            get { return UB.ToBool(Buf, 68, 6); }
            set
            {
                if (value.Equals(B6_44)) { return; }

                UB.IntoBytes((value ? 1 : 0), Buf, 68, 6, 1);

                WriteData();

                OnPropertyChanged("B6_44");
            }
        }

        public bool B7_44
        {
            get { return UB.ToBool(Buf, 68, 7); }
            set
            {
                if (value.Equals(B7_44)) { return; }

                UB.IntoBytes((value ? 1 : 0), Buf, 68, 7, 1);

                WriteData();

                OnPropertyChanged("B7_44");
            }
        }

        /// <summary>16進数のAddress</summary>
        public string AddressHex { get { return Address.ToString("X8"); } }

        /// <summary>ランプリスト表示用の文字列</summary>
        public string ListName { get { return Reference.KAHOU_TOUKYUU_NAME[ToukyuuID] + Reference.KAHOU_SYURUI_NAME[SyuruiID] + ":" + Name; } set { } }

        public string HoyuuSeiryokuName
        {
            get { return Reference.SeiryokuTbl.GetNameByAddress(HoyuuSeiryokuAddress); }
            set
            {
                if (value == HoyuuSeiryokuName) { return; }

                // Goes through HoyuuSeiryokuAddress, so a non-zero result also clears the busyou
                // owner and writes to the process.
                HoyuuSeiryokuAddress = Reference.SeiryokuTbl.GetAddressByName(value);

                OnPropertyChanged("HoyuuSeiryokuName");
            }
        }

        public string HoyuuBusyouName
        {
            get { return Reference.BusyouNameTbl.GetNameByAddress(HoyuuBusyouAddress); }
            set
            {
                if (value == HoyuuBusyouName) { return; }

                // The old owner's KahouAddress is cleared first, while that owner's address is
                // still known.
                if (HoyuuBusyouAddress != 0) { Reference.BusyouTbl[HoyuuBusyouAddress].KahouAddress = 0; }

                // Assigning through HoyuuBusyouAddress also clears the faction owner when the
                // looked-up address is non-zero.
                HoyuuBusyouAddress = Reference.BusyouNameTbl.GetAddressBySeiAndHonmyou(value);

                OnPropertyChanged("HoyuuBusyouName");

                // Links the new owner back to this record, so the item and the busyou record point
                // at each other.
                if (HoyuuBusyouAddress != 0) { Reference.BusyouTbl[HoyuuBusyouAddress].KahouAddress = Address; }
            }
        }

        /// <summary>Name from Database</summary>
        public string SanchiName
        {
            get { return Reference.KahouSanchiNameTbl[SanchiID]; }
            set
            {
                if (value == SanchiName) { return; }

                // Goes through SanchiID, so a name whose ID is not 0, 2 or 4 is refused.
                SanchiID = Reference.KahouSanchiNameTbl.GetIDByName(value);
            }
        }

        /// <summary>Name from Database</summary>
        public string ToukyuuName
        {
            get { return Reference.KahouToukyuuNameTbl[ToukyuuID]; }
            set
            {
                if (value == ToukyuuName) { return; }

                // The ID setter performs the write and raises ToukyuuID.
                ToukyuuID = Reference.KahouToukyuuNameTbl.GetIDByName(value);
            }
        }

        /// <summary>Name from Database</summary>
        public string SyuruiName
        {
            get { return Reference.KahouSyuruiNameTbl[SyuruiID]; }
            set
            {
                if (value == SyuruiName) { return; }

                SyuruiID = Reference.KahouSyuruiNameTbl.GetIDByName(value);
            }
        }

        #endregion

        #region Constructor

        /// <summary>Constructor</summary>
        /// <param name="address">データ配列の先頭Address</param>
        public Kahou(int address, int id)
        {
            ID = id;

            Address = address;

            // Reads the record immediately, from the address the table computed for it.
            SetData();
        }

        #endregion

        #region BuildData

        private void SetData()
        {
            Buf = Tool.Debug.ReadProcessMemory(Process.Handle, Address, KahouTable.Size);
        }

        private void WriteData()
        {
            // Without an open process handle nothing is written. Buf has already changed by then,
            // and the notifications still fire.
            if (Process.Open() == IntPtr.Zero) { return; }

            // Writes the full buffer, not only the field that changed.
            Tool.Debug.WriteProcessMemory(Process.Handle, Address, Buf);
        }

        #endregion

        #region implementration of INotifyPropertyChanged

        /// <summary>
        /// Empty handler that KahouTable attaches to every item's PropertyChanged.
        /// </summary>
        public static void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            // Reads the delegate once, so the null check and the call use the same value.
            var handler = this.PropertyChanged;

            if (handler != null) { handler(this, new PropertyChangedEventArgs(propertyName)); }
        }

        #endregion

        #region データファイル出力用ファンクション

        public static string GetTitle()
        {
            string titleStr = string.Empty;
            char sepStr = '\t';

            // These columns must stay in the same order as the ones ToString writes.
            titleStr += "ID" + sepStr;
            titleStr += "アドレス" + sepStr;
            titleStr += "MAGIC" + sepStr;
            titleStr += "名" + sepStr;
            titleStr += "読み" + sepStr;
            titleStr += "勢力" + sepStr;
            titleStr += "武将" + sepStr;
            titleStr += "詳細分類" + sepStr;
            titleStr += "等級" + sepStr;
            titleStr += "種類" + sepStr;
            titleStr += "産地" + sepStr;
            titleStr += "BF_44b0" + sepStr;

            // One column per remaining byte, from 69 up to Size - 1, labeled in hex. With a Size
            // of 72, these labels would be 45, 46 and 47.
            for (int i = 69; i < KahouTable.Size; i++)
            {
                titleStr += i.ToString("X2") + sepStr;
            }

            // Drops the trailing tab.
            titleStr = titleStr.Remove(titleStr.Length - 1);

            return titleStr;
        }

        public override string ToString()
        {
            string dStr = string.Empty;
            string sepStr = "\t";

            dStr += ID.ToString() + sepStr;
            dStr += string.Format("{0:X8}", Address) + sepStr;
            dStr += Magic + sepStr;
            dStr += Name + sepStr;
            dStr += Yomi + sepStr;
            dStr += HoyuuSeiryokuName + sepStr;
            dStr += HoyuuBusyouName + sepStr;
            // A detail ID of zero gives an empty cell.
            dStr += ((SyuruiSyousaiID != 0) ? (SyuruiSyousaiID.ToString() + sepStr) : sepStr);
            // The grade is exported as its distance from 11, so ID 9 and ID 13 both give 2.
            dStr += Math.Abs(ToukyuuID - 11) + sepStr;
            dStr += SyuruiID + sepStr;
            dStr += SanchiID + sepStr;
            // Writes True or False.
            dStr += B0_44 + sepStr;

            // The raw bytes after byte 68, which line up with GetTitle's hex columns when Buf
            // holds Size bytes.
            for (int i = 69; i < Buf.Length; i++)
            {
                dStr += Buf[i].ToString("X2") + sepStr;
            }

            dStr = dStr.Remove(dStr.Length - 1);

            return dStr;
        }

        public string BufToString(int type)
        {
            string dStr = string.Empty;
            char sepStr = '\t';

            dStr += ID.ToString() + sepStr;
            dStr += string.Format("{0:X8}", Address) + sepStr;

            // Every byte of Buf follows the ID and the address. Type 1 writes two-digit hex; any
            // other type writes decimal.
            foreach (byte b in Buf)
            {
                if (type == 1)
                {
                    dStr += string.Format("{0:X2}", b) + sepStr;
                }
                else
                {
                    dStr += b.ToString() + sepStr;
                }
            }

            dStr = dStr.Remove(dStr.Length - 1);

            return dStr;
        }

        #endregion

    }
}
