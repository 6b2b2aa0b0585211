/*
 * Wraps one unit record read from the game process. Buf holds its raw bytes, and each property
 * either decodes one fixed offset, turns an address into a name through the Reference tables, or
 * writes an edit back. The constructor sets ID and Address, then SetData fills Buf and builds the
 * index pointers, so every getter depends on that read having happened first. Setters change Buf,
 * push the record to the game through WriteData and raise PropertyChanged for bound views.
 * GetTitle and ToString build a tab-separated header and row whose columns must stay in the same
 * order.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.ComponentModel;
using Tool;
using static N14.N14Tool;

namespace N14
{
    /// <summary>部隊データ1体分</summary>
    public class Butai : INotifyPropertyChanged
    {
        //-----アドレスデータ(baseAddress+****)-----
        //0x000~0x017
        public int Address { get; private set; }
        /// <summary>
        /// Shows the first four bytes of the record as hyphen-separated hex pairs in the form
        /// BitConverter.ToString produces, such as 0A-0B-0C-0D. It is read-only and never written
        /// back.
        /// </summary>
        public string Magic { get { return BitConverter.ToString(Buf, 0, 4); } }
        /// <summary>
        /// Each 32-bit field is decoded with BitConverter.ToInt32 in the machine's byte order, so
        /// offset 4 here covers Buf[4] through Buf[7]. The address and table-number pairs at 4/8
        /// and 12/16 are only combined by MokuhyouName1 and MokuhyouName2.
        /// </summary>
        public int MokuhyouAddress1 { get { return BitConverter.ToInt32(Buf, 4); } }//目標拠点
        public int MokuhyouTypeID1 { get { return BitConverter.ToInt32(Buf, 8); } }//目標拠点のテーブル番号
        public int MokuhyouAddress2 { get { return BitConverter.ToInt32(Buf, 12); } }//目標部隊
        public int MokuhyouTypeID2 { get { return BitConverter.ToInt32(Buf, 16); } }//目標部隊のテーブル番号
        /// <summary>
        /// Unlike the other setters, this one writes these four bytes at Address + 20 itself rather
        /// than through WriteData. Buf is updated even when the process cannot be
        /// opened, but both notifications are raised only after a successful open.
        /// </summary>
        public int GundanAddress//所属軍団
        {
            get { return BitConverter.ToInt32(Buf, 20); }
            set//軍団名まで変更
            {
                if (value != GundanAddress)
                {
                    BitConverter.GetBytes(value).CopyTo(Buf, 20);
                    if (Process.Open() != IntPtr.Zero)
                    {
                        Debug.WriteProcessMemory(Process.Handle, Address + 20, BitConverter.GetBytes(value));
                        BitConverter.GetBytes(value).CopyTo(WrittenBuf, 20);
                        OnPropertyChanged("GundanAddress");
                        // GundanName is computed from GundanAddress and has no setter of its own.
                        // Without this second notification, a bound view would keep showing the
                        // old corps name.
                        OnPropertyChanged("GundanName");//軍団名更新
                    }
                }
            }
        }
        /// <summary>
        /// Heisuu sits at offset 24 (0x18), and its setter caps the new value at HeisuuMax, which
        /// is read from offset 280 of the same buffer.
        /// </summary>
        public int Heisuu
        {
            get { return BitConverter.ToInt32(Buf, 24); }
            set
            {
                if (value != Heisuu)
                {
                    // The cap is applied after the equality check. So if HeisuuMax is 3000 and the
                    // current value is 3000, setting 5000 passes the check, is cut back to 3000,
                    // and still rewrites the record and raises Heisuu. There is no lower bound, so
                    // negative values are stored as given.
                    if (HeisuuMax < value) value = HeisuuMax;
                    BitConverter.GetBytes(value).CopyTo(Buf, 24);
                    // WriteData sends only the bytes of Buf that differ from what was last read
                    // or written, so other fields at Address keep their live values.
                    WriteData();
                    OnPropertyChanged("Heisuu");
                }
            }
        }
        /// <summary>
        /// Offsets 28 (0x1C) and 32 (0x20) form a pointer and an entry count. The count decides
        /// whether IndexType2_01C_Butai builds a list at all. Only the count is editable here; the
        /// pointer stays as it was read.
        /// </summary>
        public int Ptr2_01C_Butai { get { return BitConverter.ToInt32(Buf, 28); } }//部隊ポインター
        public int Ptr2_01C_ButaiCount
        {
            get { return BitConverter.ToInt32(Buf, 32); }
            set
            {
                if (value != Ptr2_01C_ButaiCount)
                {
                    // Only the number at offset 32 changes in this record; nothing the pointer at
                    // 0x1C refers to is touched by this code. A zero count makes
                    // IndexType2_01C_Butai and Ptr01C_ButaiList come back empty.
                    BitConverter.GetBytes(value).CopyTo(Buf, 32);
                    WriteData();
                    OnPropertyChanged("Ptr2_01C_ButaiCount");
                }
            }
        }
        /// <summary>
        /// Name suffixes give the hex offset: Int02C reads Buf at 44, which is 0x2C. Bytes 0x24 to
        /// 0x2B just before it have no property and appear only as raw byte columns in ToString.
        /// </summary>
        public int Int02C
        {
            get { return BitConverter.ToInt32(Buf, 44); }
            set
            {
                if (value != Int02C)
                {
                    BitConverter.GetBytes(value).CopyTo(Buf, 44);
                    WriteData();
                    OnPropertyChanged("Int02C");
                }
            }
        }
        /// <summary>
        /// A second pointer/count pair sits at 48 (0x30) and 52 (0x34). Bytes 0x38 to 0x3B after
        /// it, like the gap before Int02C, are exported only as raw bytes.
        /// </summary>
        public int Ptr2_030_Butai { get { return BitConverter.ToInt32(Buf, 48); } }//部隊ポインター2
        public int Ptr2_030_ButaiCount
        {
            get { return BitConverter.ToInt32(Buf, 52); }
            set
            {
                if (value != Ptr2_030_ButaiCount)
                {
                    BitConverter.GetBytes(value).CopyTo(Buf, 52);
                    WriteData();
                    OnPropertyChanged("Ptr2_030_ButaiCount");
                }
            }
        }

        /// <summary>
        /// Reads the four bytes at 60 (0x3C) in the same hyphenated hex form as Magic.
        /// </summary>
        public string Magic03C { get { return BitConverter.ToString(Buf, 60, 4); } }
        /// <summary>
        /// SyozokuKyotenAddress and SyozokuKyotenTypeID are read together. SyozokuKyotenName picks
        /// its lookup table from the type, and GundanSeiryokuID picks its lookup path from the same
        /// type.
        /// </summary>
        public int SyozokuKyotenAddress { get { return BitConverter.ToInt32(Buf, 64); } }//所属拠点
        public int SyozokuKyotenTypeID { get { return BitConverter.ToInt32(Buf, 68); } }//所属拠点のタイプ
        /// <summary>
        /// Pointer at 72 (0x48) with its count at 76 (0x4C). Name, HenseiBusyouList and the
        /// BusyouAddressArray used by EditData are all built from this pair.
        /// </summary>
        public int Ptr2_048_HenseiBusyou { get { return BitConverter.ToInt32(Buf, 72); } }//編成武将のポインター
        public int Ptr2_048_HenseiBusyouCount
        {
            get { return BitConverter.ToInt32(Buf, 76); }
            set
            {
                if (value != Ptr2_048_HenseiBusyouCount)
                {
                    BitConverter.GetBytes(value).CopyTo(Buf, 76);
                    WriteData();
                    OnPropertyChanged("Ptr2_048_HenseiBusyouCount");
                }
            }
        }

        /// <summary>
        /// Pointer at 84 (0x54) and count at 88 (0x58). The four bytes 0x50 to 0x53 between this
        /// pair and the previous one are exported only as raw bytes.
        /// </summary>
        public int Ptr2_054_Horyo { get { return BitConverter.ToInt32(Buf, 84); } }
        public int Ptr2_054_HoryoCount
        {
            get { return BitConverter.ToInt32(Buf, 88); }
            set
            {
                if (value != Ptr2_054_HoryoCount)
                {
                    BitConverter.GetBytes(value).CopyTo(Buf, 88);
                    WriteData();
                    OnPropertyChanged("Ptr2_054_HoryoCount");
                }
            }
        }

        /// <summary>
        /// PointX at 96 (0x60) and PointY at 100 (0x64) have separate setters. Moving a unit on
        /// both axes therefore means two writes and two notifications.
        /// </summary>
        public int PointX
        {
            get { return BitConverter.ToInt32(Buf, 96); }
            set
            {
                if (value != PointX)
                {
                    BitConverter.GetBytes(value).CopyTo(Buf, 96);
                    WriteData();
                    OnPropertyChanged("PointX");
                }
            }
        }
        public int PointY
        {
            get { return BitConverter.ToInt32(Buf, 100); }
            set
            {
                if (value != PointY)
                {
                    BitConverter.GetBytes(value).CopyTo(Buf, 100);
                    WriteData();
                    OnPropertyChanged("PointY");
                }
            }
        }
        /// <summary>
        /// Direction1 reads offset 104 (0x68) and Direction2 reads offset 108 (0x6C). Both are
        /// plain integers with no range check before they are written.
        /// </summary>
        public int Direction1
        {
            get { return BitConverter.ToInt32(Buf, 104); }
            set
            {
                if (value != Direction1)
                {
                    BitConverter.GetBytes(value).CopyTo(Buf, 104);
                    WriteData();
                    OnPropertyChanged("Direction1");
                }
            }
        }
        public int Direction2
        {
            get { return BitConverter.ToInt32(Buf, 108); }
            set
            {
                if (value != Direction2)
                {
                    BitConverter.GetBytes(value).CopyTo(Buf, 108);
                    WriteData();
                    OnPropertyChanged("Direction2");
                }
            }
        }
        /// <summary>
        /// Reads the four bytes at 112 (0x70) as hyphenated hex. Int074 at 116 (0x74) follows it.
        /// </summary>
        public string Magic070 { get { return BitConverter.ToString(Buf, 112, 4); } }
        public int Int074
        {
            get { return BitConverter.ToInt32(Buf, 116); }
            set
            {
                if (value != Int074)
                {
                    BitConverter.GetBytes(value).CopyTo(Buf, 116);
                    WriteData();
                    OnPropertyChanged("Int074");
                }
            }
        }
        /// <summary>
        /// From here, eight blocks Magic4_1 to Magic4_8 repeat every 20 bytes: 0x78, 0x8C, 0xA0 and
        /// on to 0x104. Each holds four magic bytes, an Int, a Ptr or target-address slot, and two
        /// more Ints. For example, Magic4_4 at 180 (0xB4) is followed by Int0B8, Ptr0BC, Int0C0 and
        /// Int0C4.
        /// </summary>
        public string Magic4_1 { get { return BitConverter.ToString(Buf, 120, 4); } }
        public int Int07C
        {
            get { return BitConverter.ToInt32(Buf, 124); }
            set
            {
                if (value != Int07C)
                {
                    BitConverter.GetBytes(value).CopyTo(Buf, 124);
                    WriteData();
                    OnPropertyChanged("Int07C");
                }
            }
        }
        /// <summary>
        /// Ptr-named fields have no setter. ToString prints them as eight hex digits instead of
        /// decimal.
        /// </summary>
        public int Ptr080 { get { return BitConverter.ToInt32(Buf, 128); } }
        public int Int084
        {
            get { return BitConverter.ToInt32(Buf, 132); }
            set
            {
                if (value != Int084)
                {
                    BitConverter.GetBytes(value).CopyTo(Buf, 132);
                    WriteData();
                    OnPropertyChanged("Int084");
                }
            }
        }
        public int Int088
        {
            get { return BitConverter.ToInt32(Buf, 136); }
            set
            {
                if (value != Int088)
                {
                    BitConverter.GetBytes(value).CopyTo(Buf, 136);
                    WriteData();
                    OnPropertyChanged("Int088");
                }
            }
        }
        /// <summary>
        /// Resolves the first target pair by its table number. Type 3 is looked up in KyotenTbl and
        /// type 4 in ButaiTbl, both by address. Type 17 gives a fixed prefix plus the address in
        /// hex, and type 0 gives an empty string. Anything else, 1 and 2 included, becomes number,
        /// colon and hex address: type 5 with address 0x00ABCDEF gives "5:00ABCDEF". The same
        /// switch is copied into four more properties below, so a new case has to be added to each.
        /// </summary>
        public string MokuhyouName1//目標部隊名
        {
            get
            {
                string name = string.Empty;
                switch (MokuhyouTypeID1)
                {
                    case 3://拠点番号
                        name = Reference.KyotenTbl.GetNameByAddress(MokuhyouAddress1);
                        break;

                    case 4://部隊番号
                        name = Reference.ButaiTbl.GetNameByAddress(MokuhyouAddress1);
                        break;

                    case 17://要所
                        name = "要所:" + MokuhyouAddress1.ToString("X8");
                        break;

                    case 0://toexid内に見られたアドレス
                        break;

                    case 1://城割の可能性
                    case 2://ここどっちだ
                    default:
                        name = MokuhyouTypeID1.ToString() + ":" + MokuhyouAddress1.ToString("X8");
                        break;
                }
                return name;
            }
        }
        /// <summary>
        /// The same switch as MokuhyouName1, applied to the address at offset 12 and the table
        /// number at offset 16.
        /// </summary>
        public string MokuhyouName2//目標部隊名
        {
            get
            {
                string name = string.Empty;
                switch (MokuhyouTypeID2)
                {
                    case 3://拠点番号
                        name = Reference.KyotenTbl.GetNameByAddress(MokuhyouAddress2);
                        break;

                    case 4://部隊番号
                        name = Reference.ButaiTbl.GetNameByAddress(MokuhyouAddress2);
                        break;

                    case 17://要所
                        name = "要所:" + MokuhyouAddress2.ToString("X8");
                        break;

                    case 0://toexid内に見られたアドレス
                        break;

                    case 1://城割の可能性
                    case 2://ここどっちだ
                    default:
                        name = MokuhyouTypeID2.ToString() + ":" + MokuhyouAddress2.ToString("X8");
                        break;
                }
                return name;
            }
        }
        /// <summary>
        /// Pairs the address at 0x94 with the table number at 0x98. The number chooses the table,
        /// and the address is what gets looked up in it.
        /// </summary>
        public string MokuhyouName094//目標名
        {
            get
            {
                string name = string.Empty;
                switch (MokuhyouTypeID098)
                {
                    case 3://拠点番号
                        name = Reference.KyotenTbl.GetNameByAddress(MokuhyouAddress094);
                        break;

                    case 4://部隊番号
                        name = Reference.ButaiTbl.GetNameByAddress(MokuhyouAddress094);
                        break;

                    case 17://要所
                        name = "要所:" + MokuhyouAddress094.ToString("X8");
                        break;

                    case 0:
                        break;

                    case 1:
                    case 2:
                    default:
                        name = MokuhyouTypeID098.ToString() + ":" + MokuhyouAddress094.ToString("X8");
                        break;
                }
                return name;
            }
        }
        /// <summary>
        /// Applies the same switch to the pair at 0xA8 / 0xAC. Types 1 and 2 fall into the text
        /// form "type:address" exactly like any unknown number.
        /// </summary>
        public string MokuhyouName0A8//目標名
        {
            get
            {
                string name = string.Empty;
                switch (MokuhyouTypeID0AC)
                {
                    case 3://拠点番号
                        name = Reference.KyotenTbl.GetNameByAddress(MokuhyouAddress0A8);
                        break;

                    case 4://部隊番号
                        name = Reference.ButaiTbl.GetNameByAddress(MokuhyouAddress0A8);
                        break;

                    case 17://要所
                        name = "要所:" + MokuhyouAddress0A8.ToString("X8");
                        break;

                    case 0:
                        break;

                    case 1:
                    case 2:
                    default:
                        name = MokuhyouTypeID0AC.ToString() + ":" + MokuhyouAddress0A8.ToString("X8");
                        break;
                }
                return name;
            }
        }
        /// <summary>
        /// Applies the same switch to the pair at 0x13C / 0x140. An unknown table number is turned
        /// into text rather than looked up.
        /// </summary>
        public string MokuhyouName13C//目標名
        {
            get
            {
                string name = string.Empty;
                switch (MokuhyouTypeID140)
                {
                    case 3://拠点番号
                        name = Reference.KyotenTbl.GetNameByAddress(MokuhyouAddress13C);
                        break;

                    case 4://部隊番号
                        name = Reference.ButaiTbl.GetNameByAddress(MokuhyouAddress13C);
                        break;

                    case 17://要所
                        name = "要所:" + MokuhyouAddress13C.ToString("X8");
                        break;

                    case 0:
                        break;

                    case 1:
                    case 2:
                    default:
                        name = MokuhyouTypeID140.ToString() + ":" + MokuhyouAddress13C.ToString("X8");
                        break;
                }
                return name;
            }
        }
        /// <summary>
        /// Applies the same switch to the pair at 0x160 / 0x164. None of the five target pairs has
        /// a setter, so targets can be shown but not edited.
        /// </summary>
        public string MokuhyouName160//目標名
        {
            get
            {
                string name = string.Empty;
                switch (MokuhyouTypeID164)
                {
                    case 3://拠点番号
                        name = Reference.KyotenTbl.GetNameByAddress(MokuhyouAddress160);
                        break;

                    case 4://部隊番号
                        name = Reference.ButaiTbl.GetNameByAddress(MokuhyouAddress160);
                        break;

                    case 17://要所
                        name = "要所:" + MokuhyouAddress160.ToString("X8");
                        break;

                    case 0:
                        break;

                    case 1:
                    case 2:
                    default:
                        name = MokuhyouTypeID164.ToString() + ":" + MokuhyouAddress160.ToString("X8");
                        break;
                }
                return name;
            }
        }
        public string Magic4_2 { get { return BitConverter.ToString(Buf, 140, 4); } }
        /// <summary>
        /// Int090 at 144 (0x90) is the Int slot that opens the Magic4_2 block at 0x8C.
        /// </summary>
        public int Int090
        {
            get { return BitConverter.ToInt32(Buf, 144); }
            set
            {
                if (value != Int090)
                {
                    BitConverter.GetBytes(value).CopyTo(Buf, 144);
                    WriteData();
                    OnPropertyChanged("Int090");
                }
            }
        }
        /// <summary>
        /// MokuhyouAddress094 and MokuhyouTypeID098 sit inside the Magic4_2 block, in the slot
        /// where other blocks have a Ptr property. Only MokuhyouName094 combines them.
        /// </summary>
        public int MokuhyouAddress094 { get { return BitConverter.ToInt32(Buf, 148); } }//目標拠点
        public int MokuhyouTypeID098 { get { return BitConverter.ToInt32(Buf, 152); } }//目標拠点のテーブル番号
        public int Int09C
        {
            get { return BitConverter.ToInt32(Buf, 156); }
            set
            {
                if (value != Int09C)
                {
                    BitConverter.GetBytes(value).CopyTo(Buf, 156);
                    WriteData();
                    OnPropertyChanged("Int09C");
                }
            }
        }
        public string Magic4_3 { get { return BitConverter.ToString(Buf, 160, 4); } }
        public int Int0A4
        {
            get { return BitConverter.ToInt32(Buf, 164); }
            set
            {
                if (value != Int0A4)
                {
                    BitConverter.GetBytes(value).CopyTo(Buf, 164);
                    WriteData();
                    OnPropertyChanged("Int0A4");
                }
            }
        }
        /// <summary>
        /// The same arrangement inside the Magic4_3 block. The address at 0xA8 and the table number
        /// at 0xAC are resolved by MokuhyouName0A8.
        /// </summary>
        public int MokuhyouAddress0A8 { get { return BitConverter.ToInt32(Buf, 168); } }//目標部隊
        public int MokuhyouTypeID0AC { get { return BitConverter.ToInt32(Buf, 172); } }//目標部隊のテーブル番号
        public int Int0B0
        {
            get { return BitConverter.ToInt32(Buf, 176); }
            set
            {
                if (value != Int0B0)
                {
                    BitConverter.GetBytes(value).CopyTo(Buf, 176);
                    WriteData();
                    OnPropertyChanged("Int0B0");
                }
            }
        }
        public string Magic4_4 { get { return BitConverter.ToString(Buf, 180, 4); } }
        public int Int0B8
        {
            get { return BitConverter.ToInt32(Buf, 184); }
            set
            {
                if (value != Int0B8)
                {
                    BitConverter.GetBytes(value).CopyTo(Buf, 184);
                    WriteData();
                    OnPropertyChanged("Int0B8");
                }
            }
        }

        /// <summary>
        /// Ptr0BC is the pointer slot of the Magic4_4 block. It is printed in hex by ToString and
        /// is never dereferenced here.
        /// </summary>
        public int Ptr0BC { get { return BitConverter.ToInt32(Buf, 188); } }//Ptrっぽい

        public int Int0C0
        {
            get { return BitConverter.ToInt32(Buf, 192); }
            set
            {
                if (value != Int0C0)
                {
                    BitConverter.GetBytes(value).CopyTo(Buf, 192);
                    WriteData();
                    OnPropertyChanged("Int0C0");
                }
            }
        }
        public int Int0C4
        {
            get { return BitConverter.ToInt32(Buf, 196); }
            set
            {
                if (value != Int0C4)
                {
                    BitConverter.GetBytes(value).CopyTo(Buf, 196);
                    WriteData();
                    OnPropertyChanged("Int0C4");
                }
            }
        }
        public string Magic4_5 { get { return BitConverter.ToString(Buf, 200, 4); } }
        public int Int0CC
        {
            get { return BitConverter.ToInt32(Buf, 204); }
            set
            {
                if (value != Int0CC)
                {
                    BitConverter.GetBytes(value).CopyTo(Buf, 204);
                    WriteData();
                    OnPropertyChanged("Int0CC");
                }
            }
        }
        public int Ptr0D0 { get { return BitConverter.ToInt32(Buf, 208); } }

        public int Int0D4
        {
            get { return BitConverter.ToInt32(Buf, 212); }
            set
            {
                if (value != Int0D4)
                {
                    BitConverter.GetBytes(value).CopyTo(Buf, 212);
                    WriteData();
                    OnPropertyChanged("Int0D4");
                }
            }
        }
        public int Int0D8
        {
            get { return BitConverter.ToInt32(Buf, 216); }
            set
            {
                if (value != Int0D8)
                {
                    BitConverter.GetBytes(value).CopyTo(Buf, 216);
                    WriteData();
                    OnPropertyChanged("Int0D8");
                }
            }
        }
        public string Magic4_6 { get { return BitConverter.ToString(Buf, 220, 4); } }
        public int Int0E0
        {
            get { return BitConverter.ToInt32(Buf, 224); }
            set
            {
                if (value != Int0E0)
                {
                    BitConverter.GetBytes(value).CopyTo(Buf, 224);
                    WriteData();
                    OnPropertyChanged("Int0E0");
                }
            }
        }
        public int Ptr0E4 { get { return BitConverter.ToInt32(Buf, 228); } }
        public int Int0E8
        {
            get { return BitConverter.ToInt32(Buf, 232); }
            set
            {
                if (value != Int0E8)
                {
                    BitConverter.GetBytes(value).CopyTo(Buf, 232);
                    WriteData();
                    OnPropertyChanged("Int0E8");
                }
            }
        }
        public int Int0EC
        {
            get { return BitConverter.ToInt32(Buf, 236); }
            set
            {
                if (value != Int0EC)
                {
                    BitConverter.GetBytes(value).CopyTo(Buf, 236);
                    WriteData();
                    OnPropertyChanged("Int0EC");
                }
            }
        }
        public string Magic4_7 { get { return BitConverter.ToString(Buf, 240, 4); } }
        public int Int0F4
        {
            get { return BitConverter.ToInt32(Buf, 244); }
            set
            {
                if (value != Int0F4)
                {
                    BitConverter.GetBytes(value).CopyTo(Buf, 244);
                    WriteData();
                    OnPropertyChanged("Int0F4");
                }
            }
        }
        public int Ptr0F8 { get { return BitConverter.ToInt32(Buf, 248); } }
        public int Int0FC
        {
            get { return BitConverter.ToInt32(Buf, 252); }
            set
            {
                if (value != Int0FC)
                {
                    BitConverter.GetBytes(value).CopyTo(Buf, 252);
                    WriteData();
                    OnPropertyChanged("Int0FC");
                }
            }
        }
        public int Int100
        {
            get { return BitConverter.ToInt32(Buf, 256); }
            set
            {
                if (value != Int100)
                {
                    BitConverter.GetBytes(value).CopyTo(Buf, 256);
                    WriteData();
                    OnPropertyChanged("Int100");
                }
            }
        }
        public string Magic4_8 { get { return BitConverter.ToString(Buf, 260, 4); } }
        public int Int108
        {
            get { return BitConverter.ToInt32(Buf, 264); }
            set
            {
                if (value != Int108)
                {
                    BitConverter.GetBytes(value).CopyTo(Buf, 264);
                    WriteData();
                    OnPropertyChanged("Int108");
                }
            }
        }
        public int Ptr10C { get { return BitConverter.ToInt32(Buf, 268); } }
        public int Int110
        {
            get { return BitConverter.ToInt32(Buf, 272); }
            set
            {
                if (value != Int110)
                {
                    BitConverter.GetBytes(value).CopyTo(Buf, 272);
                    WriteData();
                    OnPropertyChanged("Int110");
                }
            }
        }
        public int Int114
        {
            get { return BitConverter.ToInt32(Buf, 276); }
            set
            {
                if (value != Int114)
                {
                    BitConverter.GetBytes(value).CopyTo(Buf, 276);
                    WriteData();
                    OnPropertyChanged("Int114");
                }
            }
        }
        /// <summary>
        /// HeisuuMax at 280 (0x118) is only consulted when Heisuu is set. Lowering it here leaves a
        /// larger existing Heisuu in place until Heisuu itself is written again.
        /// </summary>
        public int HeisuuMax
        {
            get { return BitConverter.ToInt32(Buf, 280); }
            set
            {
                if (value != HeisuuMax)
                {
                    BitConverter.GetBytes(value).CopyTo(Buf, 280);
                    WriteData();
                    OnPropertyChanged("HeisuuMax");
                }
            }
        }
        /// <summary>
        /// Gunba at 284 (0x11C), Teppou at 288 (0x120) and HyourouNissuu at 292 (0x124) follow
        /// HeisuuMax directly. None has a range check.
        /// </summary>
        public int Gunba
        {
            get { return BitConverter.ToInt32(Buf, 284); }
            set
            {
                if (value != Gunba)
                {
                    BitConverter.GetBytes(value).CopyTo(Buf, 284);
                    WriteData();
                    OnPropertyChanged("Gunba");
                }
            }
        }
        public int Teppou
        {
            get { return BitConverter.ToInt32(Buf, 288); }
            set
            {
                if (value != Teppou)
                {
                    BitConverter.GetBytes(value).CopyTo(Buf, 288);
                    WriteData();
                    OnPropertyChanged("Teppou");
                }
            }
        }
        public int HyourouNissuu
        {
            get { return BitConverter.ToInt32(Buf, 292); }
            set
            {
                if (value != HyourouNissuu)
                {
                    BitConverter.GetBytes(value).CopyTo(Buf, 292);
                    WriteData();
                    OnPropertyChanged("HyourouNissuu");
                }
            }
        }
        /// <summary>
        /// Byte128 to Byte12B cover the single bytes at 296 to 299 (0x128 to 0x12B). Their values
        /// range from 0 to 255, and each setter changes one Buf entry before writing the change
        /// back.
        /// </summary>
        public byte Byte128
        {
            get { return Buf[296]; }
            set
            {
                if (value != Byte128)
                {
                    Buf[296] = value;
                    WriteData();
                    OnPropertyChanged("Byte128");
                }
            }
        }
        public byte Byte129
        {
            get { return Buf[297]; }
            set
            {
                if (value != Byte129)
                {
                    Buf[297] = value;
                    WriteData();
                    OnPropertyChanged("Byte129");
                }
            }
        }
        public byte Byte12A
        {
            get { return Buf[298]; }
            set
            {
                if (value != Byte12A)
                {
                    Buf[298] = value;
                    WriteData();
                    OnPropertyChanged("Byte12A");
                }
            }
        }
        public byte Byte12B
        {
            get { return Buf[299]; }
            set
            {
                if (value != Byte12B)
                {
                    Buf[299] = value;
                    WriteData();
                    OnPropertyChanged("Byte12B");
                }
            }
        }
        /// <summary>
        /// Reads the four bytes at 300 (0x12C). GetTitle labels this column Magic5, not Magic12C.
        /// </summary>
        public string Magic12C { get { return BitConverter.ToString(Buf, 300, 4); } }
        public int Int130
        {
            get { return BitConverter.ToInt32(Buf, 304); }
            set
            {
                if (value != Int130)
                {
                    BitConverter.GetBytes(value).CopyTo(Buf, 304);
                    WriteData();
                    OnPropertyChanged("Int130");
                }
            }
        }
        /// <summary>
        /// From here to the end, every field is read-only. The gaps between them, such as 0x14C,
        /// 0x158 and 0x168, are covered only by raw byte columns in ToString.
        /// </summary>
        public int Ptr134 { get { return BitConverter.ToInt32(Buf, 308); } }
        public int Ptr138 { get { return BitConverter.ToInt32(Buf, 312); } }
        public int MokuhyouAddress13C { get { return BitConverter.ToInt32(Buf, 316); } }//目標拠点
        public int MokuhyouTypeID140 { get { return BitConverter.ToInt32(Buf, 320); } }//目標拠点のテーブル番号
        public int Ptr_144 { get { return BitConverter.ToInt32(Buf, 324); } }
        public int Int148 { get { return BitConverter.ToInt32(Buf, 328); } }
        public int Ptr_150 { get { return BitConverter.ToInt32(Buf, 336); } }
        public int Int154 { get { return BitConverter.ToInt32(Buf, 340); } }
        /// <summary>
        /// ButaiAddress15C at 348 (0x15C) is a single unit address with no table number. ToString
        /// resolves it through ButaiTbl only when it is non-zero.
        /// </summary>
        public int ButaiAddress15C { get { return BitConverter.ToInt32(Buf, 348); } }//部隊
        public int MokuhyouAddress160 { get { return BitConverter.ToInt32(Buf, 352); } }//目標拠点
        public int MokuhyouTypeID164 { get { return BitConverter.ToInt32(Buf, 356); } }//目標拠点のテーブル番号
        public int Ptr_170 { get { return BitConverter.ToInt32(Buf, 368); } }
        public int Int174 { get { return BitConverter.ToInt32(Buf, 372); } }
        public int Ptr_17C { get { return BitConverter.ToInt32(Buf, 380); } }
        public int Int180 { get { return BitConverter.ToInt32(Buf, 384); } }
        public int Int184 { get { return BitConverter.ToInt32(Buf, 388); } }
        public int Int188 { get { return BitConverter.ToInt32(Buf, 392); } }
        public int Ptr_190 { get { return BitConverter.ToInt32(Buf, 400); } }
        public int Ptr_194 { get { return BitConverter.ToInt32(Buf, 404); } }
        public int Int198 { get { return BitConverter.ToInt32(Buf, 408); } }
        public int Ptr_1A4 { get { return BitConverter.ToInt32(Buf, 420); } }
        public int Int1A8 { get { return BitConverter.ToInt32(Buf, 424); } }
        public int Ptr_1B0 { get { return BitConverter.ToInt32(Buf, 432); } }
        public int Ptr_1BC { get { return BitConverter.ToInt32(Buf, 444); } }
        public int Int1C0 { get { return BitConverter.ToInt32(Buf, 448); } }
        public int Int1C4 { get { return BitConverter.ToInt32(Buf, 452); } }
        /// <summary>
        /// Reads the four bytes at 460 (0x1CC) as hyphenated hex.
        /// </summary>
        public string Magic6 { get { return BitConverter.ToString(Buf, 460, 4); } }
        public int Int1D0 { get { return BitConverter.ToInt32(Buf, 464); } }
        public int Ptr_1D8 { get { return BitConverter.ToInt32(Buf, 472); } }
        public int Int1DC { get { return BitConverter.ToInt32(Buf, 476); } }
        /// <summary>
        /// Ptr_1E4 at 484 is the last named field. Bytes from 0x1E8 to the end of Buf exist only as
        /// raw columns.
        /// </summary>
        public int Ptr_1E4 { get { return BitConverter.ToInt32(Buf, 484); } }

        /// <summary>
        /// Formats Address as eight uppercase hex digits, so 0x01A2B3C4 becomes "01A2B3C4".
        /// </summary>
        public string AddressHex { get { return Address.ToString("X8"); } }
        /// <summary>
        /// Builds the display name with GetNameListString(Reference.DataName.武将, 0) and appends 隊.
        /// It is empty when the count at 0x4C is zero, because IndexType2_048_HenseiBusyou then
        /// returns null. Each mention of that property creates a new index, so this getter builds
        /// it up to three times.
        /// </summary>
        public string Name
        {
            get
            {
                string ret = string.Empty;
                if (IndexType2_048_HenseiBusyou != null && IndexType2_048_HenseiBusyou.IndexDataList != null)
                {
                    ret = IndexType2_048_HenseiBusyou.GetNameListString(Reference.DataName.武将, 0) + "隊";
                }
                return ret;
            }
        }
        /// <summary>所属軍団から逆参照した大名のID</summary>
        public int GundanSeiryokuID
        {
            get
            {
                //軍団名は下のタイプ番号(SYOZOKU_KYOTEN_TYPE_ID)を使用する
                switch (SyozokuKyotenTypeID)
                {
                    // Type 15 finds the record by SyozokuKyotenName rather than by address. It
                    // returns -1 when KokujinTbl has no entry with that name.
                    case 15://国人
                    {
                        Kokujin kokujin = Reference.KokujinTbl.GetDataByName(SyozokuKyotenName);
                        return kokujin != null ? kokujin.SaikouShijiSeiryokuID : -1;
                    }
                    // Every other type, 8 and 9 included, goes through the corps. A GundanAddress
                    // of 0 skips the GundanTbl lookup and passes address 0 to
                    // SeiryokuTbl.GetIDByAddress.
                    case 8://大名
                    case 9://一族
                    default:
                    {
                        // A non-zero GundanAddress is used directly as the GundanTbl key, so this
                        // assumes the corps is present in that table.
                        int seiryokuAddress = GundanAddress == 0 ? 0 : Reference.GundanTbl[GundanAddress].SeiryokuAddress;
                        return Reference.SeiryokuTbl.GetIDByAddress(seiryokuAddress);
                    }
                }
            }
        }

        /// <summary>
        /// BusyouAddressArray is built once in SetData, without checking the count, and EditData
        /// reads it. BusyouArray stays null until EditData has run.
        /// </summary>
        public N14Tool.IndexType2Pointer BusyouAddressArray { get; private set; }//データ編集用
        public string[] BusyouArray { get; private set; }//表示用
        //=====アドレスデータここまで=====

        //-----それ以外-----
        public string GundanName//所属軍団名
        {
            // The name comes from GundanTbl by GundanAddress. Views refresh it only through the
            // extra notification raised by the GundanAddress setter.
            get { return Reference.GundanTbl.GetSeiryokuAndGundanchouName(GundanAddress); }
        }
        public string SyozokuKyotenName//所属拠点名
        {
            get
            {
                // Address 0 returns an empty name before the type is examined. The type number is
                // cast straight to Reference.SyozaiName, so a value with no matching case falls
                // into the "type:address" text form.
                if (SyozokuKyotenAddress == 0) return string.Empty;
                string name = string.Empty;
                switch ((Reference.SyozaiName)SyozokuKyotenTypeID)
                {
                    case Reference.SyozaiName.城:
                        name = Reference.KyotenTbl.GetNameByAddress(SyozokuKyotenAddress);
                        break;

                    case Reference.SyozaiName.国人衆:
                        name = Reference.KokujinTbl.GetNameByAddress(SyozokuKyotenAddress);
                        break;

                    case Reference.SyozaiName.無し:
                        break;

                    default:
                        name = SyozokuKyotenTypeID + ":" + SyozokuKyotenAddress.ToString("X8");
                        break;
                }
                return name;
            }
        }
        /// <summary>
        /// Returns null when the count at 0x20 is zero. Otherwise it creates a new
        /// IndexType2Pointer from the pointer at 0x1C on every read; nothing is cached here, unlike
        /// Ptr_01CArray.
        /// </summary>
        public N14Tool.IndexType2Pointer IndexType2_01C_Butai
        {
            get
            {
                if (Ptr2_01C_ButaiCount == 0) return null;
                return N14Tool.IndexType2Pointer.Create(Ptr2_01C_Butai);
            }
        }
        /// <summary>
        /// Reads IndexType2_01C_Butai twice, which creates the index twice per call. An empty
        /// string stands for a zero count.
        /// </summary>
        public string Ptr01C_ButaiList
        {
            get
            {
                if (IndexType2_01C_Butai == null) return string.Empty;
                return IndexType2_01C_Butai.GetNameListString(Reference.DataName.部隊);
            }
        }
        /// <summary>
        /// Follows the same rule as IndexType2_01C_Butai: null for a zero count at 0x34, otherwise
        /// a fresh index from the pointer at 0x30.
        /// </summary>
        public N14Tool.IndexType2Pointer IndexType2_030_Butai
        {
            get
            {
                if (Ptr2_030_ButaiCount == 0) return null;
                return N14Tool.IndexType2Pointer.Create(Ptr2_030_Butai);
            }
        }
        public string Ptr030_ButaiList
        {
            get
            {
                if (IndexType2_030_Butai == null) return string.Empty;
                return IndexType2_030_Butai.GetNameListString(Reference.DataName.部隊);
            }
        }
        /// <summary>
        /// Returns null when the count at 0x4C is zero. Name and HenseiBusyouList both test for
        /// that null before use.
        /// </summary>
        public N14Tool.IndexType2Pointer IndexType2_048_HenseiBusyou
        {
            get
            {
                if (Ptr2_048_HenseiBusyouCount == 0) return null;
                return N14Tool.IndexType2Pointer.Create(Ptr2_048_HenseiBusyou);
            }
        }
        public string HenseiBusyouList
        {
            get
            {
                if (IndexType2_048_HenseiBusyou == null) return string.Empty;
                return IndexType2_048_HenseiBusyou.GetNameListString(Reference.DataName.武将);
            }
        }
        /// <summary>
        /// Returns null when the count at 0x58 is zero, otherwise a fresh index from the pointer at
        /// 0x54.
        /// </summary>
        public N14Tool.IndexType2Pointer IndexType2_054_Horyo
        {
            get
            {
                if (Ptr2_054_HoryoCount == 0) return null;
                return N14Tool.IndexType2Pointer.Create(Ptr2_054_Horyo);
            }
        }
        /// <summary>
        /// Uses the same 武将 name list as HenseiBusyouList, applied to the entries under 0x54.
        /// </summary>
        public string HoryoList
        {
            get
            {
                if (IndexType2_054_Horyo == null) return string.Empty;
                return IndexType2_054_Horyo.GetNameListString(Reference.DataName.武将);
            }
        }
        /// <summary>
        /// These three, like BusyouAddressArray, are created once in SetData from the pointers
        /// alone. They are not refreshed when a count setter changes the record later.
        /// </summary>
        public N14Tool.IndexType2Pointer Ptr_01CArray { get; private set; }//データ編集用
        public N14Tool.IndexType2Pointer Ptr_030Array { get; private set; }//データ編集用
        public N14Tool.IndexType2Pointer HoryoIndexDataArray { get; private set; }//データ編集用
        #region 表示用以外
        /// <summary>
        /// ID is given by the caller and is not read from Buf. It is the first column in ToString
        /// and BufToString.
        /// </summary>
        public int ID { get; private set; }
        /// <summary>
        /// Buf is replaced only by SetData. Every getter and setter reads or changes it in place,
        /// and its length decides how far ToString's last loop runs.
        /// </summary>
        private byte[] Buf { get; set; }
        private byte[] WrittenBuf;
        #endregion

        //コンストラクタ
        public Butai(int address, int id)
        {
            // Address must be assigned before SetData, because SetData reads the record from that
            // address.
            ID = id;
            Address = address;
            SetData();
        }

        private void SetData()
        {
            // Buf must be filled first, because the four pointer properties used next decode it.
            // Unlike the IndexType2_* getters, these Create calls run whatever the counts are.
            Buf = Debug.ReadProcessMemory(Process.Handle, Address, ButaiTable.Size);
            WrittenBuf = (byte[])Buf.Clone();
            BusyouAddressArray = N14Tool.IndexType2Pointer.Create(Ptr2_048_HenseiBusyou);
            Ptr_01CArray = N14Tool.IndexType2Pointer.Create(Ptr2_01C_Butai);
            Ptr_030Array = N14Tool.IndexType2Pointer.Create(Ptr2_030_Butai);
            HoryoIndexDataArray = N14Tool.IndexType2Pointer.Create(Ptr2_054_Horyo);
        }

        /// <summary>
        /// 内部呼び出し
        /// </summary>
        public void EditData()
        {
            // A new three-slot array is made on every call. Slots past BusyouAddressArray.Count
            // stay null, and the loop assumes Count is at most three.
            BusyouArray = new string[3];
            if (BusyouAddressArray != null)
            {
                for (int i = 0; i < BusyouAddressArray.Count; i++)
                {
                    // Each slot holds the name that BusyouNameTbl.GetSeiAndHonmyou returns for
                    // that entry's DataAddress, in the order the entries appear.
                    BusyouArray[i] = Reference.BusyouNameTbl.GetSeiAndHonmyou(BusyouAddressArray[i].DataAddress);
                }
            }
        }

        /// <summary>
        /// プロパティのsetから呼び出し(プロセス)
        /// </summary>
        private void WriteData()
        {
            // Nothing is written when Process.Open returns IntPtr.Zero. The calling setter has
            // already changed Buf and still raises its notification, so the edited value then
            // exists only in Buf.
            if (Process.Open() != IntPtr.Zero)
            {
                for (int i = 0; i < Buf.Length; i++)
                {
                    if (Buf[i] == WrittenBuf[i]) continue;
                    int start = i;
                    while (i < Buf.Length && Buf[i] != WrittenBuf[i]) i++;
                    byte[] part = new byte[i - start];
                    Array.Copy(Buf, start, part, 0, part.Length);
                    Debug.WriteProcessMemory(Process.Handle, Address + start, part);
                    Array.Copy(part, 0, WrittenBuf, start, part.Length);
                }
            }
        }


        //プロパティ変更通知
        public event PropertyChangedEventHandler PropertyChanged;

        public static void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            string propertyName = e.PropertyName;
        }

        protected virtual void OnPropertyChanged(string propertyName)
        {
            // Uses this instance as the sender and raises the event only when a handler is
            // attached.
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// toString　内部参照用
        /// </summary>
        public static string GetTitle()
        {
            // The column order here must match ToString field for field, because one is the header
            // and the other its rows. Adding a field to one means adding it at the same place in
            // the other.
            string tmp = string.Empty;
            char s = '\t';
            tmp += "ID" + s;
            tmp += "アドレス" + s;
            tmp += "MAGIC" + s;
            tmp += "目標拠点" + s;
            tmp += "目標部隊" + s;
            tmp += "軍団" + s;
            tmp += "兵数" + s;
            tmp += "部隊ptr01C" + s;

            tmp += "cnt020" + s;
            // Unnamed bytes get one column each, labelled with their offset in at least two hex
            // digits. The range 0x24 to 0x2B gives the eight columns 24 through 2B.
            for (int i = 0x24; i < 0x2C; i++)
            {
                tmp += i.ToString("X2") + s;
            }
            tmp += "Int02C" + s;
            tmp += "部隊Ptr030" + s;

            tmp += "cnt034" + s;
            for (int i = 0x38; i < 0x3C; i++)
            {
                tmp += i.ToString("X2") + s;
            }
            tmp += "Magic03C" + s;
            tmp += "所属拠点" + s;
            tmp += "拠点タイプ" + s;
            tmp += "編成" + s;
            tmp += "cnt04C" + s;
            for (int i = 0x50; i < 0x54; i++)
            {
                tmp += i.ToString("X2") + s;
            }


            tmp += "捕虜" + s;
            tmp += "cnt058" + s;
            for (int i = 0x5C; i < 0x60; i++)
            {
                tmp += i.ToString("X2") + s;
            }
            tmp += "X座標" + s;
            tmp += "Y座標" + s;
            tmp += "方向関連1" + s;
            tmp += "方向関連2" + s;
            tmp += "Magic070" + s;
            tmp += "Int074" + s;
            tmp += "Magic4_1" + s;
            tmp += "Int07C" + s;
            tmp += "Ptr_080" + s;
            tmp += "Int084" + s;
            tmp += "Int088" + s;
            tmp += "Magic4_2" + s;
            tmp += "Int090" + s;
            tmp += "目標094" + s;
            tmp += "Int098" + s;
            tmp += "Int09C" + s;
            tmp += "Magic4_3" + s;
            tmp += "Int0A4" + s;
            tmp += "目標0A8" + s;
            tmp += "Int0AC" + s;
            tmp += "Int0B0" + s;
            tmp += "Magic4_4" + s;
            tmp += "Int0B8" + s;
            tmp += "Ptr_0BC" + s;
            tmp += "Int0C0" + s;
            tmp += "Int0C4" + s;
            tmp += "Magic4_5" + s;
            tmp += "Int0CC" + s;
            tmp += "Ptr_0D0" + s;
            tmp += "Int0D4" + s;
            tmp += "Int0D8" + s;
            tmp += "Magic4_6" + s;
            tmp += "Int0E0" + s;
            tmp += "Ptr_0E4" + s;
            tmp += "Int0E8" + s;
            tmp += "Int0EC" + s;
            tmp += "Magic4_7" + s;
            tmp += "Int0F4" + s;
            tmp += "Ptr_0F8" + s;
            tmp += "Int0FC" + s;
            tmp += "Int100" + s;
            tmp += "Magic4_8" + s;
            tmp += "Int108" + s;
            tmp += "Ptr_10C" + s;
            tmp += "Int110" + s;
            tmp += "Int114" + s;
            tmp += "最大兵数" + s;
            tmp += "軍馬" + s;
            tmp += "鉄砲" + s;
            tmp += "兵糧日数" + s;
            // The four columns 128 to 12B hold the bytes behind Byte128 to Byte12B, labelled by
            // offset instead of by property name.
            for (int i = 0x128; i < 0x128 + 4; i++)
            {
                tmp += i.ToString("X2") + s;
            }
            tmp += "Magic5" + s;
            tmp += "Int130" + s;
            tmp += "Ptr_134" + s;
            tmp += "Ptr_138" + s;
            tmp += "目標13C" + s;
            tmp += "Int140" + s;
            tmp += "Ptr_144" + s;
            tmp += "Int148" + s;
            // The 0x14C to 0x14F gap between Int148 and Ptr_150 gets four raw columns, matching
            // the loop at the same place in ToString.
            for (int i = 0x14C; i < 0x150; i++)
            {
                tmp += i.ToString("X2") + s;
            }
            tmp += "Ptr_150" + s;
            tmp += "Int154" + s;
            for (int i = 0x158; i < 0x15C; i++)
            {
                tmp += i.ToString("X2") + s;
            }
            tmp += "部隊15C" + s;
            tmp += "目標160" + s;
            tmp += "Int164" + s;
            for (int i = 0x168; i < 0x16C; i++)
            {
                tmp += i.ToString("X2") + s;
            }
            tmp += "Ptr_170" + s;
            tmp += "Int174" + s;
            for (int i = 0x178; i < 0x17C; i++)
            {
                tmp += i.ToString("X2") + s;
            }
            tmp += "Ptr_17C" + s;
            tmp += "Int180" + s;
            tmp += "Int184" + s;
            tmp += "Int188" + s;
            for (int i = 0x18C; i < 0x190; i++)
            {
                tmp += i.ToString("X2") + s;
            }
            tmp += "Ptr_190" + s;
            tmp += "Ptr_194" + s;
            tmp += "Int198" + s;
            for (int i = 0x19C; i < 0x1A4; i++)
            {
                tmp += i.ToString("X2") + s;
            }
            tmp += "Ptr_1A4" + s;
            tmp += "Int1A8" + s;
            for (int i = 0x1AC; i < 0x1B0; i++)
            {
                tmp += i.ToString("X2") + s;
            }
            tmp += "Ptr_1B0" + s;
            for (int i = 0x1B4; i < 0x1BC; i++)
            {
                tmp += i.ToString("X2") + s;
            }
            tmp += "Ptr_1BC" + s;
            tmp += "Int1C0" + s;
            tmp += "Int1C4" + s;
            for (int i = 0x1C8; i < 0x1CC; i++)
            {
                tmp += i.ToString("X2") + s;
            }
            tmp += "Magic6" + s;
            tmp += "Int1D0" + s;
            for (int i = 0x1D4; i < 0x1D8; i++)
            {
                tmp += i.ToString("X2") + s;
            }
            tmp += "Ptr_1D8" + s;
            tmp += "Int1DC" + s;
            for (int i = 0x1E0; i < 0x1E4; i++)
            {
                tmp += i.ToString("X2") + s;
            }
            tmp += "Ptr_1E4" + s;


            // Offsets 0x1E8 to 0x1F8 give 17 columns, 1F9 gets a label of its own, and one column
            // per byte follows up to ButaiTable.Size.
            for (int i = 0x1E8; i < 0x1F9; i++)
            {
                tmp += i.ToString("X2") + s;
            }
            tmp += "1F9" + s;
            // This loop stops at ButaiTable.Size while ToString stops at Buf.Length. Header and
            // row have the same column count only when the two are equal.
            for (int i = 0x1FA; i < ButaiTable.Size; i++)
            {
                tmp += i.ToString("X2") + s;
            }
            // Drops the tab left after the last column.
            tmp = tmp.Remove(tmp.Length - 1);

            return tmp;
        }
        /// <summary>
        /// Each value becomes one tab-terminated cell. Zero integers, pointers and bytes print as
        /// empty cells rather than being skipped, so every row keeps GetTitle's column count.
        /// Integers are written in decimal; Ptr fields and raw bytes in hex.
        /// </summary>
        public override string ToString()
        {
            string tmp = string.Empty;
            string s = "\t";
            tmp += ID.ToString() + s;
            tmp += string.Format("{0:X8}", Address) + s;
            tmp += Magic + s;
            tmp += MokuhyouName1 + s;
            tmp += MokuhyouName2 + s;
            tmp += GundanName + s;
            tmp += Heisuu.ToString() + s;
            // The 0x1C list uses GetNameListString, whereas the 0x30, 0x48 and 0x54 lists below
            // are joined by hand with commas.
            tmp += IndexType2_01C_Butai != null ? IndexType2_01C_Butai.GetNameListString(Reference.DataName.部隊) + s : s;
            tmp += Ptr2_01C_ButaiCount != 0 ? Ptr2_01C_ButaiCount.ToString() + s : s;



            for (int i = 0x24; i < 0x2C; i++)
            {
                // Buf[i] is one byte at offset i, so a value of 0x0F prints as 0F and a zero byte
                // as an empty cell.
                tmp += Buf[i] != 0 ? Buf[i].ToString("X2") + s : s;
            }
            tmp += Int02C != 0 ? Int02C.ToString() + s : s;

            // Names come from ButaiTbl by each entry's DataAddress, with a comma after each name.
            if (IndexType2_030_Butai != null && IndexType2_030_Butai.IndexDataList != null)
            {
                foreach (IndexDataType2Pointer data in IndexType2_030_Butai.IndexDataList)
                {
                    tmp += Reference.ButaiTbl.GetNameByAddress(data.DataAddress) + ",";
                }
                // Removes the comma after the last name. This relies on IndexDataList holding at
                // least one entry.
                tmp = tmp.Remove(tmp.Length - 1);
                tmp += s;
            }
            else
            {
                tmp += s;
            }
            tmp += Ptr2_030_ButaiCount != 0 ? Ptr2_030_ButaiCount.ToString() + s : s;

            for (int i = 0x38; i < 0x3C; i++)
            {
                tmp += Buf[i] != 0 ? Buf[i].ToString("X2") + s : s;
            }
            tmp += Magic03C + s;
            tmp += SyozokuKyotenName + s;
            tmp += SyozokuKyotenTypeID != 0 ? SyozokuKyotenTypeID.ToString() + s : s;

            // Names here come from BusyouNameTbl.GetNameByAddress per entry, not from
            // GetNameListString as in Name and HenseiBusyouList.
            if (IndexType2_048_HenseiBusyou != null && IndexType2_048_HenseiBusyou.IndexDataList != null)
            {
                foreach (IndexDataType2Pointer data in IndexType2_048_HenseiBusyou.IndexDataList)
                {
                    tmp += Reference.BusyouNameTbl.GetNameByAddress(data.DataAddress) + ",";
                }
                tmp = tmp.Remove(tmp.Length - 1);
                tmp += s;
            }
            else
            {
                tmp += s;
            }
            tmp += Ptr2_048_HenseiBusyouCount != 0 ? Ptr2_048_HenseiBusyouCount.ToString() + s : s;

            for (int i = 0x50; i < 0x54; i++)
            {
                tmp += Buf[i] != 0 ? Buf[i].ToString("X2") + s : s;
            }

            // The 0x54 list is joined the same way, by BusyouNameTbl and commas.
            if (IndexType2_054_Horyo != null && IndexType2_054_Horyo.IndexDataList != null)
            {
                foreach (IndexDataType2Pointer data in IndexType2_054_Horyo.IndexDataList)
                {
                    tmp += Reference.BusyouNameTbl.GetNameByAddress(data.DataAddress) + ",";
                }
                tmp = tmp.Remove(tmp.Length - 1);
                tmp += s;
            }
            else
            {
                tmp += s;
            }
            tmp += Ptr2_054_HoryoCount != 0 ? Ptr2_054_HoryoCount.ToString() + s : s;

            for (int i = 0x5C; i < 0x60; i++)
            {
                tmp += Buf[i] != 0 ? Buf[i].ToString("X2") + s : s;
            }

            // Coordinates and directions use the blank-on-zero rule too, so a unit at X 0 shows an
            // empty cell rather than 0.
            tmp += PointX != 0 ? PointX.ToString() + s : s;
            tmp += PointY != 0 ? PointY.ToString() + s : s;
            tmp += Direction1 != 0 ? Direction1.ToString() + s : s;
            tmp += Direction2 != 0 ? Direction2.ToString() + s : s;

            tmp += Magic070 + s;
            tmp += Int074 != 0 ? Int074.ToString() + s : s;
            tmp += Magic4_1 + s;
            tmp += Int07C != 0 ? Int07C.ToString() + s : s;
            // Ptr080 is printed as eight hex digits, so 0x0012F4A0 becomes 0012F4A0.
            tmp += Ptr080 != 0 ? Ptr080.ToString("X8") + s : s;
            tmp += Int084 != 0 ? Int084.ToString() + s : s;
            tmp += Int088 != 0 ? Int088.ToString() + s : s;
            tmp += Magic4_2 + s;
            tmp += Int090 != 0 ? Int090.ToString() + s : s;
            // Target names are always appended as they are; type 0 yields an empty cell through
            // the switch rather than through a zero check.
            tmp += MokuhyouName094 + s;
            tmp += MokuhyouTypeID098 != 0 ? MokuhyouTypeID098.ToString() + s : s;
            tmp += Int09C != 0 ? Int09C.ToString() + s : s;
            tmp += Magic4_3 + s;
            tmp += Int0A4 != 0 ? Int0A4.ToString() + s : s;
            tmp += MokuhyouName0A8 + s;
            tmp += MokuhyouTypeID0AC != 0 ? MokuhyouTypeID0AC.ToString() + s : s;
            tmp += Int0B0 != 0 ? Int0B0.ToString() + s : s;
            tmp += Magic4_4 + s;
            tmp += Int0B8 != 0 ? Int0B8.ToString() + s : s;
            tmp += Ptr0BC != 0 ? Ptr0BC.ToString("X8") + s : s;
            tmp += Int0C0 != 0 ? Int0C0.ToString() + s : s;
            tmp += Int0C4 != 0 ? Int0C4.ToString() + s : s;
            tmp += Magic4_5 + s;
            tmp += Int0CC != 0 ? Int0CC.ToString() + s : s;
            tmp += Ptr0D0 != 0 ? Ptr0D0.ToString("X8") + s : s;
            tmp += Int0D4 != 0 ? Int0D4.ToString() + s : s;
            tmp += Int0D8 != 0 ? Int0D8.ToString() + s : s;
            tmp += Magic4_6 + s;
            tmp += Int0E0 != 0 ? Int0E0.ToString() + s : s;
            tmp += Ptr0E4 != 0 ? Ptr0E4.ToString("X8") + s : s;
            tmp += Int0E8 != 0 ? Int0E8.ToString() + s : s;
            tmp += Int0EC != 0 ? Int0EC.ToString() + s : s;
            tmp += Magic4_7 + s;
            tmp += Int0F4 != 0 ? Int0F4.ToString() + s : s;
            tmp += Ptr0F8 != 0 ? Ptr0F8.ToString("X8") + s : s;
            tmp += Int0FC != 0 ? Int0FC.ToString() + s : s;
            tmp += Int100 != 0 ? Int100.ToString() + s : s;
            tmp += Magic4_8 + s;
            tmp += Int108 != 0 ? Int108.ToString() + s : s;
            tmp += Ptr10C != 0 ? Ptr10C.ToString("X8") + s : s;
            tmp += Int110 != 0 ? Int110.ToString() + s : s;
            tmp += Int114 != 0 ? Int114.ToString() + s : s;
            // HeisuuMax and the three fields after it are written in decimal, with a blank cell
            // for zero.
            tmp += HeisuuMax != 0 ? HeisuuMax.ToString() + s : s;
            tmp += Gunba != 0 ? Gunba.ToString() + s : s;
            tmp += Teppou != 0 ? Teppou.ToString() + s : s;
            tmp += HyourouNissuu != 0 ? HyourouNissuu.ToString() + s : s;

            for (int i = 0x128; i < 0x128 + 4; i++)
            {
                tmp += Buf[i] != 0 ? Buf[i].ToString("X2") + s : s;
            }
            tmp += Magic12C + s;
            tmp += Int130 != 0 ? Int130.ToString() + s : s;
            tmp += Ptr134 != 0 ? Ptr134.ToString("X8") + s : s;
            tmp += Ptr138 != 0 ? Ptr138.ToString("X8") + s : s;
            tmp += MokuhyouName13C + s;
            tmp += MokuhyouTypeID140 != 0 ? MokuhyouTypeID140.ToString() + s : s;
            tmp += Ptr_144 != 0 ? Ptr_144.ToString("X8") + s : s;
            tmp += Int148 != 0 ? Int148.ToString() + s : s;
            for (int i = 0x14C; i < 0x150; i++)
            {
                tmp += Buf[i] != 0 ? Buf[i].ToString("X2") + s : s;
            }
            tmp += Ptr_150 != 0 ? Ptr_150.ToString("X8") + s : s;
            tmp += Int154 != 0 ? Int154.ToString() + s : s;
            for (int i = 0x158; i < 0x15C; i++)
            {
                tmp += Buf[i] != 0 ? Buf[i].ToString("X2") + s : s;
            }
            // The unit name is looked up only for a non-zero address, so address 0 never reaches
            // ButaiTbl.
            tmp += ButaiAddress15C != 0 ? Reference.ButaiTbl.GetNameByAddress(ButaiAddress15C) + s : s;
            tmp += MokuhyouName160 + s;
            tmp += MokuhyouTypeID164 != 0 ? MokuhyouTypeID164.ToString() + s : s;
            for (int i = 0x168; i < 0x16C; i++)
            {
                tmp += Buf[i] != 0 ? Buf[i].ToString("X2") + s : s;
            }
            tmp += Ptr_170 != 0 ? Ptr_170.ToString("X8") + s : s;
            tmp += Int174 != 0 ? Int174.ToString() + s : s;
            for (int i = 0x178; i < 0x17C; i++)
            {
                tmp += Buf[i] != 0 ? Buf[i].ToString("X2") + s : s;
            }
            tmp += Ptr_17C != 0 ? Ptr_17C.ToString("X8") + s : s;
            tmp += Int180 != 0 ? Int180.ToString() + s : s;
            tmp += Int184 != 0 ? Int184.ToString() + s : s;
            tmp += Int188 != 0 ? Int188.ToString() + s : s;
            for (int i = 0x18C; i < 0x190; i++)
            {
                tmp += Buf[i] != 0 ? Buf[i].ToString("X2") + s : s;
            }
            tmp += Ptr_190 != 0 ? Ptr_190.ToString("X8") + s : s;
            tmp += Ptr_194 != 0 ? Ptr_194.ToString("X8") + s : s;
            tmp += Int198 != 0 ? Int198.ToString() + s : s;
            for (int i = 0x19C; i < 0x1A4; i++)
            {
                tmp += Buf[i] != 0 ? Buf[i].ToString("X2") + s : s;
            }
            tmp += Ptr_1A4 != 0 ? Ptr_1A4.ToString("X8") + s : s;
            tmp += Int1A8 != 0 ? Int1A8.ToString() + s : s;
            for (int i = 0x1AC; i < 0x1B0; i++)
            {
                tmp += Buf[i] != 0 ? Buf[i].ToString("X2") + s : s;
            }
            tmp += Ptr_1B0 != 0 ? Ptr_1B0.ToString("X8") + s : s;
            for (int i = 0x1B4; i < 0x1BC; i++)
            {
                tmp += Buf[i] != 0 ? Buf[i].ToString("X2") + s : s;
            }
            tmp += Ptr_1BC != 0 ? Ptr_1BC.ToString("X8") + s : s;
            tmp += Int1C0 != 0 ? Int1C0.ToString() + s : s;
            tmp += Int1C4 != 0 ? Int1C4.ToString() + s : s;
            for (int i = 0x1C8; i < 0x1CC; i++)
            {
                tmp += Buf[i] != 0 ? Buf[i].ToString("X2") + s : s;
            }
            tmp += Magic6 + s;
            tmp += Int1D0 != 0 ? Int1D0.ToString() + s : s;
            for (int i = 0x1D4; i < 0x1D8; i++)
            {
                tmp += Buf[i] != 0 ? Buf[i].ToString("X2") + s : s;
            }
            tmp += Ptr_1D8 != 0 ? Ptr_1D8.ToString("X8") + s : s;
            tmp += Int1DC != 0 ? Int1DC.ToString() + s : s;
            for (int i = 0x1E0; i < 0x1E4; i++)
            {
                tmp += Buf[i] != 0 ? Buf[i].ToString("X2") + s : s;
            }
            tmp += Ptr_1E4 != 0 ? Ptr_1E4.ToString("X8") + s : s;


            for (int i = 0x1E8; i < 0x1F9; i++)
            {
                tmp += Buf[i] != 0 ? Buf[i].ToString("X2") + s : s;
            }
            // Byte 0x1F9 is always printed, 00 included, unlike every other raw byte. This matches
            // the separate 1F9 column in GetTitle.
            tmp += Buf[0x1F9].ToString("X2") + s;
            // Runs to Buf.Length, so the row ends wherever the buffer read in SetData ends.
            for (int i = 0x1FA; i < Buf.Length; i++)
            {
                tmp += Buf[i] != 0 ? Buf[i].ToString("X2") + s : s;
            }
            // Drops the tab left after the last cell.
            tmp = tmp.Remove(tmp.Length - 1);

            return tmp;
        }

        /// <summary>
        /// Dumps the whole record after the ID and address columns. Type 1 writes each byte as two
        /// hex digits, and any other type as a decimal number, so 255 becomes FF or 255. Zero bytes
        /// are kept as 00 or 0, unlike ToString, and there is no header method for this layout.
        /// </summary>
        public string BufToString(int type)
        {
            string tmp = string.Empty;
            char s = '\t';
            tmp += ID.ToString() + s;
            tmp += string.Format("{0:X8}", Address) + s;
            foreach (byte b in Buf)
            {
                if (type == 1)
                {
                    tmp += string.Format("{0:X2}", b) + s;//Type
                }
                else
                {
                    tmp += b.ToString() + s;//Type
                }
            }
            // Drops the tab left after the last byte.
            tmp = tmp.Remove(tmp.Length - 1);

            return tmp;
        }
    }
}
