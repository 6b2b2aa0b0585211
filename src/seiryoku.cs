/*
 * Wraps one faction record from the running game's memory as a bindable object. The constructor
 * copies the whole record into Buf once, and every property decodes a fixed offset of that copy.
 * Setters patch Buf, push the entire buffer back to the game at Address, and then raise
 * PropertyChanged, so edits reach the game only through these setters. Helper properties turn
 * stored addresses into names through the Reference tables and turn pointer/count pairs into index
 * objects and name lists. GetTitle and ToString build a header and a matching tab-separated row
 * whose columns must stay aligned.
 */
namespace N14
{
    using System;
    using System.Linq;
    using static N14Tool;

    /// <summary>
    /// Implements INotifyPropertyChanged so that bound controls refresh after each setter has
    /// written to the game; derived name properties are raised together with the field they depend
    /// on.
    /// </summary>
    public class Seiryoku : System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// Snapshot of the record, filled once in SetData with SeiryokuTable.Size bytes. Getters
        /// read only this copy, so they show the game as it was at construction plus any edits made
        /// through this object.
        /// </summary>
        public byte[] Buf { get; private set; }
        /// <summary>
        /// Only stored and exported as the first column; nothing here derives it from Address or
        /// checks it against Address.
        /// </summary>
        public int ID { get; private set; }
        public int Address { get; private set; }
        /// <summary>
        /// BitConverter.ToString renders bytes 0 to 3 as hyphen-separated hex pairs, so bytes 01 02
        /// 03 04 give "01-02-03-04". There is no setter.
        /// </summary>
        public string Magic { get { return BitConverter.ToString(Buf, 0, 4); } }
        #region プロパティ
        /// <summary>
        /// Fixed 13-byte text field at 0x04, ending at 0x11 where Yomi begins; both directions go
        /// through Tool.Text with the same length of 13.
        /// </summary>
        public string Name
        {
            get { return Tool.Text.BytesToString(Buf, 0x04, 13); }

            set
            {
                // Comparing against the decoded current value skips a process write and a
                // notification when nothing changed.
                if (Name == value) return;
                // An empty entry is refused, but the notification still fires so a bound control
                // re-reads the stored name and shows it again instead of the blank.
                if (string.IsNullOrEmpty(value)) { OnPropertyChanged("Name"); return; }

                // The converted bytes are copied in place at 0x04; the same length as the getter
                // keeps the name inside its 13-byte field.
                byte[] buf = Tool.Text.StringToBytes(value, 13);
                buf.CopyTo(Buf, 0x04);
                // Buf is already updated here, so WriteData sends the new name together with the
                // rest of the record.
                WriteData();
                OnPropertyChanged("Name");
            }
        }
        /// <summary>
        /// Fixed 23-byte text field at 0x11. It ends at 0x11 + 0x17 = 0x28, which is exactly where
        /// the raw hex columns of the export start.
        /// </summary>
        public string Yomi
        {
            get { return Tool.Text.BytesToString(Buf, 0x11, 23); }

            set
            {
                if (Yomi == value) return;
                if (string.IsNullOrEmpty(value)) { OnPropertyChanged("Yomi"); return; }

                byte[] buf = Tool.Text.StringToBytes(value, 23);
                buf.CopyTo(Buf, 0x11);
                WriteData();
                OnPropertyChanged("Yomi");
            }
        }

        /// <summary>
        /// Stores a game-memory address that KoyuuSeisakuName looks up in Reference.SeisakuTbl; the
        /// getters treat 0 as no entry.
        /// </summary>
        public int KoyuuSeisakuAddress
        {
            get { return BitConverter.ToInt32(Buf, 0x0C0); }

            set
            {
                if (value == KoyuuSeisakuAddress) return;

                BitConverter.GetBytes(value).CopyTo(Buf, 0x0C0);
                WriteData();
                OnPropertyChanged("KoyuuSeisakuAddress");
                // KoyuuSeisakuName is computed from this address, so it is raised as well or bound
                // name displays would keep the old text.
                OnPropertyChanged("KoyuuSeisakuName");
            }
        }

        /// <summary>
        /// Read-only raw pointers at 0x0C4, 0x0C8 and 0x0CC; the export shows them only as 8-digit
        /// hex.
        /// </summary>
        public int Ptr_0C4
        {
            get { return BitConverter.ToInt32(Buf, 0x0C4); }
        }

        public int Ptr_0C8
        {
            get { return BitConverter.ToInt32(Buf, 0x0C8); }
        }

        public int Ptr_0CC
        {
            get { return BitConverter.ToInt32(Buf, 0x0CC); }
        }


        /// <summary>
        /// Pointer half of a pointer/count pair: the pointer sits at 0x0D4 and its count 4 bytes
        /// later at 0x0D8. The same layout holds for every Ptr2_ and Ptr3_ pair below.
        /// </summary>
        public int Ptr2_00D4_Gundan
        {
            get { return BitConverter.ToInt32(Buf, 0x0D4); }
        }

        /// <summary>
        /// Only the count integer is editable. Changing it leaves the pointed-to list alone, and
        /// setting it to 0 makes IndexType2_00D4_Gundan return null.
        /// </summary>
        public int Ptr2_00D4_GundanCount
        {
            get { return BitConverter.ToInt32(Buf, 0x0D8); }

            set
            {
                if (value == Ptr2_00D4_GundanCount) return;

                BitConverter.GetBytes(value).CopyTo(Buf, 0x0D8);
                WriteData();
                OnPropertyChanged("Ptr2_00D4_GundanCount");
            }
        }

        /// <summary>
        /// Pointer at 0x0E0 whose list is exported through Reference.DataName.武将, with its count at
        /// 0x0E4.
        /// </summary>
        public int Ptr2_00E0_SeijinmaeBusyou
        {
            get { return BitConverter.ToInt32(Buf, 0x0E0); }
        }

        public int Ptr2_00E0_SeijinmaeBusyouCount
        {
            get { return BitConverter.ToInt32(Buf, 0x0E4); }

            set
            {
                if (value == Ptr2_00E0_SeijinmaeBusyouCount) return;

                BitConverter.GetBytes(value).CopyTo(Buf, 0x0E4);
                WriteData();
                OnPropertyChanged("Ptr2_00E0_SeijinmaeBusyouCount");
            }
        }

        /// <summary>
        /// Pointer with no name table attached; its list is exported as addresses only.
        /// </summary>
        public int Ptr2_00EC
        {
            get { return BitConverter.ToInt32(Buf, 0x0EC); }
        }

        public int Ptr2_00ECCount
        {
            get { return BitConverter.ToInt32(Buf, 0x0F0); }

            set
            {
                if (value == Ptr2_00ECCount) return;

                BitConverter.GetBytes(value).CopyTo(Buf, 0x0F0);
                WriteData();
                OnPropertyChanged("Ptr2_00ECCount");
            }
        }

        public int Ptr2_00F8
        {
            get { return BitConverter.ToInt32(Buf, 0x0F8); }
        }

        public int Ptr2_00F8Count
        {
            get { return BitConverter.ToInt32(Buf, 0x0FC); }

            set
            {
                if (value == Ptr2_00F8Count) return;

                BitConverter.GetBytes(value).CopyTo(Buf, 0x0FC);
                WriteData();
                OnPropertyChanged("Ptr2_00F8Count");
            }
        }

