/*
 * Reads one fixed-layout record from another process's memory into the byte buffer Buf once, at
 * construction, and exposes its fields as change-notifying properties for WPF binding. Plain
 * properties decode fixed offsets of Buf, and their setters patch Buf, write the whole record back
 * and raise PropertyChanged. Changing the owning Gundan moves this record's address between Gundan
 * index lists and writes only the Gundan field. That change is then carried to the officers and
 * sortied units found through the record's pointer lists. Display names are looked up in the
 * shared Reference tables, Global.ChokkatsuHaikaKoteiTbl keeps per-record Kotei flags, and three
 * methods turn the buffer into tab-separated rows.
 */
using System;
using System.Text;
using System.ComponentModel;
using System.Windows;

using Tool;
using N14;
using N14.Browse;

namespace N14
{
    /// <summary>
    /// Buf is the only store behind the offset-based properties and is filled only by SetData in
    /// the constructor. After construction, a getter returns what was read then, or what a setter
    /// last put into Buf, and not what the game may have written since.
    /// </summary>
    public class Kyoten : INotifyPropertyChanged {

        // プロパティ

        public byte[] Buf { get; private set;}
        /// <summary>
        /// ID is used here only as the first column of the three dumps.
        /// </summary>
        public int ID { get; private set; }
        /// <summary>
        /// Base of the record in the target process. WriteData writes Buf here and the Gundan
        /// setters write at Address + 20. The same value keys Global.ChokkatsuHaikaKoteiTbl and is
        /// the entry moved between Gundan index lists.
        /// </summary>
        public int Address { get; private set;}
        /// <summary>
        /// BitConverter.ToString renders the first four bytes as hyphen-separated hex pairs; for
        /// example, bytes 0A 0B 0C 0D give "0A-0B-0C-0D". Magic2 does the same at offset 60.
        /// </summary>
        public string Magic { get { return BitConverter.ToString(Buf, 0, 4); } }
        /// <summary>
        /// Address of the owning Gundan record, or 0 when there is none. Setting it performs a full
        /// ownership move; ChangeGundanAddress does a similar move without the Gundanchou check.
        /// </summary>
        public int GundanAddress {
            get { return BitConverter.ToInt32(Buf, 20); }
            set
            {
                // Assigning the current value does nothing, so the index moves, notifications and
                // dependent updates run only on a real change.
                if (value == GundanAddress) return;
                // Each lookup is guarded for 0 so that a record without a Gundan gives null here
                // instead of a table lookup.
                Gundan okiGundan = GundanAddress != 0 ? Reference.GundanTbl[GundanAddress] : null;
                Gundan newGundan = value != 0 ? Reference.GundanTbl[value] : null;
                Busyou okiGundanchou = okiGundan != null ? Reference.BusyouTbl[okiGundan.GundanchouAddress] : null;
                Seiryoku newSeiryoku = newGundan != null ? Reference.SeiryokuTbl[newGundan.SeiryokuAddress] : null;
                int newHaika = newSeiryoku != null ? newSeiryoku.HaikaGundanAddress : 0;
                int newChokkatsu = newSeiryoku != null ? newSeiryoku.ChokkatsuGundanAddress : 0;
                // The old Gundan's Gundanchou is looked up only to test whether this record is the
                // castle stored as that officer's KyotenAddress.
                if (okiGundanchou != null)
                {
                    // That castle can't be moved. Raising SeiryokuAndGundanchouName makes a bound
                    // selector re-read the unchanged owner, so the rejected choice is reverted on
                    // screen.
                    if (Address == okiGundanchou.KyotenAddress)
                    {
                        MessageBox.Show("都合により軍団長の居城は変更できません。", "拠点変更", MessageBoxButton.OK, MessageBoxImage.Warning);
                        OnPropertyChanged("SeiryokuAndGundanchouName");
                        return;
                    }
                }
                // Moves this record's address from the old Gundan's castle index list into the new
                // one. Each list's new length is then copied into that Gundan's stored count, so
                // list and count stay in step.
                if (okiGundan != null && newGundan != null)
                {
                    N14Tool.UpdateIndexData(Address, okiGundan.Ptr2_88_KyotenData, newGundan.Ptr2_88_KyotenData);
                    okiGundan.Ptr2_88_KyotenCount = okiGundan.Ptr2_88_KyotenData.Count;
                    newGundan.Ptr2_88_KyotenCount = newGundan.Ptr2_88_KyotenData.Count;
                }
                BitConverter.GetBytes(value).CopyTo(Buf, 20);
                // Memory is written only when Process.Open returns a non-zero handle; otherwise
                // the setter stops here, after Buf was patched and before any notification.
                if (Process.Open() == IntPtr.Zero) return;
                // Only the four Gundan bytes at offset 20 are written, not the whole buffer as
                // WriteData would write.
                Debug.WriteProcessMemory(Process.Handle, Address + 20, BitConverter.GetBytes(value));
                OnPropertyChanged("GundanAddress");
                OnPropertyChanged("SeiryokuAndGundanchouName");
                // Officers in the KoudouKanouBusyou list only get their displayed owner name
                // refreshed here; their own Gundan field isn't set, unlike in ChangeGundanAddress.
                if (Ptr2_KoudouKanouBusyouData != null)
                {
                    foreach (N14Tool.IndexDataType2Pointer dp in Ptr2_KoudouKanouBusyouData.IndexDataList)
                    {
                        Busyou b = Reference.BusyouTbl[dp.DataAddress];
                        if (b != null) b.SeiryokuAndGundanchouName = SeiryokuAndGundanchouName;
                    }
                }
                if (Ptr2_SyutsujinButaiData != null)
                {
                    // Each sortied unit takes this record's new Gundan address. Every officer in
                    // that unit's HenseiBusyou list has NeedCheck cleared before its owner name is
                    // refreshed.
                    foreach (N14Tool.IndexDataType2Pointer dp in Ptr2_SyutsujinButaiData.IndexDataList)
                    {
                        Butai b = Reference.ButaiTbl[dp.DataAddress];
                        if (b != null)
                        {
                            b.GundanAddress = GundanAddress;
                            foreach (N14Tool.IndexDataType2Pointer b0 in Reference.ButaiTbl[dp.DataAddress].IndexType2_048_HenseiBusyou.IndexDataList)
                            {
                                Busyou b1 = Reference.BusyouTbl[b0.DataAddress];
                                if (b1 != null)
                                {
                                    b1.NeedCheck = false;
                                    b1.SeiryokuAndGundanchouName = SeiryokuAndGundanchouName;
                                }
                            }
                        }
                    }
                }
                // 国人拠点表を更新
                Reference.KokujinTbl.CheckSyozokuSeiryoku(Address, Reference.SeiryokuTbl.GetAddressByID(this.KyotenSeiryokuID));
            }
        }
        /// <summary>
        /// Every writable scalar below follows this pattern: return on an unchanged value, patch
        /// the bytes in Buf, write the whole buffer back through WriteData, then notify. Heisuu is
        /// the 32-bit value at offset 24.
        /// </summary>
        public int Heisuu { get {
                return BitConverter.ToInt32(Buf, 24); }
            set
            {
                if(value == Heisuu) return;
                BitConverter.GetBytes(value).CopyTo(Buf, 24);
                WriteData();
                OnPropertyChanged("Heisuu");
            } }
        /// <summary>
        /// Each list pointer is followed four bytes later by its element count, for example 28 and
        /// 32 here and 48 and 52 for Ptr2_NyuujouKanouButai. The matching ...Data properties turn a
        /// pointer and count pair into an index list object.
        /// </summary>
        public int Ptr2_HouiButai { get { return BitConverter.ToInt32(Buf, 28); } }
        public int Ptr2_HouiButaiCount { get { return BitConverter.ToInt32(Buf, 32); } }
        public int Int002C { get {
                return BitConverter.ToInt32(Buf, 44); }
            set {
                if(value == Int002C) return;
                BitConverter.GetBytes(value).CopyTo(Buf, 44);
                WriteData();
                OnPropertyChanged("Int002C"); } }
        public int Ptr2_NyuujouKanouButai { get { return BitConverter.ToInt32(Buf, 48); } }
        public int Ptr2_NyuujouKanouButaiCount { get { return BitConverter.ToInt32(Buf, 52); } }
        public string Magic2 { get { return BitConverter.ToString(Buf, 60, 4); } }
        public int Ptr0040 { get { return BitConverter.ToInt32(Buf, 64); } }
        public int Ptr2_0044 { get { return BitConverter.ToInt32(Buf, 68); } }
        public int Ptr2_0044Count { get { return BitConverter.ToInt32(Buf, 72); } }
        public int Ptr2_SyutsujinButai { get { return BitConverter.ToInt32(Buf, 80); } }
        public int Ptr2_SyutsujinButaiCount { get { return BitConverter.ToInt32(Buf, 84); } }
        public int Ptr2_Ninmu { get { return BitConverter.ToInt32(Buf, 92); } }
        public int Ptr2_NinmuCount { get { return BitConverter.ToInt32(Buf, 96); } }
        public int Ptr2_0068 { get { return BitConverter.ToInt32(Buf, 104); } }
        public int Ptr2_0068Count { get { return BitConverter.ToInt32(Buf, 108); } }
        public int Ptr2_0074 { get { return BitConverter.ToInt32(Buf, 116); } }
        public int Ptr2_0074Count { get { return BitConverter.ToInt32(Buf, 120); } }
        public int Ptr2_KoudouKanouBusyou { get { return BitConverter.ToInt32(Buf, 128); } }
        /// <summary>
        /// Only the count at 132 can be set; the pointer at 128 and the list it points to are left
        /// alone. A count of 0 makes Ptr2_KoudouKanouBusyouData null, so the Gundan setters then
        /// skip these officers.
        /// </summary>
        public int Ptr2_KoudouKanouBusyouCount {
            get { return BitConverter.ToInt32(Buf, 132); }
            set {
                if (value == Ptr2_KoudouKanouBusyouCount) return;
                BitConverter.GetBytes(value).CopyTo(Buf, 132);
                WriteData();
                OnPropertyChanged("Ptr2_KoudouKanouBusyouCount");
            } }
        public int Ptr2_008C { get { return BitConverter.ToInt32(Buf, 140); } }
        public int Ptr2_008CCount { get { return BitConverter.ToInt32(Buf, 144); } }
        public int Ptr2_Rounin { get { return BitConverter.ToInt32(Buf, 152); } }
        /// <summary>
        /// Setting this count to 0 makes Ptr2_RouninData null and Ptr2_RouninList empty, while the
        /// pointer at 152 keeps its value.
        /// </summary>
        public int Ptr2_RouninCount {
            get { return BitConverter.ToInt32(Buf, 156); }
            set
            {
                if (value == Ptr2_RouninCount) return;
                BitConverter.GetBytes(value).CopyTo(Buf, 156);
                WriteData();
                OnPropertyChanged("Ptr2_RouninCount");
            } }
        public int Ptr2_00A4 { get { return BitConverter.ToInt32(Buf, 164); } }
        public int Ptr2_00A4Count { get { return BitConverter.ToInt32(Buf, 168); } }
        public int Ptr2_00B0_Butai { get { return BitConverter.ToInt32(Buf, 176); } }
        public int Ptr2_00B0_ButaiCount { get { return BitConverter.ToInt32(Buf, 180); } }
        public int Ptr2_Tatemono { get { return BitConverter.ToInt32(Buf, 188); } }
        /// <summary>
        /// Like the other writable counts, this changes only the 32-bit value at 192 and leaves the
        /// list at Ptr2_Tatemono untouched.
        /// </summary>
        public int Ptr2_TatemonoCount {
            get { return BitConverter.ToInt32(Buf, 192); }
            set
            {
                if (value == Ptr2_TatemonoCount) return;
                BitConverter.GetBytes(value).CopyTo(Buf, 192);
                WriteData();
                OnPropertyChanged("Ptr2_TatemonoCount");
            }
        }
        /// <summary>
        /// Pointer into KyotenNameTbl. With 0, Name is only its one-character prefix and Yomi is
        /// empty.
        /// </summary>
        public int KyotenNameAddress { get { return BitConverter.ToInt32(Buf, 200); } }
        /// <summary>
        /// JousyuName is derived from this pointer, so both notifications are raised after the
        /// write.
        /// </summary>
        public int JousyuAddress {
            get { return BitConverter.ToInt32(Buf, 204); }
            set 
            {
                if (value == JousyuAddress) return;
                BitConverter.GetBytes(value).CopyTo(Buf, 204);
                WriteData();
                OnPropertyChanged("JousyuAddress");
                OnPropertyChanged("JousyuName");
            }
        }
        /// <summary>
        /// Pointer to the Tatemono record. TaikyuuNow and ShisetsuName come from it, and
        /// ShisetsuName in turn decides IsHonjou, IsShijou and the Name prefix.
        /// </summary>
        public int TatemonoAddress { get { return BitConverter.ToInt32(Buf, 208); } }
        /// <summary>
        /// Nen, Tsuki, Nichi and Ji are read-only 32-bit values at 212, 216, 220 and 224;
        /// ChikujouNen joins the first two.
        /// </summary>
        public int Nen { get { return BitConverter.ToInt32(Buf, 212); } }
        public int Tsuki { get  { return BitConverter.ToInt32(Buf, 216);  } }
        public int Nichi { get { return BitConverter.ToInt32(Buf, 220); } }
        public int Ji { get { return BitConverter.ToInt32(Buf, 224); }}
        /// <summary>
        /// Like JousyuAddress, this pointer also drives a derived name, so BugyouName is notified
        /// as well.
        /// </summary>
        public int BugyouAddress
        {
            get { return BitConverter.ToInt32(Buf, 228); }
            set
            {
                if (value == BugyouAddress) return;
                BitConverter.GetBytes(value).CopyTo(Buf, 228);
                WriteData();
                OnPropertyChanged("BugyouAddress");
                OnPropertyChanged("BugyouName");
            }
        }
        /// <summary>
        /// Jinkou is the last 32-bit field; from offset 236 on, the fixed fields are 16-bit values
        /// two bytes apart.
        /// </summary>
        public int Jinkou
        {
            get { return BitConverter.ToInt32(Buf, 232); }
            set {
                if(value == Jinkou) return;
                BitConverter.GetBytes(value).CopyTo(Buf, 232);
                WriteData();
                OnPropertyChanged("Jinkou");
            }
        }
        /// <summary>
        /// BitConverter.GetBytes on an Int16 yields exactly two bytes, so each 16-bit setter
        /// overwrites only its own slot in Buf.
        /// </summary>
        public Int16 SyougyouNow { get { return BitConverter.ToInt16(Buf, 236); }
            set { 
                if(value == SyougyouNow) return;
                BitConverter.GetBytes(value).CopyTo(Buf, 236);
                WriteData();
                OnPropertyChanged("SyougyouNow");
            }
        }
        public Int16 KokudakaNow { get { return BitConverter.ToInt16(Buf, 238);  }
            set { 
                if(value == KokudakaNow) return;
                BitConverter.GetBytes(value).CopyTo(Buf, 238);
                WriteData();
                OnPropertyChanged("KokudakaNow");
            }
        }
        public Int16 HeisyaNow { get { return BitConverter.ToInt16(Buf, 240); }
            set { 
                if(value == HeisyaNow) return;
                BitConverter.GetBytes(value).CopyTo(Buf, 240);
                WriteData();
                OnPropertyChanged("HeisyaNow");
            }
        }
        /// <summary>
        /// Values above 9999 are stored as 9999; for example, 12000 is written as 9999. Negative
        /// values pass through unchanged. KokudakaMax and HeisyaMax apply the same cap.
        /// </summary>
        public Int16 SyougyouMax {
            get { return BitConverter.ToInt16(Buf, 242); }
            set {
                if (value == SyougyouMax) return;
                if (9999 < value) value = 9999;
                BitConverter.GetBytes(value).CopyTo(Buf, 242);
                WriteData();
                OnPropertyChanged("SyougyouMax");
            }
        }
        public Int16 KokudakaMax {
            get {return BitConverter.ToInt16(Buf, 244);  }
            set
            {
                if (value == KokudakaMax) return;
                if (9999 < value) value = 9999;
                BitConverter.GetBytes(value).CopyTo(Buf, 244);
                WriteData();
                OnPropertyChanged("KokudakaMax");
            }
        }
        public Int16 HeisyaMax {
            get { return BitConverter.ToInt16(Buf, 246); }
            set
            {
                if (value == HeisyaMax) return;
                if (9999 < value) value = 9999;
                BitConverter.GetBytes(value).CopyTo(Buf, 246);
                WriteData();
                OnPropertyChanged("HeisyaMax");
            }
        }
        /// <summary>
        /// TaikyuuMax has no cap of its own but serves as the upper bound in the TaikyuuNow setter.
        /// </summary>
        public Int16 TaikyuuMax {
            get { return BitConverter.ToInt16(Buf, 248); }
            set
            {
                if (value == TaikyuuMax) return;
                BitConverter.GetBytes(value).CopyTo(Buf, 248);
                WriteData();
                OnPropertyChanged("TaikyuuMax");
            }
        }
        public Int16 Shiki { get { return BitConverter.ToInt16(Buf, 250); }
            set {
                if (value == Shiki) return;
                BitConverter.GetBytes(value).CopyTo(Buf, 250);
                WriteData();
                OnPropertyChanged("Shiki");
            }
        }
        public Int16 Short00FC {
            get { return BitConverter.ToInt16(Buf, 252); }
            set
            {
                if (value == Short00FC) return;
                BitConverter.GetBytes(value).CopyTo(Buf, 252);
                WriteData();
                OnPropertyChanged("Short00FC");
            }
        }
        public Int16 Tamichuu {
            get { return BitConverter.ToInt16(Buf, 254); }
            set
            {
                if (value == Tamichuu) return;
                BitConverter.GetBytes(value).CopyTo(Buf, 254);
                WriteData();
                OnPropertyChanged("Tamichuu");
            }
        }
        public Int16 Short0100 {
            get { return BitConverter.ToInt16(Buf, 256); }
            set
            {
                if (value == Short0100) return;
                BitConverter.GetBytes(value).CopyTo(Buf, 256);
                WriteData();
                OnPropertyChanged("Short0100");
            }
        }
        public Int16 Short0102 {
            get { return BitConverter.ToInt16(Buf, 258); }
            set
            {
                if (value == Short0102) return;
                BitConverter.GetBytes(value).CopyTo(Buf, 258);
                WriteData();
                OnPropertyChanged("Short0102");
            }
        }
        /// <summary>
        /// The four single-byte fields at 260 to 263 are read and written directly in Buf without
        /// BitConverter.
        /// </summary>
        public byte Byte0104 {
            get { return Buf[260]; }
            set {
                if (value == Byte0104) return;
                Buf[260] = value;
                WriteData();
                OnPropertyChanged("Byte0104");
            }
        }
        public byte Byte0105 {
            get { return Buf[261]; }
            set {
                if (value == Byte0105) return;
                Buf[261] = value;
                WriteData();
                OnPropertyChanged("Byte0105");
            }
        }
        public byte Byte0106 {
            get { return Buf[262]; }
            set {
                if (value == Byte0106) return;
                Buf[262] = value;
                WriteData();
                OnPropertyChanged("Byte0106");
            }
        }
        public byte Byte0107 {
            get { return Buf[263]; }
            set {
                if (value == Byte0107) return;
                Buf[263] = value;
                WriteData();
                OnPropertyChanged("Byte0107");
            }
        }
        /// <summary>
        /// The 16-bit slots from 264 to 278 end at byte 279, the last of the bytes 256 to 279 that
        /// GetTitle and ToString dump one by one.
        /// </summary>
        public Int16 Short0108 {
            get { return BitConverter.ToInt16(Buf, 264); }
            set
            {
                if (value == Short0108) return;
                BitConverter.GetBytes(value).CopyTo(Buf, 264);
                WriteData();
                OnPropertyChanged("Short0108");
            }
        }
        public Int16 Short010A {
            get { return BitConverter.ToInt16(Buf, 266); }
            set
            {
                if (value == Short010A) return;
                BitConverter.GetBytes(value).CopyTo(Buf, 266);
                WriteData();
                OnPropertyChanged("Short010A");
            }
        }
        public Int16 Short010C {
            get { return BitConverter.ToInt16(Buf, 268); }
            set
            {
                if (value == Short010C) return;
                BitConverter.GetBytes(value).CopyTo(Buf, 268);
                WriteData();
                OnPropertyChanged("Short010C");
            }
        }
        public Int16 Short010E {
            get { return BitConverter.ToInt16(Buf, 270); }
            set
            {
                if (value == Short010E) return;
                BitConverter.GetBytes(value).CopyTo(Buf, 270);
                WriteData();
                OnPropertyChanged("Short010E");
            }
        }
        public Int16 Short0110 {
            get { return BitConverter.ToInt16(Buf, 272); }
            set
            {
                if (value == Short0110) return;
                BitConverter.GetBytes(value).CopyTo(Buf, 272);
                WriteData();
                OnPropertyChanged("Short0110");
            }
        }
        public Int16 Short0112 {
            get { return BitConverter.ToInt16(Buf, 274); }
            set
            {
                if (value == Short0112) return;
                BitConverter.GetBytes(value).CopyTo(Buf, 274);
                WriteData();
                OnPropertyChanged("Short0112");
            }
        }
        public Int16 Short0114 {
            get { return BitConverter.ToInt16(Buf, 276); }
            set
            {
                if (value == Short0114) return;
                BitConverter.GetBytes(value).CopyTo(Buf, 276);
                WriteData();
                OnPropertyChanged("Short0114");
            }
        }
        public Int16 Short0116 {
            get { return BitConverter.ToInt16(Buf, 278); }
            set
            {
                if (value == Short0116) return;
                BitConverter.GetBytes(value).CopyTo(Buf, 278);
                WriteData();
                OnPropertyChanged("Short0116");
            }
        }
        

