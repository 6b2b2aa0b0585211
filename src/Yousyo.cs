/*
 * Wraps one fixed-size record of the game process's memory. The constructor copies the record's
 * bytes into Buf, getters decode fields from that copy at fixed offsets, and each setter patches
 * Buf, writes the whole buffer back to the process and raises PropertyChanged. Display properties
 * turn stored addresses into names through the other tables on Reference, such as KuniTbl,
 * KyotenTbl and SeiryokuTbl. JinSetsueiSeiryokuAddress and JinLevel adjust each other: clearing
 * one clears the other, and setting one while the other is zero fills in the other. GetTitle,
 * ToString and BufToString produce matching tab-separated rows for export.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.ComponentModel;
using Tool;

namespace N14
{
    public class Yousyo : INotifyPropertyChanged
    {
        #region properties
        /// <summary>
        /// Snapshot taken once at construction. Getters read this copy rather than live memory, and
        /// WriteData sends every byte of it back, not only the edited field.
        /// </summary>
        private byte[] Buf { get; set; }
        public int ID { get; private set; }
        public int Address { get; private set; }

        /// <summary>
        /// BitConverter.ToString renders the first four bytes as hyphen-separated hex pairs, e.g.
        /// 0A-00-FF-01.
        /// </summary>
        public string Magic { get { return BitConverter.ToString(Buf, 0, 4); } }
        /// <summary>
        /// Name occupies bytes 4 to 14 and is converted with a length of 11, matching the slot that
        /// ends where Yomi begins at offset 15.
        /// </summary>
        public string Name
        {
            get { return Text.BytesToString(Buf, 4, 11); }
            set
            {
                if (Name == value) return;
                // Null or empty input writes nothing; it only raises PropertyChanged, so listeners
                // re-read the unchanged name.
                if (string.IsNullOrEmpty(value))
                {
                    OnPropertyChanged("Name");
                    return;
                }
                var data = Text.StringToBytes(value, 11);
                data.CopyTo(Buf, 4);
                WriteData();
                OnPropertyChanged("Name");
            }
        }
        public string Yomi
        {
            // Yomi occupies bytes 15 to 35, and its setter follows the same rules as Name.
            get { return Text.BytesToString(Buf, 15, 21); }
            set
            {
                if (Yomi == value) return;
                if (string.IsNullOrEmpty(value))
                {
                    OnPropertyChanged("Yomi");
                    return;
                }
                var data = Text.StringToBytes(value, 21);
                data.CopyTo(Buf, 15);
                WriteData();
                OnPropertyChanged("Yomi");
            }
        }
        /// <summary>
        /// KuniAddress at 0x24 and KyotenAddress at 0x30 have no setters; they only feed the name
        /// lookups below.
        /// </summary>
        public int KuniAddress { get { return BitConverter.ToInt32(Buf, 0x24); } }
        public int Int32_28
        {
            get { return BitConverter.ToInt32(Buf, 0x28); }
            set
            {
                if (value == Int32_28) return;
                BitConverter.GetBytes(value).CopyTo(Buf, 0x28);
                WriteData();
                OnPropertyChanged("Int32_28");
            }
        }

        public int Int32_2C
        {
            get { return BitConverter.ToInt32(Buf, 0x2C); }
            set
            {
                if (value == Int32_2C) return;
                BitConverter.GetBytes(value).CopyTo(Buf, 0x2C);
                WriteData();
                OnPropertyChanged("Int32_2C");
            }
        }

        public int KyotenAddress { get { return BitConverter.ToInt32(Buf, 0x30); } }

        /// <summary>
        /// KyotenName and KyotenSeiryokuAddress compare this value with Reference.SyozaiName
        /// members, and 0 is treated as no type.
        /// </summary>
        public int KyotenType
        {
            get { return BitConverter.ToInt32(Buf, 0x34); }
            set
            {
                if (value == KyotenType) return;
                BitConverter.GetBytes(value).CopyTo(Buf, 0x34);
                WriteData();
                OnPropertyChanged("KyotenType");
            }
        }

        public int JinSetsueiSeiryokuAddress
        {
            get { return BitConverter.ToInt32(Buf, 0x38); }
            set
            {
                if (JinSetsueiSeiryokuAddress == value) return;
                BitConverter.GetBytes(value).CopyTo(Buf, 0x38);
                // The new address is already in Buf before JinLevel is touched, so the JinLevel
                // setter finds a matching address and does not call back into this setter. For
                // example, setting 0 while JinLevel is 3 clears byte 0x3C through the JinLevel
                // setter, and WriteData then runs in both setters.
                if (value == 0 && JinLevel != 0)
                {
                    JinLevel = 0;
                }
                else if (value != 0 && JinLevel == 0)
                {
                    JinLevel = 2;
                }
                WriteData();
                OnPropertyChanged("JinSetsueiSeiryokuAddress");
                // JinSetsueiSeiryokuName is derived from this address, so its change is announced
                // as well.
                OnPropertyChanged("JinSetsueiSeiryokuName");
            }
        }

        public sbyte JinLevel
        {
            // The byte is read as signed, so stored values 0x80 to 0xFF show as -128 to -1.
            get { return (sbyte)Buf[0x3C]; }
            set
            {
                if (value == JinLevel) return;
                Buf[0x3C] = (byte)value;
                // Byte 0x3C is stored before the address is adjusted, which keeps the two setters
                // from recursing. A nonzero level with no address takes KyotenSeiryokuAddress if
                // that is nonzero, otherwise the address for Reference.SelectedSeiryokuID; if that
                // ID is -1, the address stays 0.
                if (value == 0 && JinSetsueiSeiryokuAddress != 0)
                {
                    JinSetsueiSeiryokuAddress = 0;
                }
                else if (value != 0 && JinSetsueiSeiryokuAddress == 0)
                {
                    if (KyotenSeiryokuAddress != 0)
                    {
                        JinSetsueiSeiryokuAddress = KyotenSeiryokuAddress;
                    }
                    else if (-1 != Reference.SelectedSeiryokuID)
                    {
                        JinSetsueiSeiryokuAddress = Reference.SeiryokuTbl.GetAddressByID(Reference.SelectedSeiryokuID);
                    }
                }
                WriteData();
                OnPropertyChanged("JinLevel");
            }
        }

        public byte Byte_3D
        {
            get { return Buf[0x3D]; }
            set
            {
                if (value == Byte_3D) return;
                Buf[0x3D] = value;
                WriteData();
                OnPropertyChanged("Byte_3D");
            }
        }

        public byte Byte_3E
        {
            get { return Buf[0x3E]; }
            set
            {
                if (value == Byte_3E) return;
                Buf[0x3E] = value;
                WriteData();
                OnPropertyChanged("Byte_3E");
            }
        }

        public byte Byte_3F
        {
            get { return Buf[0x3F]; }
            set
            {
                if (value == Byte_3F) return;
                Buf[0x3F] = value;
                WriteData();
                OnPropertyChanged("Byte_3F");
            }
        }
        #endregion

        #region プロパティ（表示用）
        public string AddressHex { get { return Address.ToString("X8"); } }
        public string KuniName { get { return Reference.KuniTbl.GetNameByAddress(KuniAddress); } }
        /// <summary>
        /// Two-step lookup: KuniAddress gives a Kuni record, whose ChihouAddress is looked up in
        /// ChihouTbl. The result is null when the Kuni is not found.
        /// </summary>
        public Chihou Chihou
        {
            get
            {
                var kuni = Reference.KuniTbl[KuniAddress];
                if (kuni == null) return null;
                return Reference.ChihouTbl[kuni.ChihouAddress];
            }
        }
        public int ChihouAddress { get { return Chihou == null ? 0 : Chihou.Address; } }
        public string ChihouName { get { return Chihou == null ? string.Empty : Chihou.Name; } }

        /// <summary>
        /// 0 gives an empty string; other values print the SyozaiName member name, or the plain
        /// number when no member has that value.
        /// </summary>
        public string KyotenTypeName { get { return KyotenType == 0 ? string.Empty : ((Reference.SyozaiName)KyotenType).ToString(); } }
        /// <summary>
        /// Only 城 and 国人衆 are resolved, each through its own table; any other KyotenType yields an
        /// empty string.
        /// </summary>
        public string KyotenName
        {
            get
            {
                var result = string.Empty;
                switch ((Reference.SyozaiName)KyotenType)
                {
                    case Reference.SyozaiName.城:
                        result = Reference.KyotenTbl.GetNameByAddress(KyotenAddress);
                        break;
                    case Reference.SyozaiName.国人衆:
                        result = Reference.KokujinTbl.GetNameByAddress(KyotenAddress);
                        break;
                }
                return result;
            }
        }

        /// <summary>
        /// Only for the 城 type, follows KyotenAddress through KyotenTbl to its GundanAddress and
        /// then through GundanTbl to a SeiryokuAddress. A zero address or gundan returns 0.
        /// </summary>
        public int KyotenSeiryokuAddress
        {
            get
            {
                if (KyotenAddress != 0 && (int)Reference.SyozaiName.城 == KyotenType)
                {
                    var gundanAddress = Reference.KyotenTbl[KyotenAddress].GundanAddress;
                    if (gundanAddress != 0) return Reference.GundanTbl[gundanAddress].SeiryokuAddress;
                }
                return 0;
            }
        }
        public string KyotenSeiryokuName { get { return Reference.SeiryokuTbl.GetNameByAddress(KyotenSeiryokuAddress); } }

        public string JinSetsueiSeiryokuName
        {
            get { return Reference.SeiryokuTbl.GetNameByAddress(JinSetsueiSeiryokuAddress); }
            set
            {
                // Choosing the current name again only raises the notification. A different name
                // is turned into an address by SeiryokuTbl.GetAddressByName and goes through the
                // address setter, which also adjusts JinLevel.
                if (value.Equals(JinSetsueiSeiryokuName))
                {
                    OnPropertyChanged("JinSetsueiSeiryokuName");
                    return;
                }
                var address = Reference.SeiryokuTbl.GetAddressByName(value);
                JinSetsueiSeiryokuAddress = address;
            }
        }

        public int SortIndex { get; set; }

        #endregion

        #region 構築
        /// <summary>
        /// The bytes are read immediately through Process.Handle, so the record reflects memory as
        /// it was at construction.
        /// </summary>
        public Yousyo(int address, int id)
        {
            ID = id;
            Address = address;
            SetData();
        }
        private void SetData()
        {
            Buf = Debug.ReadProcessMemory(Process.Handle, Address, YousyoTable.Size);
        }
        private void WriteData()
        {
            // When Process.Open returns IntPtr.Zero the write is skipped without notice, leaving
            // Buf changed but process memory unchanged, so getters still show the new value.
            if (Process.Open() == IntPtr.Zero) return;
            Debug.WriteProcessMemory(Process.Handle, Address, Buf);
        }
        public static void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
        }
        #endregion

        #region INotifyPropertyChanged
        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged(string propertyName)
        {
            // Copying the event to a local before the null check means a handler removed on
            // another thread between the check and the call cannot cause a null invocation.
            var eve = PropertyChanged;
            if (eve != null) eve(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion

        /// <summary>
        /// The header columns must stay in the same order as the fields in ToString; the final tab
        /// is removed so rows have no trailing empty column.
        /// </summary>
        public static string GetTitle()
        {
            var value = string.Empty;
            const char tab = '\t';
            value += "ID" + tab;
            value += "アドレス" + tab;
            value += "MAGIC" + tab;
            value += "名" + tab;
            value += "読み" + tab;
            value += "国" + tab;
            value += "Int32_28" + tab;
            value += "Int32_2C" + tab;
            value += "拠点" + tab;
            value += "拠点タイプ" + tab;
            value += "陣設営勢力" + tab;
            value += "陣LV" + tab;
            value += "Byte_3D" + tab;
            value += "Byte_3E" + tab;
            value += "Byte_3F" + tab;
            value = value.Remove(value.Length - 1);
            return value;
        }

        public override string ToString()
        {
            var value = string.Empty;
            const string tab = "\t";
            value += ID + tab;
            value += string.Format("{0:X8}", Address) + tab;
            value += Magic + tab;
            value += Name + tab;
            value += Yomi + tab;
            value += KuniName + tab;
            value += Int32_28.ToString("X8") + tab;
            value += Int32_2C.ToString("X8") + tab;
            value += KyotenName + tab;
            // Zero values of KyotenType, JinLevel and the three single bytes become empty cells,
            // while the two Int32 fields always print as eight hex digits, e.g. 255 becomes
            // 000000FF.
            value += (KyotenType != 0 ? KyotenType + tab : tab);
            value += JinSetsueiSeiryokuName + tab;
            value += (JinLevel != 0 ? JinLevel + tab : tab);
            value += (Byte_3D != 0 ? Byte_3D + tab : tab);
            value += (Byte_3E != 0 ? Byte_3E + tab : tab);
            value += (Byte_3F != 0 ? Byte_3F + tab : tab);
            value = value.Remove(value.Length - 1);
            return value;
        }

        /// <summary>
        /// Writes every byte of Buf after the ID and hex address: type 1 uses two-digit hex and any
        /// other type uses decimal, so byte 0x0A appears as 0A or as 10.
        /// </summary>
        public string BufToString(int type)
        {
            var value = string.Empty;
            const char tab = '\t';
            value += ID.ToString() + tab;
            value += string.Format("{0:X8}", Address) + tab;
            foreach (var item in Buf)
            {
                if (type == 1) value += string.Format("{0:X2}", item) + tab;
                else value += item.ToString() + tab;
            }
            value = value.Remove(value.Length - 1);
            return value;
        }

    }
}