        /// <summary>
        /// Pointer at 0x104 whose list is named through Reference.DataName.武将.
        /// </summary>
        public int Ptr2_0104_Hime
        {
            get { return BitConverter.ToInt32(Buf, 0x104); }
        }

        public int Ptr2_0104_HimeCount
        {
            // The count is read with BitConverter at 0x108.
            get { return BitConverter.ToInt32(Buf, 0x108); }

            set
            {
                if (value == Ptr2_0104_HimeCount) return;

                // Unlike most count setters, this one writes through Tool.MyBitConverter.IntoBytes
                // with the arguments 0 and 32 instead of BitConverter.GetBytes.
                Tool.MyBitConverter.IntoBytes(value, Buf, 0x108, 0, 32);
                WriteData();
                OnPropertyChanged("Ptr2_0104_HimeCount");
            }
        }

        /// <summary>
        /// Ptr3_ pairs are read-only in both halves and are wrapped in IndexType3Pointer rather
        /// than IndexType2Pointer.
        /// </summary>
        public int Ptr3_0114_DoumeiSeiryoku
        {
            get { return BitConverter.ToInt32(Buf, 0x114); }
        }

        public int Ptr3_0114_DoumeiSeiryokuCount
        {
            get { return BitConverter.ToInt32(Buf, 0x118); }
        }

        public int Ptr3_0124_TeisenSeiryoku
        {
            get { return BitConverter.ToInt32(Buf, 0x124); }
        }

        public int Ptr3_0124_TeisenSeiryokuCount
        {
            get { return BitConverter.ToInt32(Buf, 0x128); }
        }

        public int Ptr2_0130_Kahou
        {
            get { return BitConverter.ToInt32(Buf, 0x130); }
        }

        public int Ptr2_0130_KahouCount
        {
            get { return BitConverter.ToInt32(Buf, 0x134); }

            set
            {
                if (value == Ptr2_0130_KahouCount) return;

                // Written through Tool.MyBitConverter.IntoBytes, the same way as the 0x108 count.
                Tool.MyBitConverter.IntoBytes(value, Buf, 0x134, 0, 32);
                WriteData();
                OnPropertyChanged("Ptr2_0130_KahouCount");
            }
        }

        /// <summary>
        /// Address of a record looked up in Reference.BusyouNameTbl and Reference.BusyouTbl. Zero
        /// means no value, and TousyuName, TousyuNameYomi and the Tousyu...KetsuzokuID properties
        /// all test for it first.
        /// </summary>
        public int TousyuAddress
        {
            get { return BitConverter.ToInt32(Buf, 0x13C); }

            set
            {
                if (value == TousyuAddress) return;

                BitConverter.GetBytes(value).CopyTo(Buf, 0x13C);
                WriteData();
                OnPropertyChanged("TousyuAddress");
                // TousyuName is derived from this address and is raised so bound name text follows
                // the change.
                OnPropertyChanged("TousyuName");
            }
        }

        /// <summary>
        /// Raw editable integer at 0x140. The export prints it in decimal even when it is zero.
        /// </summary>
        public int Int0140
        {
            get { return BitConverter.ToInt32(Buf, 0x140); }

            set
            {
                if (value == Int0140) return;

                BitConverter.GetBytes(value).CopyTo(Buf, 0x140);
                WriteData();
                OnPropertyChanged("Int0140");
            }
        }

        /// <summary>
        /// Editable integer at 0x144, exported in decimal.
        /// </summary>
        public int KamonID
        {
            get { return BitConverter.ToInt32(Buf, 0x144); }

            set
            {
                if (value == KamonID) return;

                BitConverter.GetBytes(value).CopyTo(Buf, 0x144);
                WriteData();
                OnPropertyChanged("KamonID");
            }
        }

        public int Int0148
        {
            get { return BitConverter.ToInt32(Buf, 0x148); }

            set
            {
                if (value == Int0148) return;

                BitConverter.GetBytes(value).CopyTo(Buf, 0x148);
                WriteData();
                OnPropertyChanged("Int0148");
            }
        }

        public int Int014C
        {
            get { return BitConverter.ToInt32(Buf, 0x14C); }

            set
            {
                if (value == Int014C) return;

                BitConverter.GetBytes(value).CopyTo(Buf, 0x14C);
                WriteData();
                OnPropertyChanged("Int014C");
            }
        }

        /// <summary>
        /// Editable integer at 0x150. The Tousyu...KetsuzokuID properties read the same-named value
        /// from Reference.BusyouTbl records, not from this field.
        /// </summary>
        public int KetsuzokuID
        {
            get { return BitConverter.ToInt32(Buf, 0x150); }

            set
            {
                if (KetsuzokuID == value) return;

                BitConverter.GetBytes(value).CopyTo(Buf, 0x150);
                WriteData();
                OnPropertyChanged("KetsuzokuID");
            }
        }

        /// <summary>
        /// Address of another record, resolved by name through Reference.SeiryokuTbl; its setter
        /// also raises JuuzokuSeiryokuName.
        /// </summary>
        public int JuuzokuSeiryokuAddress
        {
            get { return BitConverter.ToInt32(Buf, 0x154); }

            set
            {
                if (value == JuuzokuSeiryokuAddress) return;

                BitConverter.GetBytes(value).CopyTo(Buf, 0x154);
                WriteData();
                OnPropertyChanged("JuuzokuSeiryokuAddress");
                OnPropertyChanged("JuuzokuSeiryokuName");
            }
        }

        /// <summary>
        /// Read-only address, turned into a name through Reference.KyotenTbl by KyotenName0370.
        /// </summary>
        public int KyotenAddress0370
        {
            get { return BitConverter.ToInt32(Buf, 0x370); }
        }

        public int KyotenAddress03A0
        {
            get { return BitConverter.ToInt32(Buf, 0x3A0); }
        }

        /// <summary>
        /// Read-only pointer/count pair at 0x480 and 0x484, listed through Reference.DataName.勢力.
        /// </summary>
        public int Ptr3_0480_Seiryoku
        {
            get { return BitConverter.ToInt32(Buf, 0x480); }
        }

        public int Ptr3_0480_SeiryokuCount
        {
            get { return BitConverter.ToInt32(Buf, 0x484); }
        }

        /// <summary>
        /// Pair at 0x490 and 0x494 with no name table; exported as an address list.
        /// </summary>
        public int Ptr3_0490
        {
            get { return BitConverter.ToInt32(Buf, 0x490); }
        }

        public int Ptr3_0490Count
        {
            get { return BitConverter.ToInt32(Buf, 0x494); }
        }
        
        /// <summary>
        /// First of three groups of four consecutive integers, each 4 bytes apart: 0x49C to 0x4A8,
        /// 0x4AC to 0x4B8 and 0x4E8 to 0x4F4. The export joins each group into one hyphenated cell.
        /// </summary>
        public int Nen049C
        {
            get { return BitConverter.ToInt32(Buf, 0x49C); }
        }

        public int Tsuki04A0
        {
            get { return BitConverter.ToInt32(Buf, 0x4A0); }
        }