        /// <summary>
        /// Ten Kukaku objects built by SetData, each given this record and its index from 0 to 9.
        /// </summary>
        public Kukaku[] KukakuArray { get; private set; }

        // プロパティの代替

        public string AddressHex {
            // Eight uppercase hex digits, zero-padded; for example, 0x1A2B3C gives "001A2B3C".
            get {
                return Address.ToString("X8");
            }
        } 
        /// <summary>
        /// Owner display text, empty when there is no Gundan. The setter resolves the text back to
        /// a Gundan address through GundanTbl and assigns GundanAddress, so the Gundanchou check
        /// and all dependent updates apply.
        /// </summary>
        public string SeiryokuAndGundanchouName
        {
            get
            {
                if (GundanAddress == 0)
                {
                    return string.Empty;
                }
                return Reference.GundanTbl.GetSeiryokuAndGundanchouName(GundanAddress);
            }
            set
            {
                if (value == SeiryokuAndGundanchouName) return;
                // An empty choice can't clear the Gundan; the notification makes the binding show
                // the current owner again.
                if (value == string.Empty)
                {
                    OnPropertyChanged("SeiryokuAndGundanchouName");
                    return;
                }
                GundanAddress = Reference.GundanTbl.GetAddressBySeiryokuAndGundanchouName(value);
            }
        }
        /// <summary>
        /// SeiryokuAddress, SeiryokuName and KyotenSeiryokuID all derive from GundanAddress, giving
        /// 0, an empty string and -1 when there is no Gundan.
        /// </summary>
        public int SeiryokuAddress 
        {
            get 
            {
                if (GundanAddress == 0)
                {
                    return 0;
                }
                return Reference.GundanTbl.GetSeiryokuAddress(GundanAddress); 
            } 
        }
        public string SeiryokuName
        {
            get
            {
                if (SeiryokuAddress == 0)
                {
                    return string.Empty;
                }
                return Reference.SeiryokuTbl.GetNameByAddress(SeiryokuAddress);
            }
        }
        public int KyotenSeiryokuID
        {
            get {
                if (GundanAddress == 0)
                {
                    return -1;
                }
                return Reference.GundanTbl.GetSeiryokuIDByAddress(GundanAddress);
            }
        }
        /// <summary>
        /// A record whose ShisetsuName contains "本城" gets "*" in front and any other gets a space,
        /// so names line up in lists; for example, "A" becomes "*A" or " A".
        /// </summary>
        public string Name
        {
            get
            {
                string name = KyotenNameAddress != 0 ? Reference.KyotenNameTbl.GetNameByAddress(KyotenNameAddress) : string.Empty;
                if (ShisetsuName.Contains("本城"))
                {
                    name = name.Insert(0, "*");
                }
                else
                {
                    name = name.Insert(0, " ");
                }
                return name;
            }
        } 
        /// <summary>
        /// Read from KyotenNameTbl with the same pointer as Name, but without a prefix.
        /// </summary>
        public string Yomi { 
            get {
                if (KyotenNameAddress == 0)
                {
                    return string.Empty;
                }
                return Reference.KyotenNameTbl.GetYomiByAddress(KyotenNameAddress); } } 
        /// <summary>
        /// Joins Nen and Tsuki with the "年" and "月" markers, without a separator between the parts.
        /// </summary>
        public string ChikujouNen { get { return Nen.ToString() + "年" + Tsuki + "月"; } }
        public string JousyuName
        {
            get
            {
                if (JousyuAddress == 0)
                {
                    return string.Empty;
                }
                return Reference.BusyouNameTbl.GetSeiAndHonmyou(JousyuAddress);
            }
            // The text is resolved through BusyouNameTbl and stored via JousyuAddress. The extra
            // notification refreshes the bound text even when the lookup gives the current pointer
            // and that setter returns early.
            set
            {
                if (value == JousyuName) return;
                JousyuAddress = Reference.BusyouNameTbl.GetAddressBySeiAndHonmyou(value);
                OnPropertyChanged("JousyuName");
            }
        }
        /// <summary>
        /// This value lives in the Tatemono record, not in Buf, so it reads 0 without a Tatemono
        /// and edits go to TatemonoTbl.
        /// </summary>
        public int TaikyuuNow
        {
            get
            {
                if (TatemonoAddress == 0)
                {
                    return 0;
                }
                return Reference.TatemonoTbl.GetTaikyuuByAddress(TatemonoAddress);
            }
            set
            {
                // Unchanged or negative input is refused, but the notification still fires so the
                // bound field shows the stored value again.
                if (value == TaikyuuNow || value < 0)
                {
                    OnPropertyChanged("TaikyuuNow");
                    return;
                }
                // Input above TaikyuuMax is lowered to it; for example, with TaikyuuMax 3000 an
                // entry of 5000 is stored as 3000.
                if (this.TaikyuuMax < value) { value = this.TaikyuuMax; }
                // Neither Buf nor this record's memory is written; only the TaikyuuNow of the
                // TatemonoTbl entry changes.
                if (TatemonoAddress != 0) Reference.TatemonoTbl[TatemonoAddress].TaikyuuNow = (Int16)value;
                OnPropertyChanged("TaikyuuNow");
            }
        }
        public string BugyouName
        {
            get
            {
                if (BugyouAddress == 0)
                {
                    return string.Empty;
                }
                return Reference.BusyouNameTbl.GetSeiAndHonmyou(BugyouAddress);
            }
            // Same resolve-then-notify pattern as JousyuName, through BugyouAddress.
            set
            {
                if (value == BugyouName) return;
                BugyouAddress = Reference.BusyouNameTbl.GetAddressBySeiAndHonmyou(value);
                OnPropertyChanged("BugyouName");
            }
        }
        /// <summary>
        /// KuniName is found in YousyoTbl by this record's address. KuniAddress then resolves that
        /// name through KuniTbl and gives 0 when the name is empty.
        /// </summary>
        public string KuniName {
            get
            {
                if (Address == 0)
                {
                    return string.Empty;
                }
                return Reference.YousyoTbl.GetKuniNameByKyotenAddress(Address);
            }
        }
        public int KuniAddress
        {
            get
            {
                if (string.IsNullOrEmpty(KuniName))
                {
                    return 0;
                }
                return Reference.KuniTbl.GetAddressByName(KuniName);
            }
        }
        public string ShisetsuName
        {
            get
            {
                if (TatemonoAddress == 0)
                {
                    return string.Empty;
                }
                return Reference.TatemonoTbl.GetShisetsuNameByAddress(TatemonoAddress);
            }
        }
        /// <summary>
        /// Both tests use ShisetsuName, so without a Tatemono both are false because the name is
        /// empty.
        /// </summary>
        public bool IsHonjou { get { return ShisetsuName.Contains("本城"); } }
        public bool IsShijou { get { return ShisetsuName.Contains("支城"); } }
        /// <summary>
        /// False without a Gundan; otherwise the answer comes from GundanTbl.IsChokkatsu for the
        /// owning Gundan.
        /// </summary>
        public bool IsChokkatsu
        {
            get
            {
                if (GundanAddress == 0)
                {
                    return false;
                }
                return Reference.GundanTbl.IsChokkatsu(GundanAddress);
            }
        }
        /// <summary>
        /// The ChokkatsuHaikaKotei entry for this address counts only while its stored Seiryoku
        /// address and name both match the current owner. A record that changed owner therefore
        /// reads false, without the entry being removed.
        /// </summary>
        public bool IsChokkatsuKotei
        {
            get
            {
                ChokkatsuHaikaKotei kotei = Global.ChokkatsuHaikaKoteiTbl[Address];
                if (kotei == null) return false;
                if (SeiryokuAddress != kotei.SeiryokuAddress || SeiryokuName != kotei.SeiryokuName) return false;
                return kotei.IsChokkatsuKotei;
            }
            // The setter does nothing when the value is unchanged or the owning Seiryoku isn't
            // IsPlayer, and refuses with a warning for the Gundanchou's own castle.
            set
            {
                Gundan okiGundan = GundanAddress != 0 ? Reference.GundanTbl[GundanAddress] : null;
                Seiryoku okiSeiryoku = okiGundan != null ? Reference.SeiryokuTbl[okiGundan.SeiryokuAddress] : null;
                if (IsChokkatsuKotei.Equals(value)) return;
                if (!Reference.SeiryokuTbl[SeiryokuAddress].IsPlayer) return;
                Busyou okiGundanchou = okiGundan != null ? Reference.BusyouTbl[okiGundan.GundanchouAddress] : null;
                if (okiGundanchou != null)
                {
                    if (Address == okiGundanchou.KyotenAddress)
                    {
                        MessageBox.Show("都合により軍団長の居城は変更できません。", "拠点変更", MessageBoxButton.OK, MessageBoxImage.Warning);
                        return;
                    }
                }
                // The two Kotei flags exclude each other. Clearing IsHaikaKotei runs its setter,
                // which only sets IsChokkatsuKotei back when given true, so this call can't loop.
                if (value && IsHaikaKotei)
                {
                    IsHaikaKotei = false;
                }
                // The entry stores the owner's ChokkatsuGundanAddress, or 0 when the old Gundan
                // isn't found, together with the Seiryoku address and name that the getter later
                // compares.
                int ch = okiSeiryoku != null ? okiSeiryoku.ChokkatsuGundanAddress : 0;
                Global.ChokkatsuHaikaKoteiTbl.SetData(Address, ch, SeiryokuAddress, SeiryokuName, value, IsHaikaKotei);
                // Setting the flag moves the record into the ChokkatsuGundanAddress Gundan at
                // once, unless it is already in a Gundan that IsChokkatsu reports. Clearing it
                // leaves the Gundan as it is.
                if (value && !IsChokkatsu)
                {
                    ChangeGundanAddress(ch);
                }
                OnPropertyChanged("IsChokkatsuKotei");
                // Outside the menu (Reference.FromMenu false), every change also calls
                // NeedChokkatsuHaikaKotei on the Global table.
                if (!Reference.FromMenu) Global.ChokkatsuHaikaKoteiTbl.NeedChokkatsuHaikaKotei();
            }
        }
        public bool IsHaikaKotei
        {
            get
            {
                ChokkatsuHaikaKotei kotei = Global.ChokkatsuHaikaKoteiTbl[Address];
                if (kotei == null) return false;
                if (SeiryokuAddress != kotei.SeiryokuAddress || SeiryokuName != kotei.SeiryokuName) return false;
                return kotei.IsHaikaKotei;
            }
            set
            {
                Gundan okiGundan = GundanAddress != 0 ? Reference.GundanTbl[GundanAddress] : null;
                Seiryoku okiSeiryoku = okiGundan != null ? Reference.SeiryokuTbl[okiGundan.SeiryokuAddress] : null;
                if (IsHaikaKotei.Equals(value)) return;
                if (!Reference.SeiryokuTbl[SeiryokuAddress].IsPlayer) return;
                
                Busyou okiGundanchou = okiGundan != null ? Reference.BusyouTbl[okiGundan.GundanchouAddress] : null;
                if (okiGundanchou != null)
                {
                    // Besides the Gundanchou's castle, the Gundan's HonkyoAddress castle is also
                    // protected here.
                    if (Address == okiGundanchou.KyotenAddress || Address == okiGundan.HonkyoAddress)
                    {
                        MessageBox.Show("都合により軍団長の居城・直轄軍団本拠は変更できません。", "拠点変更", MessageBoxButton.OK, MessageBoxImage.Warning);
                        return;
                    }
                }
                
                if (value && IsChokkatsuKotei)
                {
                    IsChokkatsuKotei = false;
                }
                int hk = okiSeiryoku != null ? okiSeiryoku.HaikaGundanAddress : 0; 
                Global.ChokkatsuHaikaKoteiTbl.SetData(Address, hk, SeiryokuAddress, SeiryokuName, IsChokkatsuKotei, value);
                // Setting the flag moves the record into the owner's HaikaGundanAddress Gundan
                // only when it currently sits in a Gundan that IsChokkatsu reports.
                if (value && IsChokkatsu)
                {
                    ChangeGundanAddress(hk);
                }
                OnPropertyChanged("IsHaikaKotei");
                if (!Reference.FromMenu) Global.ChokkatsuHaikaKoteiTbl.NeedChokkatsuHaikaKotei();
            }
        }
        /// <summary>
        /// Moves the record like the GundanAddress setter but without the Gundanchou check or the
        /// KokujinTbl update. Officers and units receive newGundanAddress as their Gundan field
        /// instead of a refreshed display name, and null IndexDataList values are skipped at each
        /// level.
        /// </summary>
        public void ChangeGundanAddress(int newGundanAddress)
        {
            if (GundanAddress == newGundanAddress)
            {
                return;
            }
            Gundan okiGundan = GundanAddress != 0 ? Reference.GundanTbl[GundanAddress] : null;
            Gundan newGundan = newGundanAddress != 0 ? Reference.GundanTbl[newGundanAddress] : null;
            // Same index-list move and count copy as in the GundanAddress setter, run only when
            // both Gundan records are found.
            if (okiGundan != null && newGundan != null)
            {
                N14Tool.UpdateIndexData(Address, okiGundan.Ptr2_88_KyotenData, newGundan.Ptr2_88_KyotenData);
                okiGundan.Ptr2_88_KyotenCount = okiGundan.Ptr2_88_KyotenData.Count;
                newGundan.Ptr2_88_KyotenCount = newGundan.Ptr2_88_KyotenData.Count;
            }
            BitConverter.GetBytes(newGundanAddress).CopyTo(Buf, 20);
            if (Process.Open() == IntPtr.Zero) return;
            // Writes only the four bytes at Address + 20; the rest of the record in memory is left
            // as it is.
            Debug.WriteProcessMemory(Process.Handle, Address + 20, BitConverter.GetBytes(newGundanAddress));
            OnPropertyChanged("GundanAddress");
            OnPropertyChanged("SeiryokuAndGundanchouName");
            // Officers listed as able to act take the new Gundan directly, matching the sortied
            // units handled next.
            if (Ptr2_KoudouKanouBusyouData != null && Ptr2_KoudouKanouBusyouData.IndexDataList != null)
            {
                foreach (N14Tool.IndexDataType2Pointer dp in Ptr2_KoudouKanouBusyouData.IndexDataList)
                {
                    Busyou b = Reference.BusyouTbl[dp.DataAddress];
                    if (b != null) b.GundanAddress = newGundanAddress;
                }
            }
            if (Ptr2_SyutsujinButaiData != null && Ptr2_SyutsujinButaiData.IndexDataList != null)
            {
                foreach (N14Tool.IndexDataType2Pointer dp in Ptr2_SyutsujinButaiData.IndexDataList)
                {
                    Butai b = Reference.ButaiTbl[dp.DataAddress];
                    if (b != null)
                    {
                        b.GundanAddress = newGundanAddress;
                        // A unit's HenseiBusyou list is read through ButaiTbl again, and each
                        // officer found there also receives the new Gundan address.
                        if (Reference.ButaiTbl[dp.DataAddress].IndexType2_048_HenseiBusyou != null
                            && Reference.ButaiTbl[dp.DataAddress].IndexType2_048_HenseiBusyou.IndexDataList != null)
                        {
                            foreach (N14Tool.IndexDataType2Pointer b0 in Reference.ButaiTbl[dp.DataAddress].IndexType2_048_HenseiBusyou.IndexDataList)
                            {
                                Busyou b1 = Reference.BusyouTbl[b0.DataAddress];
                                if (b1 != null) b1.GundanAddress = newGundanAddress;
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Returns null for an empty list, which the List property turns into an empty string.
        /// Otherwise Create runs on every read, so each access builds a new object from the pointer
        /// at offset 28.
        /// </summary>
        public N14Tool.IndexType2Pointer Ptr2_HouiButaiData
        {
            get {
                if (Ptr2_HouiButaiCount == 0) return null;
                return N14Tool.IndexType2Pointer.Create(Ptr2_HouiButai);
            }
        }
        public string Ptr2_HouiButaiList
        {
            get
            {
                if (Ptr2_HouiButaiData == null) return string.Empty;
                // Lists whose elements are known units, officers or Tatemono records are shown by
                // name through GetNameListString.
                return Ptr2_HouiButaiData.GetNameListString(Reference.DataName.部隊);
            }
        }
        public N14Tool.IndexType2Pointer Ptr2_NyuujouKanouButaiData
        {
            get
            {
                if (Ptr2_NyuujouKanouButaiCount == 0) return null;
                return N14Tool.IndexType2Pointer.Create(Ptr2_NyuujouKanouButai);
            }
        }
        public string Ptr2_NyuujouKanouButaiList
        {
            get
            {
                if (Ptr2_NyuujouKanouButaiData == null) return string.Empty;
                return Ptr2_NyuujouKanouButaiData.GetNameListString(Reference.DataName.部隊);
            }
        }
        public N14Tool.IndexType2Pointer Ptr2_SyutsujinButaiData
        {
            get
            {
                if (Ptr2_SyutsujinButaiCount == 0) return null;
                return N14Tool.IndexType2Pointer.Create(Ptr2_SyutsujinButai);
            }
        }
        public string Ptr2_SyutsujinButaiList
        {
            get
            {
                if (Ptr2_SyutsujinButaiData == null) return string.Empty;
                return Ptr2_SyutsujinButaiData.GetNameListString(Reference.DataName.部隊);
            }
        }
        public N14Tool.IndexType2Pointer Ptr2_0044Data
        {
            get
            {
                if (Ptr2_0044Count == 0) return null;
                return N14Tool.IndexType2Pointer.Create(Ptr2_0044);
            }
        }
        public string Ptr2_0044List
        {
            get
            {
                if (Ptr2_0044Data == null) return string.Empty;
                // Lists with no known element kind are shown as addresses through
                // GetAddresListString.
                return Ptr2_0044Data.GetAddresListString();
            }
        }
        public N14Tool.IndexType2Pointer Ptr2_NinmuData
        {
            get
            {
                if (Ptr2_NinmuCount == 0) return null;
                return N14Tool.IndexType2Pointer.Create(Ptr2_Ninmu);
            }
        }
        public string Ptr2_NinmuList
        {
            get
            {
                if (Ptr2_NinmuData == null) return string.Empty;
                return Ptr2_NinmuData.GetAddresListString();
            }
        }
        public N14Tool.IndexType2Pointer Ptr2_0068Data
        {
            get
            {
                if (Ptr2_0068Count == 0) return null;
                return N14Tool.IndexType2Pointer.Create(Ptr2_0068);
            }
        }
        public string Ptr2_0068List
        {
            get
            {
                if (Ptr2_0068Data == null) return string.Empty;
                return Ptr2_0068Data.GetAddresListString();
            }
        }
        public N14Tool.IndexType2Pointer Ptr2_0074Data
        {
            get
            {
                if (Ptr2_0074Count == 0) return null;
                return N14Tool.IndexType2Pointer.Create(Ptr2_0074);
            }
        }
        public string Ptr2_0074List
        {
            get
            {
                if (Ptr2_0074Data == null) return string.Empty;
                return Ptr2_0074Data.GetAddresListString();
            }
        }
        public N14Tool.IndexType2Pointer Ptr2_KoudouKanouBusyouData
        {
            get
            {
                if (Ptr2_KoudouKanouBusyouCount == 0) return null;
                return N14Tool.IndexType2Pointer.Create(Ptr2_KoudouKanouBusyou);
            }
        }
        public string Ptr2_KoudouKanouBusyouList
        {
            get
            {
                if (Ptr2_KoudouKanouBusyouData == null) return string.Empty;
                // These are the same officers the Gundan setters walk when the record changes
                // owner.
                return Ptr2_KoudouKanouBusyouData.GetNameListString(Reference.DataName.武将);
            }
        }
        public N14Tool.IndexType2Pointer Ptr2_008CData
        {
            get
            {
                if (Ptr2_008CCount == 0) return null;
                return N14Tool.IndexType2Pointer.Create(Ptr2_008C);
            }
        }
        public string Ptr2_008CList
        {
            get
            {
                if (Ptr2_008CData == null) return string.Empty;
                return Ptr2_008CData.GetAddresListString();
            }
        }
        public N14Tool.IndexType2Pointer Ptr2_RouninData
        {
            get
            {
                if (Ptr2_RouninCount == 0) return null;
                return N14Tool.IndexType2Pointer.Create(Ptr2_Rounin);
            }
        }
        public string Ptr2_RouninList
        {
            get
            {
                if (Ptr2_RouninData == null) return string.Empty;
                return Ptr2_RouninData.GetNameListString(Reference.DataName.武将);
            }
        }
        public N14Tool.IndexType2Pointer Ptr2_00A4Data
        {
            get
            {
                if (Ptr2_00A4Count == 0) return null;
                return N14Tool.IndexType2Pointer.Create(Ptr2_00A4);
            }
        }
        public string Ptr2_00A4List
        {
            get
            {
                if (Ptr2_00A4Data == null) return string.Empty;
                return Ptr2_00A4Data.GetAddresListString();
            }
        }
        public N14Tool.IndexType2Pointer Ptr2_00B0_ButaiData
        {
            get
            {
                if (Ptr2_00B0_ButaiCount == 0) return null;
                return N14Tool.IndexType2Pointer.Create(Ptr2_00B0_Butai);
            }
        }
        public string Ptr2_00B0_ButaiList
        {
            get
            {
                if (Ptr2_00B0_ButaiData == null) return string.Empty;
                return Ptr2_00B0_ButaiData.GetNameListString(Reference.DataName.部隊);
            }
        }
        public N14Tool.IndexType2Pointer Ptr2_TatemonoData
        {
            get
            {
                if (Ptr2_TatemonoCount == 0) return null;
                return N14Tool.IndexType2Pointer.Create(Ptr2_Tatemono);
            }
        }
        public string Ptr2_TatemonoList
        {
            get
            {
                if (Ptr2_TatemonoData == null) return string.Empty;
                return Ptr2_TatemonoData.GetNameListString(Reference.DataName.建物);
            }
        }

        // メソッド

        public Kyoten(int address, int id) {
            // Address must be set before SetData, which reads the record from it.
            this.ID = id;
            this.Address = address;
            this.SetData();
        }
        private void SetData() {
            // Reads KyotenTable.Size bytes with Process.Handle as it is, without calling
            // Process.Open. ToString reads up to byte 11707, so it needs at least 11708 bytes.
            this.Buf = Debug.ReadProcessMemory(Process.Handle, Address, KyotenTable.Size);
            // 以下仮実装
            KukakuArray = new Kukaku[10];
            for (var i = 0; i < KukakuArray.Length; i++) {
                KukakuArray[i] = new Kukaku(this, i);
            }
        }
        private void WriteData() {
            // Writes the whole buffer, so every cached byte, not only the edited field, goes back
            // into the game's memory.
            if (Process.Open() == IntPtr.Zero) return;
            Debug.WriteProcessMemory(Process.Handle, Address, Buf);
        }

        // PropertyChangedイベントハンドラ
        public static void OnPropertyChanged(object sender, PropertyChangedEventArgs e) { }

        // INotifyPropertyChangedインターフェースをサポートするための実装（プロパティ変更イベント）
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            // プロパティ変更イベントを発行する
            PropertyChangedEventHandler h = PropertyChanged;
            // Copying the delegate to h first means a handler removed on another thread between
            // the null test and the call can't cause a null invocation.
            if (h != null) h(this, new PropertyChangedEventArgs(propertyName));
        }


        // タイトル、（このデータの）バッファをTSVにして返す

        public static string GetTitle()
        {
            // Column order matches ToString exactly. Named fields get labels, and each unnamed
            // byte gets its offset in at least two hex digits; for example, 4 gives "04" and 256
            // gives "100".
            string ret = string.Empty;
            char sep = '\t';
            ret += "ID" + sep;
            ret += "アドレス" + sep;
            ret += "拠点" + sep;
            ret += "Magic" + sep;
            for (var i = 4; i < 20; i++)
            {
                ret += i.ToString("X2") + sep;
            }
            ret += "軍団" + sep;
            ret += "兵数" + sep;
            ret += "包囲部隊" + sep;
            ret += "包囲部隊数" + sep;
            for (var i = 36; i < 44; i++)
            {
                ret += i.ToString("X2") + sep;
            }
            ret += "Int_002C" + sep;
            ret += "入城可能部隊" + sep;
            ret += "入城可能部隊数" + sep;
            for (var i = 56; i < 60; i++)
            {
                ret += i.ToString("X2") + sep;
            }
            ret += "Magic2" + sep;
            ret += "Ptr_0040" + sep;
            ret += "Ptr_0044" + sep;
            ret += "Ptr_0044Count" + sep;
            for (var i = 76; i < 80; i++)
            {
                ret += i.ToString("X2") + sep;
            }
            ret += "出陣部隊" + sep;
            ret += "出陣部隊数" + sep;
            for (var i = 88; i < 92; i++)
            {
                ret += i.ToString("X2") + sep;
            }
            ret += "任務武将Ptr_005C" + sep;
            ret += "任務武将数Int_0060" + sep;
            for (var i = 100; i < 104; i++)
            {
                ret += i.ToString("X2") + sep;
            }
            ret += "Ptr_0068" + sep;
            ret += "Int_006C" + sep;
            for (var i = 112; i < 116; i++)
            {
                ret += i.ToString("X2") + sep;
            }
            ret += "戦法？Ptr_0074" + sep;
            ret += "Int_0078" + sep;
            for (var i = 124; i < 128; i++)
            {
                ret += i.ToString("X2") + sep;
            }
            ret += "行動可能武将" + sep;
            ret += "行動可能武将数" + sep;
            for (var i = 136; i < 140; i++)
            {
                ret += i.ToString("X2") + sep;
            }
            ret += "Ptr_008C" + sep;
            ret += "Int_0090" + sep;
            for (var i = 148; i < 152; i++)
            {
                ret += i.ToString("X2") + sep;
            }
            ret += "浪人" + sep;
            ret += "浪人数" + sep;
            for (var i = 160; i < 164; i++)
            {
                ret += i.ToString("X2") + sep;
            }
            ret += "Ptr_00A4" + sep;
            ret += "Int_00A8" + sep;
            for (var i = 172; i < 176; i++)
            {
                ret += i.ToString("X2") + sep;
            }
            ret += "部隊Ptr_00B0" + sep;
            ret += "Int_00B4" + sep;
            for (var i = 184; i < 188; i++)
            {
                ret += i.ToString("X2") + sep;
            }
            ret += "建物Ptr_00BC" + sep;
            ret += "Int_00C0" + sep;
            for (var i = 196; i < 200; i++)
            {
                ret += i.ToString("X2") + sep;
            }
            ret += "拠点" + sep;
            ret += "城主" + sep;
            ret += "現耐久" + sep;
            ret += "年" + sep;
            ret += "月" + sep;
            ret += "日" + sep;
            ret += "時" + sep;
            ret += "奉行" + sep;
            ret += "人口" + sep;
            ret += "商業" + sep;
            ret += "石高" + sep;
            ret += "兵舎" + sep;
            ret += "商業MAX" + sep;
            ret += "石高MAX" + sep;
            ret += "兵舎MAX" + sep;
            ret += "耐久" + sep;
            ret += "Int16_FA" + sep;
            ret += "Int16_FC" + sep;
            ret += "民忠" + sep;
            for (var i = 256; i < 280; i++)
            {
                ret += i.ToString("X2") + sep;
            }
            // Ten blocks of 320 bytes follow, each with two headed words and 304 raw bytes. Block
            // j's first pointer is at 8476 + j*320, so j = 1 is labelled "Ptr_225C", and its raw
            // bytes start at 8488 + j*320.
            for (var j = 0; j < 10; j++)
            {
                ret += "MAGIC4_" + (j + 1) + sep;
                ret += "Ptr_" + (8476 + j * 320).ToString("X4") + sep;
                ret += "MAGIC5_" + (j + 1) + sep;
                ret += "Ptr_" + (8476 + 8 + j * 320).ToString("X4") + sep;
                for (var i = 0; i < 304; i++)
                {
                    ret += (8476 + 12 + j * 320 + i).ToString("X2") + sep;
                }
            }
            // The last block ends at 8488 + 9*320 + 304 = 11672, where the final 36 bytes, 11672
            // to 11707, begin.
            for (var i = 11672; i < 11708; i++)
            {
                ret += i.ToString("X2") + sep;
            }
            // Drops the final tab so the header doesn't end with an empty column.
            ret = ret.Remove(ret.Length - 1);
            return ret;
        }

        public override string ToString()
        {
            // Builds one row in GetTitle order. Zero bytes and zero counts print as empty cells,
            // so non-zero data stands out.
            string ret = string.Empty;
            string sep = "\t";
            ret += this.ID + sep;
            ret += string.Format("{0:X8}", Address) + sep;
            ret += Name + sep;
            ret += Magic + sep;
            for (var i = 4; i < 20; i++)
            {
                // Unlabelled bytes appear as two hex digits only when non-zero.
                ret += this.Buf[i] != 0 ? this.Buf[i].ToString("X2") + sep : sep;
            }
            ret += SeiryokuAndGundanchouName + sep;
            ret += Heisuu + sep;
            ret += this.Ptr2_HouiButaiList + sep;
            ret += this.Ptr2_HouiButaiCount == 0 ? sep : this.Ptr2_HouiButaiCount + sep;
            for (var i = 36; i < 44; i++)
            {
                ret += this.Buf[i] != 0 ? this.Buf[i].ToString("X2") + sep : sep;
            }
            ret += this.Int002C == 0 ? sep : this.Int002C + sep;
            ret += this.Ptr2_NyuujouKanouButaiList + sep;
            ret += this.Ptr2_NyuujouKanouButaiCount == 0 ? sep : this.Ptr2_NyuujouKanouButaiCount + sep;
            for (var i = 56; i < 60; i++)
            {
                ret += this.Buf[i] != 0 ? this.Buf[i].ToString("X2") + sep : sep;
            }
            ret += this.Magic2 + sep;
            // Ptr0040 is shown as an eight-digit hex address, or as an empty cell when it is 0.
            ret += this.Ptr0040 == 0 ? sep : this.Ptr0040.ToString("X8") + sep;
            ret += this.Ptr2_0044List + sep;
            ret += this.Ptr2_0044Count == 0 ? sep : this.Ptr2_0044Count + sep;
            for (var i = 76; i < 80; i++)
            {
                ret += this.Buf[i] != 0 ? this.Buf[i].ToString("X2") + sep : sep;
            }
            ret += this.Ptr2_SyutsujinButaiList + sep;
            ret += this.Ptr2_SyutsujinButaiCount == 0 ? sep : this.Ptr2_SyutsujinButaiCount + sep;
            for (var i = 88; i < 92; i++)
            {
                ret += this.Buf[i] != 0 ? this.Buf[i].ToString("X2") + sep : sep;
            }
            ret += this.Ptr2_NinmuList + sep;
            ret += this.Ptr2_NinmuCount == 0 ? sep : this.Ptr2_NinmuCount + sep;
            for (var i = 100; i < 104; i++)
            {
                ret += this.Buf[i] != 0 ? this.Buf[i].ToString("X2") + sep : sep;
            }
            ret += this.Ptr2_0068List + sep;
            ret += this.Ptr2_0068Count == 0 ? sep : this.Ptr2_0068Count + sep;
            for (var i = 112; i < 116; i++)
            {
                ret += this.Buf[i] != 0 ? this.Buf[i].ToString("X2") + sep : sep;
            }
            ret += this.Ptr2_0074List + sep;
            ret += this.Ptr2_0074Count == 0 ? sep : this.Ptr2_0074Count + sep;
            for (var i = 124; i < 128; i++)
            {
                ret += this.Buf[i] != 0 ? this.Buf[i].ToString("X2") + sep : sep;
            }
            ret += this.Ptr2_KoudouKanouBusyouList + sep;
            ret += this.Ptr2_KoudouKanouBusyouCount == 0 ? sep : this.Ptr2_KoudouKanouBusyouCount + sep;
            for (var i = 136; i < 140; i++)
            {
                ret += this.Buf[i] != 0 ? this.Buf[i].ToString("X2") + sep : sep;
            }
            ret += this.Ptr2_008CList + sep;
            ret += this.Ptr2_008CCount == 0 ? sep : this.Ptr2_008CCount + sep;
            for (var i = 148; i < 152; i++)
            {
                ret += this.Buf[i] != 0 ? this.Buf[i].ToString("X2") + sep : sep;
            }
            ret += this.Ptr2_RouninList + sep;
            ret += this.Ptr2_RouninCount == 0 ? sep : this.Ptr2_RouninCount + sep;
            for (var i = 160; i < 164; i++)
            {
                ret += this.Buf[i] != 0 ? this.Buf[i].ToString("X2") + sep : sep;
            }
            ret += this.Ptr2_00A4List + sep;
            ret += this.Ptr2_00A4Count == 0 ? sep : this.Ptr2_00A4Count + sep;
            for (var i = 172; i < 176; i++)
            {
                ret += this.Buf[i] != 0 ? this.Buf[i].ToString("X2") + sep : sep;
            }
            ret += this.Ptr2_00B0_ButaiList + sep;
            ret += this.Ptr2_00B0_ButaiCount == 0 ? sep : this.Ptr2_00B0_ButaiCount + sep;
            for (var i = 184; i < 188; i++)
            {
                ret += this.Buf[i] != 0 ? this.Buf[i].ToString("X2") + sep : sep;
            }
            ret += this.Ptr2_TatemonoList + sep;
            ret += this.Ptr2_TatemonoCount == 0 ? sep : this.Ptr2_TatemonoCount + sep;
            for (var i = 196; i < 200; i++)
            {
                ret += this.Buf[i] != 0 ? this.Buf[i].ToString("X2") + sep : sep;
            }
            ret += Name + sep;
            ret += JousyuName + sep;
            ret += TaikyuuNow + sep;
            ret += Nen + sep + Tsuki + sep + Nichi + sep + Ji + sep;
            ret += BugyouName + sep;
            ret += Jinkou.ToString() + sep;
            ret += SyougyouNow.ToString() + sep;
            ret += KokudakaNow.ToString() + sep;
            ret += HeisyaNow.ToString() + sep;
            ret += SyougyouMax.ToString() + sep;
            ret += KokudakaMax.ToString() + sep;
            ret += HeisyaMax.ToString() + sep;
            ret += TaikyuuMax.ToString() + sep;
            ret += Shiki.ToString() + sep;
            ret += Short00FC.ToString() + sep;
            ret += Tamichuu.ToString() + sep;
            for (var i = 256; i < 280; i++)
            {
                ret += this.Buf[i] != 0 ? this.Buf[i].ToString("X2") + sep : sep;
            }
            for (var j = 0; j < 10; j++)
            {
                ret += BitConverter.ToString(this.Buf, 8472, 4) + sep;
                ret += BitConverter.ToInt32(this.Buf, 8476 + j * 320) != 0 ? BitConverter.ToInt32(this.Buf, 8476 + j * 320).ToString("X8") + sep : sep;
                ret += BitConverter.ToString(this.Buf, 8480, 4) + sep;
                ret += BitConverter.ToInt32(this.Buf, 8484 + j * 320) != 0 ? BitConverter.ToInt32(this.Buf, 8484 + j * 320).ToString("X8") + sep : sep;
                for (var i = 0; i < 304; i++)
                {
                    ret += this.Buf[8488 + j * 320 + i] != 0 ? this.Buf[8488 + j * 320 + i].ToString("X2") + sep : sep;
                }
                // After each block the trailing tab is dropped and a line break starts a new row.
                // The 150 tabs skip the 150 columns that come before the blocks in GetTitle (107
                // up to byte 199, 19 named fields and 24 raw bytes), so the next block lines up
                // under the block columns.
                ret = ret.Remove(ret.Length - 1);
                ret += Environment.NewLine;
                for (var i = 0; i < 150; i++)
                {
                    ret += sep;
                }
            }
            ret = ret.Remove(ret.Length - 101);
            ret += sep;
            for (var i = 11672; i < 11708; i++)
            {
                ret += this.Buf[i] != 0 ? this.Buf[i].ToString("X2") + sep : sep;
            }
            // Removes the last separator so the row ends on its final byte cell.
            ret = ret.Remove(ret.Length - 1);
            return ret;
        }

        // type 0(表示), 1(HEX表示)
        public string BufToString(int type)
        {
            // Dumps the whole buffer one byte per column after ID, address and name. Type 1 gives
            // two hex digits and any other value gives the decimal byte; for example, 255 becomes
            // "FF" or "255".
            string ret = string.Empty;
            string sep = "\t";
            ret += this.ID + sep;
            ret += string.Format("{0:X8}", Address) + sep;
            // The pointer at offset 200 is the same as KyotenNameAddress, but here the table
            // entry's Name is used without the "*" or space prefix.
            ret += BitConverter.ToInt32(this.Buf, 200) != 0 ? Reference.KyotenNameTbl[BitConverter.ToInt32(this.Buf, 200)].Name + sep : sep;
            foreach (byte b in this.Buf)
            {
                ret += type == 1 ? string.Format("{0:X2}", b) + sep : b.ToString() + sep;
            }
            ret = ret.Remove(ret.Length - 1);
            return ret;
        }
    }
}