        public int Nichi04A4
        {
            get { return BitConverter.ToInt32(Buf, 0x4A4); }
        }

        public int Ji04A8
        {
            get { return BitConverter.ToInt32(Buf, 0x4A8); }
        }

        public int Nen04AC
        {
            get { return BitConverter.ToInt32(Buf, 0x4AC); }
        }
        
        public int Tsuki04B0
        {
            get { return BitConverter.ToInt32(Buf, 0x4B0); }
        }

        public int Nichi04B4
        {
            get { return BitConverter.ToInt32(Buf, 0x4B4); }
        }

        public int Ji04B8
        {
            get { return BitConverter.ToInt32(Buf, 0x4B8); }
        }

        /// <summary>
        /// Read-only address at 0x4DC, resolved through Reference.KyotenTbl.
        /// </summary>
        public int KyotenAddress04DC
        {
            get { return BitConverter.ToInt32(Buf, 0x4DC); }
        }

        /// <summary>
        /// Read-only address at 0x4E0, resolved through Reference.BusyouNameTbl.
        /// </summary>
        public int BusyouAddress04E0
        {
            get { return BitConverter.ToInt32(Buf, 0x4E0); }
        }

        /// <summary>
        /// Only the byte at 0x4E5 is editable; its neighbours at 0x4E4, 0x4E6 and 0x4E7 are only
        /// exported.
        /// </summary>
        public byte Byte04E5
        {
            get { return Buf[0x4E5]; }

            set
            {
                if (value == Byte04E5) return;

                Buf[0x4E5] = value;
                WriteData();
                OnPropertyChanged("Byte04E5");
            }
        }

        public int Nen04E8
        {
            get { return BitConverter.ToInt32(Buf, 0x4E8); }
        }

        public int Tsuki04EC
        {
            get { return BitConverter.ToInt32(Buf, 0x4EC); }
        }

        public int Nichi04F0
        {
            get { return BitConverter.ToInt32(Buf, 0x4F0); }
        }

        public int Ji04F4
        {
            get { return BitConverter.ToInt32(Buf, 0x4F4); }
        }

        /// <summary>
        /// One 20-byte entry of the table at 0x500: 16 signed bytes at offsets 0 to 15, then a
        /// 4-byte address at offset 16.
        /// </summary>
        private class Gaikou
        {
            /// <summary>
            /// Byte 0 of the entry. The header labels it "&lt;index&gt;-信用", and the other fifteen
            /// bytes get hex labels "&lt;index&gt;-01" to "&lt;index&gt;-0F".
            /// </summary>
            public sbyte _Shinyou;
            public sbyte _SByte01;
            public sbyte _SByte02;
            public sbyte _SByte03;
            public sbyte _SByte04;
            public sbyte _SByte05;
            public sbyte _SByte06;
            public sbyte _SByte07;
            public sbyte _SByte08;
            public sbyte _SByte09;
            public sbyte _SByte0A;
            public sbyte _SByte0B;
            public sbyte _SByte0C;
            public sbyte _SByte0D;
            public sbyte _SByte0E;
            public sbyte _SByte0F;
            /// <summary>
            /// Bytes 16 to 19 of the entry; the export resolves this address to a name through
            /// Reference.BusyouNameTbl.
            /// </summary>
            public int _BusyouAddress;
        }
        /// <summary>
        /// Holds SeiryokuTable.Count entries, decoded only in SetData. No setter changes it and
        /// WriteData never reads it, so it stays a read-only copy of what was loaded.
        /// </summary>
        private Gaikou[] GaikouArray { get; set; }

        /// <summary>
        /// Read-only pointer/count pair at 0xCD0 and 0xCD4, listed through Reference.DataName.勢力;
        /// 0xCE0 follows the same pattern.
        /// </summary>
        public int Ptr3_0CD0_Seiryoku
        {
            get { return BitConverter.ToInt32(Buf, 0xCD0); }
        }

        public int Ptr3_0CD0_SeiryokuCount
        {
            get { return BitConverter.ToInt32(Buf, 0xCD4); }
        }

        public int Ptr3_0CE0_Seiryoku
        {
            get { return BitConverter.ToInt32(Buf, 0xCE0); }
        }

        public int Ptr3_0CE0_SeiryokuCount
        {
            get { return BitConverter.ToInt32(Buf, 0xCE4); }
        }

        /// <summary>
        /// Pair at 0xCF0 and 0xCF4 with no name table; exported as an address list.
        /// </summary>
        public int Ptr3_0CF0
        {
            get { return BitConverter.ToInt32(Buf, 0xCF0); }
        }

        public int Ptr3_0CF0Count
        {
            get { return BitConverter.ToInt32(Buf, 0xCF4); }
        }

        /// <summary>
        /// A 16-bit value occupying 0x11D4 and 0x11D5, which is why the trailing raw-byte loops of
        /// the header and row start at 0x11D6.
        /// </summary>
        public short Souzousei
        {
            get { return BitConverter.ToInt16(Buf, 0x11D4); }

            set
            {
                if (Souzousei == value) return;

                BitConverter.GetBytes(value).CopyTo(Buf, 0x11D4);
                WriteData();
                OnPropertyChanged("Souzousei");
            }
        }

        /// <summary>
        /// Decoded by Tool.MyBitConverter from 0x11DA. The setter writes 1 or 0 back through the
        /// same helper.
        /// </summary>
        public bool IsPlayer
        {
            get { return Tool.MyBitConverter.ToBool(Buf, 0x11DA, 1); }

            set
            {
                // Equals compares the decoded bool, so a write happens only when the flag actually
                // flips.
                if (IsPlayer.Equals(value)) return;

                Tool.MyBitConverter.IntoBytes(value ? 1 : 0, Buf, 0x11DA, 1, 1);
                WriteData();
                OnPropertyChanged("IsPlayer");
            }
        }
        #endregion

        #region 補助プロパティ
        /// <summary>
        /// Formats Address as 8 uppercase hex digits, so 0x4A10 gives "00004A10".
        /// </summary>
        public string AddressHex { get { return Address.ToString("X8"); } }

        public string KoyuuSeisakuName
        {
            get
            {
                // Zero short-circuits to an empty string without consulting SeisakuTbl.
                return KoyuuSeisakuAddress == 0 ?
                    string.Empty :
                    Reference.SeisakuTbl.GetNameByAddress(KoyuuSeisakuAddress);
            }

            set
            {
                if (value == KoyuuSeisakuName) return;
                // A blank entry clears the address to 0. The address setter then does the write
                // and raises both notifications.
                if (string.IsNullOrEmpty(value)) { KoyuuSeisakuAddress = 0; return; }

                // Array.Find returns the first record whose Name matches exactly, or null when
                // none does.
                var seisaku = Array.Find(Reference.SeisakuTbl.DataArray, d => d.Name == value);

                // An unknown name also clears the address to 0 rather than keeping the previous
                // value.
                if (seisaku == null)
                    KoyuuSeisakuAddress = 0;

                else
                    KoyuuSeisakuAddress = seisaku.Address;
            }
        }

        public string JuuzokuSeiryokuName
        {
            // Unlike the other name getters, this one has no zero check, so an address of 0 is
            // still passed to GetNameByAddress and SeiryokuTbl decides the result.
            get { return Reference.SeiryokuTbl.GetNameByAddress(JuuzokuSeiryokuAddress); }

            set
            {
                if (value == JuuzokuSeiryokuName) return;

                var seiryoku = Reference.SeiryokuTbl.GetDataByName(value);
                // When the chosen record itself has a non-zero JuuzokuSeiryokuAddress, nothing is
                // written. Only the notification fires so the control shows the stored name again,
                // which means only records whose own JuuzokuSeiryokuAddress is 0 can be picked.
                if (seiryoku != null && seiryoku.JuuzokuSeiryokuAddress != 0)
                    OnPropertyChanged("JuuzokuSeiryokuName");

                else if (seiryoku == null || string.IsNullOrEmpty(value))
                    JuuzokuSeiryokuAddress = 0;

                else
                    JuuzokuSeiryokuAddress = seiryoku.Address;
            }
        }

        /// <summary>
        /// Read-only; follows TousyuAddress through Reference.BusyouNameTbl and returns empty for
        /// 0.
        /// </summary>
        public string TousyuName
        {
            get
            {
                return TousyuAddress == 0 ?
                    string.Empty :
                    Reference.BusyouNameTbl.GetSeiAndHonmyou(TousyuAddress);
            }
        }

        /// <summary>
        /// Same lookup as TousyuName but through GetSeiAndHonmyouYomi. The TousyuAddress setter
        /// does not raise this one.
        /// </summary>
        public string TousyuNameYomi
        {
            get
            {
                return TousyuAddress == 0 ?
                    string.Empty :
                    Reference.BusyouNameTbl.GetSeiAndHonmyouYomi(TousyuAddress);
            }
        }

        /// <summary>
        /// Joins Name and TousyuName with a colon, so "A" and "B" give "A:B". An empty Name gives
        /// an empty string even when TousyuAddress is set.
        /// </summary>
        public string SeiryokuAndTousyuName { get { return string.IsNullOrEmpty(Name) ? string.Empty : Name + ":" + TousyuName; } }

        /// <summary>
        /// DataAddress of the first entry of the 0x0D4 list. The result is 0 when the count is 0
        /// (the index is null) or the list has no entries. Each access of IndexType2_00D4_Gundan
        /// builds a new object, so this getter creates up to three.
        /// </summary>
        public int ChokkatsuGundanAddress
        {
            get
            {
                return IndexType2_00D4_Gundan == null || IndexType2_00D4_Gundan.Count < 1 ?
                    0 : IndexType2_00D4_Gundan[0].DataAddress;
            }
        }

        /// <summary>
        /// Same as ChokkatsuGundanAddress but takes the second entry, so it needs at least two
        /// entries and returns 0 otherwise.
        /// </summary>
        public int HaikaGundanAddress
        {
            get
            {
                return IndexType2_00D4_Gundan == null || IndexType2_00D4_Gundan.Count < 2 ?
                    0 : IndexType2_00D4_Gundan[1].DataAddress;
            }
        }

        /// <summary>
        /// Each Kyoten name returns empty for address 0 and otherwise asks Reference.KyotenTbl.
        /// </summary>
        public string KyotenName0370
        {
            get { return KyotenAddress0370 == 0 ? string.Empty : Reference.KyotenTbl.GetNameByAddress(KyotenAddress0370); }
        }

        public string KyotenName03A0
        {
            get { return KyotenAddress03A0 == 0 ? string.Empty : Reference.KyotenTbl.GetNameByAddress(KyotenAddress03A0); }
        }

        public string KyotenName04DC
        {
            get { return KyotenAddress04DC == 0 ? string.Empty : Reference.KyotenTbl.GetNameByAddress(KyotenAddress04DC); }
        }

        /// <summary>
        /// Resolves the 0x4E0 address through Reference.BusyouNameTbl, or returns empty for 0.
        /// </summary>
        public string BusyouName04E0
        {
            get { return BusyouAddress04E0 == 0 ? string.Empty : Reference.BusyouNameTbl.GetSeiAndHonmyou(BusyouAddress04E0); }
        }

        /// <summary>
        /// Returns -1 when TousyuAddress is 0; otherwise it indexes Reference.BusyouTbl by that
        /// address and returns the record's KetsuzokuID.
        /// </summary>
        public int TousyuKetsuzokuID { get { return TousyuAddress == 0 ? -1 : Reference.BusyouTbl[TousyuAddress].KetsuzokuID; } }

        /// <summary>
        /// Follows two links: the YoufuAddress of the TousyuAddress record, then that record's
        /// KetsuzokuID. Either link being 0 yields -1.
        /// </summary>
        public int TousyuYoufuKetsuzokuID
        {
            get
            {
                var youfu = TousyuAddress == 0 ? 0 : Reference.BusyouTbl[TousyuAddress].YoufuAddress;
                return youfu == 0 ? -1 : Reference.BusyouTbl[youfu].KetsuzokuID;
            }
        }

        /// <summary>
        /// Same two-step lookup as above, but through the HaigusyaAddress of the TousyuAddress record;
        /// either link being 0 yields -1.
        /// </summary>
        public int TousyuHaigusyaKetsuzokuID
        {
            get
            {
                var haigusya = TousyuAddress == 0 ? 0 : Reference.BusyouTbl[TousyuAddress].HaigusyaAddress;
                return haigusya == 0 ? -1 : Reference.BusyouTbl[haigusya].KetsuzokuID;
            }
        }
        #endregion

        #region 補助定数
        /// <summary>
        /// A count of 0 yields null; otherwise Create receives only the pointer, never the count.
        /// Every access re-reads Buf and builds a fresh object, so values reflect the latest edit
        /// of Buf.
        /// </summary>
        public IndexType2Pointer IndexType2_00D4_Gundan { get { return Ptr2_00D4_GundanCount == 0 ? null : IndexType2Pointer.Create(Ptr2_00D4_Gundan); } }

        public IndexType2Pointer IndexType2_00E0_SeijinmaeBusyou { get { return Ptr2_00E0_SeijinmaeBusyouCount == 0 ? null : IndexType2Pointer.Create(Ptr2_00E0_SeijinmaeBusyou); } }

        public IndexType2Pointer IndexType2_00EC { get { return Ptr2_00ECCount == 0 ? null : IndexType2Pointer.Create(Ptr2_00EC); } }

        public IndexType2Pointer IndexType2_00F8 { get { return Ptr2_00F8Count == 0 ? null : IndexType2Pointer.Create(Ptr2_00F8); } }

        public IndexType2Pointer IndexType2_0104_Hime { get { return Ptr2_0104_HimeCount == 0 ? null : IndexType2Pointer.Create(Ptr2_0104_Hime); } }

        /// <summary>
        /// The Ptr3_ lists use IndexType3Pointer and the same null-on-zero-count rule.
        /// </summary>
        public IndexType3Pointer IndexType3_0114_DoumeiSeiryoku { get { return Ptr3_0114_DoumeiSeiryokuCount == 0 ? null : IndexType3Pointer.Create(Ptr3_0114_DoumeiSeiryoku); } }

        public IndexType3Pointer IndexType3_0124_TeisenSeiryoku { get { return Ptr3_0124_TeisenSeiryokuCount == 0 ? null : IndexType3Pointer.Create(Ptr3_0124_TeisenSeiryoku); } }

        public IndexType2Pointer IndexType2_0130_Kahou { get { return Ptr2_0130_KahouCount == 0 ? null : IndexType2Pointer.Create(Ptr2_0130_Kahou); } }

        public IndexType3Pointer IndexType3_0480_Seiryoku { get { return Ptr3_0480_SeiryokuCount == 0 ? null : IndexType3Pointer.Create(Ptr3_0480_Seiryoku); } }

        public IndexType3Pointer IndexType3_0490 { get { return Ptr3_0490Count == 0 ? null : IndexType3Pointer.Create(Ptr3_0490); } }

        public IndexType3Pointer IndexType3_0CD0_Seiryoku { get { return Ptr3_0CD0_SeiryokuCount == 0 ? null : IndexType3Pointer.Create(Ptr3_0CD0_Seiryoku); } }

        public IndexType3Pointer IndexType3_0CE0_Seiryoku { get { return Ptr3_0CE0_SeiryokuCount == 0 ? null : IndexType3Pointer.Create(Ptr3_0CE0_Seiryoku); } }

        public IndexType3Pointer IndexType3_0CF0 { get { return Ptr3_0CF0Count == 0 ? null : IndexType3Pointer.Create(Ptr3_0CF0); } }
        #endregion

        #region リスト化補助プロパティ

        /// <summary>
        /// Each list property returns empty when its index is null. Otherwise it asks the index for
        /// a name list in the given Reference.DataName category.
        /// </summary>
        public string ListPtr00D4_Gundan
        {
            get
            {
                return IndexType2_00D4_Gundan == null ?
                    string.Empty :
                    IndexType2_00D4_Gundan.GetNameListString(Reference.DataName.軍団);
            }
        }

        public string ListPtr00E0_SeijinmaeBusyou
        {
            get
            {
                return IndexType2_00E0_SeijinmaeBusyou == null ?
                    string.Empty :
                    IndexType2_00E0_SeijinmaeBusyou.GetNameListString(Reference.DataName.武将);
            }
        }

        /// <summary>
        /// Lists without a name category are rendered by GetAddresListString instead.
        /// </summary>
        public string ListPtr00EC
        {
            get { return IndexType2_00EC == null ? string.Empty : IndexType2_00EC.GetAddresListString(); }
        }

        public string ListPtr00F8
        {
            get { return IndexType2_00F8 == null ? string.Empty : IndexType2_00F8.GetAddresListString(); }
        }

        public string ListPtr0104_Hime
        {
            get
            {
                return IndexType2_0104_Hime == null ?
                    string.Empty :
                    IndexType2_0104_Hime.GetNameListString(Reference.DataName.武将);
            }
        }

        public string ListPtr0114_DoumeiSeiryoku
        {
            get
            {
                return IndexType3_0114_DoumeiSeiryoku == null ?
                    string.Empty :
                    IndexType3_0114_DoumeiSeiryoku.GetNameListString(Reference.DataName.勢力);
            }
        }

        public string ListPtr0124_TeisenSeiryoku
        {
            get
            {
                return IndexType3_0124_TeisenSeiryoku == null ?
                    string.Empty :
                    IndexType3_0124_TeisenSeiryoku.GetNameListString(Reference.DataName.勢力);
            }
        }

        public string ListPtr0130_Kahou
        {
            get
            {
                return IndexType2_0130_Kahou == null ?
                    string.Empty :
                    IndexType2_0130_Kahou.GetNameListString(Reference.DataName.家宝);
            }
        }

        public string ListPtr0480_Seiryoku
        {
            get
            {
                return IndexType3_0480_Seiryoku == null ?
                    string.Empty :
                    IndexType3_0480_Seiryoku.GetNameListString(Reference.DataName.勢力);
            }
        }

        public string ListPtr0490
        {
            get { return IndexType3_0490 == null ? string.Empty : IndexType3_0490.GetAddresListString(); }
        }

        public string ListPtr0CD0_Seiryoku
        {
            get
            {
                return IndexType3_0CD0_Seiryoku == null ?
                    string.Empty :
                    IndexType3_0CD0_Seiryoku.GetNameListString(Reference.DataName.勢力);
            }
        }

        public string ListPtr0CE0_Seiryoku
        {
            get
            {
                return IndexType3_0CE0_Seiryoku == null ?
                    string.Empty :
                    IndexType3_0CE0_Seiryoku.GetNameListString(Reference.DataName.勢力);
            }
        }

        public string ListPtr0CF0
        {
            get { return IndexType3_0CF0 == null ? string.Empty : IndexType3_0CF0.GetAddresListString(); }
        }

        #endregion
        #region コンストラクタ
        /// <summary>
        /// Reading happens right here, so the game process must be reachable when the object is
        /// built. SetData is private and called only from this constructor.
        /// </summary>
        public Seiryoku(int address, int id)
        {
            ID = id;
            Address = address;
            SetData();
        }
        #endregion

        #region SetData
        /// <summary>
        /// Reads SeiryokuTable.Size bytes at Address into Buf, then decodes the 0x500 table out of
        /// that same buffer.
        /// </summary>
        private void SetData()
        {
            Buf = Tool.Debug.ReadProcessMemory(Process.Handle, Address, SeiryokuTable.Size);
            GaikouArray = new Gaikou[SeiryokuTable.Count];
            // Entry index starts at 0x500 + 20 * index. For index 2 that is 0x528, and its address
            // field occupies 0x538 to 0x53B.
            for (int index = 0; index < SeiryokuTable.Count; index++)
            {
                GaikouArray[index] = new Gaikou();
                // Casting to sbyte reinterprets the byte as signed, so 0xFF becomes -1 and 0x80
                // becomes -128.
                GaikouArray[index]._Shinyou = (sbyte)Buf[0x500 + 4 * 5 * index];
                GaikouArray[index]._SByte01 = (sbyte)Buf[0x500 + 4 * 5 * index + 1];
                GaikouArray[index]._SByte02 = (sbyte)Buf[0x500 + 4 * 5 * index + 2];
                GaikouArray[index]._SByte03 = (sbyte)Buf[0x500 + 4 * 5 * index + 3];
                GaikouArray[index]._SByte04 = (sbyte)Buf[0x500 + 4 * 5 * index + 4];
                GaikouArray[index]._SByte05 = (sbyte)Buf[0x500 + 4 * 5 * index + 5];
                GaikouArray[index]._SByte06 = (sbyte)Buf[0x500 + 4 * 5 * index + 6];
                GaikouArray[index]._SByte07 = (sbyte)Buf[0x500 + 4 * 5 * index + 7];
                GaikouArray[index]._SByte08 = (sbyte)Buf[0x500 + 4 * 5 * index + 8];
                GaikouArray[index]._SByte09 = (sbyte)Buf[0x500 + 4 * 5 * index + 9];
                GaikouArray[index]._SByte0A = (sbyte)Buf[0x500 + 4 * 5 * index + 10];
                GaikouArray[index]._SByte0B = (sbyte)Buf[0x500 + 4 * 5 * index + 11];
                GaikouArray[index]._SByte0C = (sbyte)Buf[0x500 + 4 * 5 * index + 12];
                GaikouArray[index]._SByte0D = (sbyte)Buf[0x500 + 4 * 5 * index + 13];
                GaikouArray[index]._SByte0E = (sbyte)Buf[0x500 + 4 * 5 * index + 14];
                GaikouArray[index]._SByte0F = (sbyte)Buf[0x500 + 4 * 5 * index + 15];
                // The address is the 4 bytes after the 16 single bytes, at entry offset 16.
                GaikouArray[index]._BusyouAddress = BitConverter.ToInt32(Buf, 0x500 + 4 * 5 * index + 16);
            }
        }
        #endregion

        #region WriteData
        /// <summary>
        /// Writes the whole Buf to Address, not just the edited field. Every field in the game is
        /// set to what Buf holds at that moment.
        /// </summary>
        private void WriteData()
        {
            // When Open returns IntPtr.Zero the write is skipped without an error. Buf keeps the
            // new value, and the caller still raises its notification.
            if (Process.Open() == IntPtr.Zero)
                return;

            Tool.Debug.WriteProcessMemory(Process.Handle, Address, Buf);

        }
        #endregion

        #region PropertyChanged
        public static void OnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            var PropName = e.PropertyName;
        }
        /// <summary>
        /// Initialized with an empty delegate so OnPropertyChanged can invoke it without a null
        /// check when nothing is subscribed.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged =
            delegate { };
        /// <summary>
        /// Called by each setter only after WriteData, so a handler sees the updated Buf.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }
        #endregion

        public void EditData()
        {

            int address = TousyuAddress;
        }



        #region GetTitle
        /// <summary>
        /// Builds the header row with one label per column of ToString, in the same order. Any
        /// column added to or removed from one must be mirrored in the other, or every later cell
        /// shifts.
        /// </summary>
        public static string GetTitle()
        {
            string wTitle = string.Empty;

            char tab = '\t';

            wTitle += "ID" + tab;
            wTitle += "アドレス" + tab;

            wTitle += "MAGIC" + tab;
            wTitle += "名称" + tab;
            wTitle += "読み" + tab;
            // Unnamed bytes get one column each, labelled by offset as two-digit hex, so 0x28
            // gives "28". The range 0x028 to 0x0BF gives 152 columns.
            for (int i = 0x028; i < 0x0C0; i++) wTitle += i.ToString("X2") + tab;
            wTitle += "固有政策" + tab;

            wTitle += "Ptr0C4" + tab;
            wTitle += "Ptr0C8" + tab;
            wTitle += "Ptr0CC" + tab;
            for (int i = 0x0D0; i < 0x0D4; i++) wTitle += i.ToString("X2") + tab;
            wTitle += "軍団" + tab;
            wTitle += "軍団数" + tab;
            for (int i = 0x0DC; i < 0x0E0; i++) wTitle += i.ToString("X2") + tab;
            wTitle += "成人前武将" + tab;
            wTitle += "成人前武将数" + tab;
            for (int i = 0x0E8; i < 0x0EC; i++) wTitle += i.ToString("X2") + tab;
            wTitle += "Ptr0EC" + tab;
            wTitle += "Count" + tab;
            for (int i = 0x0F4; i < 0x0F8; i++) wTitle += i.ToString("X2") + tab;
            wTitle += "Ptr0F8" + tab;
            wTitle += "Count" + tab;
            for (int i = 0x100; i < 0x104; i++) wTitle += i.ToString("X2") + tab;
            wTitle += "姫" + tab;
            wTitle += "姫数" + tab;
            for (int i = 0x10C; i < 0x114; i++) wTitle += i.ToString("X2") + tab;
            wTitle += "同盟勢力" + tab;
            wTitle += "同盟数" + tab;
            for (int i = 0x11C; i < 0x124; i++) wTitle += i.ToString("X2") + tab;
            wTitle += "停戦勢力" + tab;
            wTitle += "停戦数" + tab;
            for (int i = 0x12C; i < 0x130; i++) wTitle += i.ToString("X2") + tab;
            wTitle += "家宝" + tab;
            wTitle += "家宝数" + tab;
            for (int i = 0x138; i < 0x13C; i++) wTitle += i.ToString("X2") + tab;
            wTitle += "当主" + tab;
            wTitle += "格？0140" + tab;
            wTitle += "家紋ID" + tab;
            wTitle += "旗ID？0148" + tab;
            wTitle += "Int014C" + tab;
            wTitle += "血族ID" + tab;
            wTitle += "従属勢力" + tab;
            // Raw byte columns for 0x158 to 0x36F, between the 0x154 address and the 0x370
            // address.
            for (int i = 0x158; i < 0x370; i++) wTitle += i.ToString("X2") + tab;
            wTitle += "拠点370" + tab;
            for (int i = 0x374; i < 0x3A0; i++) wTitle += i.ToString("X2") + tab;
            wTitle += "拠点3A0" + tab;
            for (int i = 0x3A4; i < 0x480; i++) wTitle += i.ToString("X2") + tab;
            wTitle += "Ptr480" + tab;
            wTitle += "Count" + tab;
            for (int i = 0x488; i < 0x490; i++) wTitle += i.ToString("X2") + tab;
            wTitle += "Ptr490" + tab;
            wTitle += "Count" + tab;
            for (int i = 0x498; i < 0x49C; i++) wTitle += i.ToString("X2") + tab;
            // Each date label covers a single cell that ToString fills with four hyphen-joined
            // integers.
            wTitle += "日付49C" + tab;
            wTitle += "日付4A8" + tab;
            // These seven loops together cover 0x4BC to 0x4DB, matching the single loop ToString
            // uses for the same range.
            for (int i = 0x4BC; i < 0x4C0; i++) wTitle += i.ToString("X2") + tab;
            for (int i = 0x4C0; i < 0x4C4; i++) wTitle += i.ToString("X2") + tab;
            for (int i = 0x4C4; i < 0x4C8; i++) wTitle += i.ToString("X2") + tab;
            for (int i = 0x4C8; i < 0x4D0; i++) wTitle += i.ToString("X2") + tab;
            for (int i = 0x4D0; i < 0x4D4; i++) wTitle += i.ToString("X2") + tab;
            for (int i = 0x4D4; i < 0x4D8; i++) wTitle += i.ToString("X2") + tab;
            for (int i = 0x4D8; i < 0x4DC; i++) wTitle += i.ToString("X2") + tab;
            wTitle += "拠点4DC" + tab;
            wTitle += "武将4E0" + tab;
            wTitle += "4E4" + tab;
            wTitle += "4E5" + tab;
            wTitle += "4E6" + tab;
            wTitle += "4E7" + tab;
            wTitle += "日付4E8" + tab;
            for (int i = 0x4F8; i < 0x500; i++) wTitle += i.ToString("X2") + tab;
            // Each table entry contributes 18 labels: "<index>-信用", fifteen labels "<index>-01" to
            // "<index>-0F", and "<index>-武将". Entry 3 therefore starts with "3-信用".
            for (int x = 0; x < SeiryokuTable.Count; x++)
            {
                wTitle += x.ToString() + "-信用" + tab;

                for (int i = 1; i < 0x10; i++) wTitle += x.ToString() + "-" + i.ToString("X2") + tab;

                wTitle += x.ToString() + "-武将" + tab;
            }
            wTitle += "PtrCD0" + tab;
            wTitle += "Count" + tab;
            for (int i = 0xCD8; i < 0xCE0; i++) wTitle += i.ToString("X2") + tab;
            wTitle += "PtrCE0" + tab;
            wTitle += "Count" + tab;
            for (int i = 0xCE8; i < 0xCF0; i++) wTitle += i.ToString("X2") + tab;
            wTitle += "PtrCF0" + tab;
            wTitle += "Count" + tab;
            for (int i = 0xCF8; i < 0xCFC; i++) wTitle += i.ToString("X2") + tab;
            for (int i = 0xCFC; i < 0x11D4; i++) wTitle += i.ToString("X2") + tab;
            wTitle += "創造性" + tab;
            // The trailing range runs up to SeiryokuTable.Size, while ToString stops at
            // Buf.Length.
            for (int i = 0x11D6; i < SeiryokuTable.Size; i++) wTitle += i.ToString("X2") + tab;
            // Every label is appended with a trailing tab, so the last one is removed to leave no
            // empty final column.
            wTitle = wTitle.Remove(wTitle.Length - 1);
            return wTitle;
        }
        #endregion

        /// <summary>
        /// Builds one tab-separated row in the column order of GetTitle. Zero bytes and zero
        /// pointers become empty cells, which keeps sparse records readable.
        /// </summary>
        public override string ToString()
        {
            string wLine = string.Empty;
            char tab = '\t';

            wLine += ID.ToString() + tab;
            wLine += string.Format("{0:X8}", Address) + tab;
            wLine += Magic + tab;
            wLine += Name + tab;
            wLine += Yomi + tab;
            // Every branch appends exactly one tab, so a zero byte still takes up its column. A
            // non-zero byte prints as two hex digits, for example 0x0A gives "0A".
            for (int i = 0x028; i < 0x0C0; i++) wLine += Buf[i] == 0 ? tab.ToString() : Buf[i].ToString("X2") + tab;
            // Addresses and raw pointers print as 8-digit hex, or as an empty cell when 0.
            wLine += KoyuuSeisakuAddress == 0 ? tab.ToString() : KoyuuSeisakuAddress.ToString("X8") + tab;
            wLine += Ptr_0C4 == 0 ? tab.ToString() : Ptr_0C4.ToString("X8") + tab;
            wLine += Ptr_0C8 == 0 ? tab.ToString() : Ptr_0C8.ToString("X8") + tab;
            wLine += Ptr_0CC == 0 ? tab.ToString() : Ptr_0CC.ToString("X8") + tab;
            for (int i = 0x0D0; i < 0x0D4; i++) wLine += Buf[i] == 0 ? tab.ToString() : Buf[i].ToString("X2") + tab;
            // A pointer/count pair becomes two cells: the resolved list and the decimal count.
            wLine += ListPtr00D4_Gundan + tab;
            wLine += Ptr2_00D4_GundanCount == 0 ? tab.ToString() : Ptr2_00D4_GundanCount.ToString() + tab;
            for (int i = 0x0DC; i < 0x0E0; i++) wLine += Buf[i] == 0 ? tab.ToString() : Buf[i].ToString("X2") + tab;
            wLine += ListPtr00E0_SeijinmaeBusyou + tab;
            wLine += Ptr2_00E0_SeijinmaeBusyouCount == 0 ? tab.ToString() : Ptr2_00E0_SeijinmaeBusyouCount.ToString() + tab;
            for (int i = 0x0E8; i < 0x0EC; i++) wLine += Buf[i] == 0 ? tab.ToString() : Buf[i].ToString("X2") + tab;
            wLine += ListPtr00EC + tab;
            wLine += Ptr2_00ECCount == 0 ? tab.ToString() : Ptr2_00ECCount.ToString() + tab;
            for (int i = 0x0F4; i < 0x0F8; i++) wLine += Buf[i] == 0 ? tab.ToString() : Buf[i].ToString("X2") + tab;
            wLine += ListPtr00F8 + tab;
            wLine += Ptr2_00F8Count == 0 ? tab.ToString() : Ptr2_00F8Count.ToString() + tab;
            for (int i = 0x100; i < 0x104; i++) wLine += Buf[i] == 0 ? tab.ToString() : Buf[i].ToString("X2") + tab;
            wLine += ListPtr0104_Hime + tab;
            wLine += Ptr2_0104_HimeCount == 0 ? tab.ToString() : Ptr2_0104_HimeCount.ToString() + tab;
            for (int i = 0x10C; i < 0x114; i++) wLine += Buf[i] == 0 ? tab.ToString() : Buf[i].ToString("X2") + tab;
            wLine += ListPtr0114_DoumeiSeiryoku + tab;
            wLine += Ptr3_0114_DoumeiSeiryokuCount == 0 ? tab.ToString() : Ptr3_0114_DoumeiSeiryokuCount.ToString() + tab;
            for (int i = 0x11C; i < 0x124; i++) wLine += Buf[i] == 0 ? tab.ToString() : Buf[i].ToString("X2") + tab;
            wLine += ListPtr0124_TeisenSeiryoku + tab;
            wLine += Ptr3_0124_TeisenSeiryokuCount == 0 ? tab.ToString() : Ptr3_0124_TeisenSeiryokuCount.ToString() + tab;
            // This range prints non-zero bytes in decimal rather than hex.
            for (int i = 0x12C; i < 0x130; i++) wLine += Buf[i] == 0 ? tab.ToString() : Buf[i].ToString() + tab;
            wLine += ListPtr0130_Kahou + tab;
            wLine += Ptr2_0130_KahouCount == 0 ? tab.ToString() : Ptr2_0130_KahouCount.ToString() + tab;
            for (int i = 0x138; i < 0x13C; i++) wLine += Buf[i] == 0 ? tab.ToString() : Buf[i].ToString("X2") + tab;
            wLine += TousyuName + tab;
            // These integers are printed in decimal even when they are 0, unlike the byte and
            // pointer cells.
            wLine += Int0140.ToString() + tab;
            wLine += KamonID.ToString() + tab;
            wLine += Int0148.ToString() + tab;
            wLine += Int014C.ToString() + tab;
            wLine += KetsuzokuID.ToString() + tab;
            wLine += JuuzokuSeiryokuName + tab;
            for (int i = 0x158; i < 0x370; i++) wLine += Buf[i] == 0 ? tab.ToString() : Buf[i].ToString("X2") + tab;
            wLine += KyotenName0370 + tab;
            for (int i = 0x374; i < 0x3A0; i++) wLine += Buf[i] == 0 ? tab.ToString() : Buf[i].ToString("X2") + tab;
            wLine += KyotenName03A0 + tab;
            for (int i = 0x3A4; i < 0x480; i++) wLine += Buf[i] == 0 ? tab.ToString() : Buf[i].ToString("X2") + tab;
            wLine += ListPtr0480_Seiryoku + tab;
            wLine += Ptr3_0480_SeiryokuCount == 0 ? tab.ToString() : Ptr3_0480_SeiryokuCount.ToString() + tab;
            for (int i = 0x488; i < 0x490; i++) wLine += Buf[i] == 0 ? tab.ToString() : Buf[i].ToString("X2") + tab;
            wLine += ListPtr0490 + tab;
            wLine += Ptr3_0490Count == 0 ? tab.ToString() : Ptr3_0490Count.ToString() + tab;
            for (int i = 0x498; i < 0x49C; i++) wLine += Buf[i] == 0 ? tab.ToString() : Buf[i].ToString("X2") + tab;
            // Four integers go into one cell, so 3, 4, 5 and 6 give "3-4-5-6".
            wLine += Nen049C + "-" + Tsuki04A0 + "-" + Nichi04A4 + "-" + Ji04A8 + tab;
            wLine += Nen04AC + "-" + Tsuki04B0 + "-" + Nichi04B4 + "-" + Ji04B8 + tab;
            for (int i = 0x4BC; i < 0x4DC; i++) wLine += Buf[i] == 0 ? tab.ToString() : Buf[i].ToString("X2") + tab;
            wLine += KyotenName04DC + tab;
            wLine += BusyouName04E0 + tab;
            wLine += Buf[0x4E4] == 0 ? tab.ToString() : Buf[0x4E4].ToString("X2") + tab;
            wLine += Byte04E5 == 0 ? tab.ToString() : Byte04E5.ToString("X2") + tab;
            for (int i = 0x4E6; i < 0x4E8; i++) wLine += Buf[i] == 0 ? tab.ToString() : Buf[i].ToString("X2") + tab;
            wLine += Nen04E8 + "-" + Tsuki04EC + "-" + Nichi04F0 + "-" + Ji04F4 + tab;
            for (int i = 0x4F8; i < 0x500; i++) wLine += Buf[i] == 0 ? tab.ToString() : Buf[i].ToString("X2") + tab;
            // Each table entry adds 17 cells: 16 signed decimal values, with 0 left empty and 0xF6
            // printed as "-10", followed by the name resolved from _BusyouAddress.
            foreach (var Gaikou in GaikouArray)
            {
                wLine += Gaikou._Shinyou == 0 ? tab.ToString() : Gaikou._Shinyou.ToString() + tab;
                wLine += Gaikou._SByte01 == 0 ? tab.ToString() : Gaikou._SByte01.ToString() + tab;
                wLine += Gaikou._SByte02 == 0 ? tab.ToString() : Gaikou._SByte02.ToString() + tab;
                wLine += Gaikou._SByte03 == 0 ? tab.ToString() : Gaikou._SByte03.ToString() + tab;
                wLine += Gaikou._SByte04 == 0 ? tab.ToString() : Gaikou._SByte04.ToString() + tab;
                wLine += Gaikou._SByte05 == 0 ? tab.ToString() : Gaikou._SByte05.ToString() + tab;
                wLine += Gaikou._SByte06 == 0 ? tab.ToString() : Gaikou._SByte06.ToString() + tab;
                wLine += Gaikou._SByte07 == 0 ? tab.ToString() : Gaikou._SByte07.ToString() + tab;
                wLine += Gaikou._SByte08 == 0 ? tab.ToString() : Gaikou._SByte08.ToString() + tab;
                wLine += Gaikou._SByte09 == 0 ? tab.ToString() : Gaikou._SByte09.ToString() + tab;
                wLine += Gaikou._SByte0A == 0 ? tab.ToString() : Gaikou._SByte0A.ToString() + tab;
                wLine += Gaikou._SByte0B == 0 ? tab.ToString() : Gaikou._SByte0B.ToString() + tab;
                wLine += Gaikou._SByte0C == 0 ? tab.ToString() : Gaikou._SByte0C.ToString() + tab;
                wLine += Gaikou._SByte0D == 0 ? tab.ToString() : Gaikou._SByte0D.ToString() + tab;
                wLine += Gaikou._SByte0E == 0 ? tab.ToString() : Gaikou._SByte0E.ToString() + tab;
                wLine += Gaikou._SByte0F == 0 ? tab.ToString() : Gaikou._SByte0F.ToString() + tab;
                wLine += Gaikou._BusyouAddress == 0 ?
                    tab.ToString() :
                    Reference.BusyouNameTbl.GetSeiAndHonmyou(Gaikou._BusyouAddress) + tab;
            }
            wLine += ListPtr0CD0_Seiryoku + tab;
            wLine += Ptr3_0CD0_SeiryokuCount == 0 ? tab.ToString() : Ptr3_0CD0_SeiryokuCount.ToString() + tab;
            for (int i = 0xCD8; i < 0xCE0; i++) wLine += Buf[i] == 0 ? tab.ToString() : Buf[i].ToString("X2") + tab;
            wLine += ListPtr0CE0_Seiryoku + tab;
            wLine += Ptr3_0CE0_SeiryokuCount == 0 ? tab.ToString() : Ptr3_0CE0_SeiryokuCount.ToString() + tab;
            for (int i = 0xCE8; i < 0xCF0; i++) wLine += Buf[i] == 0 ? tab.ToString() : Buf[i].ToString("X2") + tab;
            wLine += ListPtr0CF0 + tab;
            wLine += Ptr3_0CF0Count == 0 ? tab.ToString() : Ptr3_0CF0Count.ToString() + tab;
            for (int i = 0xCF8; i < 0xCFC; i++) wLine += Buf[i] == 0 ? tab.ToString() : Buf[i].ToString("X2") + tab;
            for (int i = 0xCFC; i < 0x11D4; i++) wLine += Buf[i] == 0 ? tab.ToString() : Buf[i].ToString("X2") + tab;
            // The 16-bit value prints in decimal, taking the single column labelled for 0x11D4.
            wLine += Souzousei == 0 ? tab.ToString() : Souzousei.ToString() + tab;
            // Runs to the end of Buf, covering whatever bytes remain after 0x11D5.
            for (int i = 0x11D6; i < Buf.Length; i++) wLine += Buf[i] == 0 ? tab.ToString() : Buf[i].ToString("X2") + tab;

            #region 未調査


            wLine = wLine.Remove(wLine.Length - 1);  // タブを削除
            #endregion
            return wLine;
        }
        /// <summary>
        /// Dumps ID, Address and every byte of Buf with no field decoding. Type 1 gives hex and any
        /// other value gives decimal, so byte 0x1F prints as "1F" or "31". GetTitle's header does
        /// not match this layout.
        /// </summary>
        public string BufToString(int type)
        {
            string wLine = string.Empty;
            char tab = '\t';

            wLine += ID.ToString() + tab;
            wLine += string.Format("{0:X8}", Address) + tab;
            foreach (var index in Buf)
            {
                if (type == 1)
                {
                    wLine += string.Format("{0:X2}", index) + tab;
                }
                else
                {
                    wLine += string.Format("{0}", index) + tab;
                }
            }
            // Every value is appended with a trailing tab, so the last one is removed before
            // returning.
            wLine = wLine.Remove(wLine.Length - 1);  // タブを削除
            return wLine;
        }



    }
}
