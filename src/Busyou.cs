/*
 * Wraps one officer record from the running game's memory as a bindable object. The constructor
 * copies the record into Buf, getters decode fields at fixed offsets, and each editable setter
 * patches Buf, pushes it back through WriteData and raises PropertyChanged for the field and the
 * display properties derived from it. Related records are reached through the shared tables in
 * Reference, so those tables and Process.Handle must be ready before an instance is built.
 * Affiliation edits go through the KyotenName and SeiryokuAndGundanchouName setters, which stage a
 * target and hand off to SyozokuHenkou; it moves the officer between the game's linked index lists
 * and adjusts counts, castle posts and loyalty modifiers. GetTitle, ToString and BufToString
 * produce tab-separated header and row text for dumps.
 */
namespace N14
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Windows;
    using Tool;

    /// <summary>
    /// Editable properties share one pattern: return early when the value is unchanged, patch Buf
    /// at the field's offset, flush Buf to game memory, then notify the bound view. Setters that
    /// reject input instead re-raise PropertyChanged, so a two-way binding rereads the stored value
    /// and the edit visibly snaps back.
    /// </summary>
    public class Busyou : INotifyPropertyChanged
    {
        /// <summary>
        /// Backing count for Tokuseisuu. It is set in SetData and shifted by one per slot when the
        /// MibunSyousaiID setter moves trait slots between officers.
        /// </summary>
        private int _tokuseisuu;
        /// <summary>
        /// Cached text for SenpouName. SetData fills it from the game's pointer chain, and the
        /// setter replaces it only after the memory write has been attempted with an open process.
        /// </summary>
        private string _senpouName;

        /// <summary>
        /// Local copy of the whole record, BusyouTable.Size bytes read from Address. Every offset
        /// below indexes into it, and WriteData sends the whole array back, so any edit made to Buf
        /// reaches the game with the next flush.
        /// </summary>
        public byte[] Buf { get; private set; }
        /// <summary>
        /// Extra 112 bytes read from the address in Ptr_140 when that pointer is nonzero. It stays
        /// null otherwise, and only ToString reads it.
        /// </summary>
        public byte[] Buf2 { get; private set; }
        /// <summary>
        /// Position number given by the caller at construction; it is printed as the first dump
        /// column.
        /// </summary>
        public int ID { get; private set; }
        /// <summary>
        /// Game-memory address of the record. Other records refer to this officer by this number,
        /// as in ChichiAddress, a castle's JousyuAddress or the DataAddress of an index-list entry.
        /// </summary>
        public int Address { get; private set; }
        /// <summary>
        /// Eight upper-case hex digits, zero-padded; for example, 0x1A2B3C becomes "001A2B3C".
        /// </summary>
        public string AddressHex { get { return Address.ToString("X8"); } }

        #region Magic(+0x00)

        /// <summary>
        /// BitConverter.ToString formats the first four bytes as hyphen-separated hex pairs, such
        /// as "0A-1B-2C-3D".
        /// </summary>
        public string Magic { get { return BitConverter.ToString(this.Buf, 0, 4); } }

        #endregion // Magic(+0x00)

        #region 姓(+0x04)

        /// <summary>
        /// The text fields are fixed-width and packed back to back. Sei starts at 4 with 11 bytes,
        /// so Mei starts at 15; then 15+11 = 26, 26+19 = 45, 45+19 = 64, and Retsuden's 153 bytes
        /// end at 217, where Mei2 begins.
        /// </summary>
        public string Sei { get { return Text.BytesToString(this.Buf, 4, 11); } }

        #endregion // 姓(+0x04)

        #region 名(+0x0F)

        /// <summary>
        /// Same 11-byte width as Sei; ToString joins the two without a separator.
        /// </summary>
        public string Mei { get { return Text.BytesToString(this.Buf, 15, 11); } }

        #endregion // 名(+0x0F)

        #region 姓読み(+0x1A)

        /// <summary>
        /// SeiYomi and MeiYomi are 19 bytes each; ToString joins them with one space.
        /// </summary>
        public string SeiYomi { get { return Text.BytesToString(this.Buf, 26, 19); } }

        #endregion // 姓読み(+0x1A)

        #region 名読み(+0x2D)

        public string MeiYomi { get { return Text.BytesToString(this.Buf, 45, 19); } }

        #endregion // 名読み(+0x2D)

        #region 列伝(+0x40)

        public string Retsuden
        {
            // This is the longest text field, with 153 bytes decoded from offset 64.
            get { return Text.BytesToString(this.Buf, 64, 153); }
        }

        #endregion // 列伝(+0x40)

        #region 通称(+0xD9)

        /// <summary>
        /// Mei2 uses the same 11-byte width as Sei and Mei.
        /// </summary>
        public string Mei2 { get { return Text.BytesToString(this.Buf, 217, 11); } }

        #endregion // 通称(+0xD9)

        #region 通称読み(+0xE4)

        /// <summary>
        /// MeiYomi2 ends at 228+20 = 248 = 0xF8, exactly where the pointer fields begin.
        /// </summary>
        public string MeiYomi2 { get { return Text.BytesToString(this.Buf, 228, 20); } }

        #endregion // 通称読み(+0xE4)

        #region 親愛武将(+0xF8)

        /// <summary>
        /// Game-memory address of an array of pointers. SetData reads ShinaiBusyouNinzuu entries
        /// from it to build ShinaiBusyouAddress and ShinaiBusyouName.
        /// </summary>
        public int ShinaiBusyouIdxPtr { get { return BitConverter.ToInt32(this.Buf, 0xF8); } }

        #endregion // 親愛武将(+0xF8)

        #region 親愛人数(+0xFC)

        /// <summary>
        /// Entry count for ShinaiBusyouIdxPtr. Zero makes SetData skip the read and leave
        /// ShinaiBusyouAddress null.
        /// </summary>
        public int ShinaiBusyouNinzuu { get { return BitConverter.ToInt32(Buf, 0xFC); } }

        #endregion // 親愛人数(+0xFC)

        #region Int_100(+0x100)

        /// <summary>
        /// Read-only value that completes the pointer/count/int triple at 0xF8. The dump leaves its
        /// column blank when it is zero.
        /// </summary>
        public int Int_100
        {
            get { return BitConverter.ToInt32(this.Buf, 0x100); }
        }

        #endregion // Int_100(+0x100)

        #region 嫌悪武将(+0x104)

        /// <summary>
        /// Same pointer-array layout as ShinaiBusyouIdxPtr; SetData uses it for KenoBusyouAddress
        /// and KenoBusyouName.
        /// </summary>
        public int KenoBusyouIdxPtr { get { return BitConverter.ToInt32(this.Buf, 0x104); } }

        #endregion // 嫌悪武将(+0x104)

        #region 嫌悪人数(+0x108)

        /// <summary>
        /// Entry count for KenoBusyouIdxPtr. Zero leaves KenoBusyouAddress null and KenoBusyouName
        /// empty.
        /// </summary>
        public int KenoBusyouNinzuu { get { return BitConverter.ToInt32(Buf, 0x108); } }

        #endregion // 嫌悪人数(+0x108)

        #region Int_10C(+0x10C)

        public int Int_10C
        {
            get { return BitConverter.ToInt32(this.Buf, 0x10C); }
        }

        #endregion // Int_10C(+0x10C)

        #region 戦法(+0x110)

        /// <summary>
        /// Start of the two-step chain that SetData follows. The int at offset 0 of this block
        /// becomes SenpouPtr, and the int at SenpouPtr+8 is the address of the technique record.
        /// </summary>
        public int SenpouIdxPtr { get { return BitConverter.ToInt32(Buf, 0x110); } }

        #endregion // 戦法(+0x110)

        #region 戦法数(+0x114)

        /// <summary>
        /// A nonzero value is the only condition SetData checks before it follows SenpouIdxPtr.
        /// </summary>
        public int Senpousuu { get { return BitConverter.ToInt32(Buf, 0x114); } }

        #endregion // 戦法数(+0x114)

        #region Int_118(+0x118)

        public int Int_118
        {
            get { return BitConverter.ToInt32(this.Buf, 0x118); }
        }

        #endregion // Int_118(+0x118)

        #region 家宝(+0x11C)

        /// <summary>
        /// The address setters all have this shape. A repeated value returns without a write.
        /// Otherwise the four bytes from BitConverter.GetBytes go into Buf in machine byte order,
        /// WriteData flushes the whole record, and both the address and its looked-up name property
        /// are notified.
        /// </summary>
        public int KahouAddress
        {
            get { return BitConverter.ToInt32(this.Buf, 0x11C); }
            set
            {
                if (value == this.KahouAddress)
                {
                    return;
                }
                BitConverter.GetBytes(value).CopyTo(this.Buf, 0x11C);
                this.WriteData();

                this.OnPropertyChanged("KahouAddress");
                this.OnPropertyChanged("KahouName");
            }
        }

        #endregion // 家宝(+0x11C)

        #region 父(+0x120)

        /// <summary>
        /// SetSofuAddress and EditData derive grandparent and descendant lists from this field, but
        /// they are not rerun here, so those lists keep their earlier values until called again.
        /// </summary>
        public int ChichiAddress
        {
            get { return BitConverter.ToInt32(this.Buf, 0x120); }
            set
            {
                if (value == this.ChichiAddress)
                {
                    return;
                }
                BitConverter.GetBytes(value).CopyTo(this.Buf, 0x120);
                this.WriteData();

                this.OnPropertyChanged("ChichiAddress");
                this.OnPropertyChanged("ChichiName");
            }
        }

        #endregion // 父(+0x120)

        #region 養父(+0x124)

        /// <summary>
        /// IsIchimon compares this address with a seiryoku's TousyuAddress, so editing it can
        /// change the ichimon result. SyozokuHenkou and the MibunSyousaiID setter apply that result
        /// to the loyalty bonus.
        /// </summary>
        public int YoufuAddress
        {
            get { return BitConverter.ToInt32(this.Buf, 0x124); }
            set
            {
                if (value == this.YoufuAddress)
                {
                    return;
                }
                BitConverter.GetBytes(value).CopyTo(this.Buf, 0x124);
                this.WriteData();

                this.OnPropertyChanged("YoufuAddress");
                this.OnPropertyChanged("YoufuName");
            }
        }

        #endregion // 養父(+0x124)

        #region 配偶者(+0x128)

        /// <summary>
        /// Several places read this field: IsIchimon, the hime checks in SyozokuHenkou and the
        /// MibunID setter (a nonzero value blocks them), and SeijinmaeKetsuenIdou when it picks the
        /// relatives to move.
        /// </summary>
        public int HaigusyaAddress
        {
            get { return BitConverter.ToInt32(this.Buf, 0x128); }
            set
            {
                if (value == this.HaigusyaAddress)
                {
                    return;
                }
                BitConverter.GetBytes(value).CopyTo(this.Buf, 0x128);
                this.WriteData();

                this.OnPropertyChanged("HaigusyaAddress");
                this.OnPropertyChanged("HaigusyaName");
            }
        }

        #endregion // 配偶者(+0x128)

        #region 国(+0x12C)

        /// <summary>
        /// Same shape as KahouAddress; KuniName is notified because it is looked up from this
        /// address on every read.
        /// </summary>
        public int KuniAddress
        {
            get { return BitConverter.ToInt32(this.Buf, 0x12C); }
            set
            {
                if (value == this.KuniAddress)
                {
                    return;
                }
                BitConverter.GetBytes(value).CopyTo(this.Buf, 0x12C);
                this.WriteData();

                this.OnPropertyChanged("KuniAddress");
                this.OnPropertyChanged("KuniName");
            }
        }

        #endregion // 国(+0x12C)

        #region 軍団(+0x130)

        /// <summary>
        /// Unlike the other setters, it sends only these four bytes to Address+0x130 rather than
        /// the whole buffer, so other unflushed Buf edits stay local. If Process.Open fails, it
        /// returns after updating Buf and raises no notification. SyozokuHenkou,
        /// SeijinmaeKetsuenIdou and the MibunSyousaiID setter use it to reassign officers in bulk.
        /// </summary>
        public int GundanAddress
        {
            get { return BitConverter.ToInt32(this.Buf, 0x130); }
            set
            {
                if (value == this.GundanAddress)
                {
                    return;
                }
                BitConverter.GetBytes(value).CopyTo(this.Buf, 0x130);
                // ▼テスト
                if (Process.Open() == IntPtr.Zero) return;
                // Only the gundan field is written to the game here.
                Debug.WriteProcessMemory(Process.Handle, this.Address + 0x130, BitConverter.GetBytes(value));
                // ▲テスト
                this.OnPropertyChanged("GundanAddress");
                this.OnPropertyChanged("SeiryokuAndGundanchouName");
                this.OnPropertyChanged("GundanSeiryokuAddress");
            }
        }

        /// <summary>
        /// Display text for the affiliation column. It is the gundan's combined name when the
        /// officer has a gundan; with no gundan it is the seiryoku's name only when MibunID is 8;
        /// otherwise it is empty.
        /// </summary>
        public string SeiryokuAndGundanchouName
        {
            get
            {
                if (this.GundanAddress != 0)
                {
                    return Reference.GundanTbl.GetSeiryokuAndGundanchouName(this.GundanAddress);
                }
                else if (this.SeiryokuAddress != 0 && this.MibunID == 8)
                {
                    return Reference.SeiryokuTbl[this.SeiryokuAddress].SeiryokuAndTousyuName;
                }
                else
                {
                    return string.Empty;
                }
            }
            // Stages the gundan whose display text equals value, marks gundan mode and lets
            // SyozokuHenkou do the move. An unchanged text returns first. If the lookup yields
            // null, SyozokuHenkou keeps the current castle and treats the officer as leaving the
            // gundan.
            set
            {
                if (value.Equals(this.SeiryokuAndGundanchouName))
                {
                    return;
                }
                this.ToGundan = Reference.GundanTbl.GetDataBySeiryokuAndGundanchouName(value);
                this.IsEditGundan = true;
                this.SyozokuHenkou();
            }
        }

        #endregion // 軍団(+0x130)

        #region 勢力(+0x134)

        /// <summary>
        /// SyozokuHenkou clears this to 0 when a 捕虜 joins a new gundan. MibunSyousaiID reads it for
        /// the 他 case, and SeiryokuAndGundanchouName falls back to it when there is no gundan.
        /// </summary>
        public int SeiryokuAddress
        {
            get { return BitConverter.ToInt32(this.Buf, 0x134); }
            set
            {
                if (value == this.SeiryokuAddress)
                {
                    return;
                }
                BitConverter.GetBytes(value).CopyTo(this.Buf, 0x134);
                this.WriteData();

                this.OnPropertyChanged("SeiryokuAddress");
                this.OnPropertyChanged("SeiryokuName");
            }
        }

        #endregion // 勢力(+0x134)

        #region 所在(+0x138)

        /// <summary>
        /// This address is paired with SyozaiType, which says which table it points into.
        /// KyotenAddress and KyotenName are derived from both, so they are notified here as well.
        /// </summary>
        public int SyozaiAddress
        {
            get { return BitConverter.ToInt32(this.Buf, 0x138); }
            set
            {
                if (value == this.SyozaiAddress)
                {
                    return;
                }
                BitConverter.GetBytes(value).CopyTo(this.Buf, 0x138);
                // ▼テスト
                this.WriteData();
                // ▲テスト
                this.OnPropertyChanged("SyozaiAddress");
                this.OnPropertyChanged("SyozaiName");
                this.OnPropertyChanged("KyotenAddress");
                this.OnPropertyChanged("KyotenName");
            }
        }

        #endregion // 所在(+0x138)

        #region 所在区分(+0x13C)

        /// <summary>
        /// Only its own name is notified. SyozaiName and the castle properties refresh when
        /// SyozaiAddress is set, and the callers in this class set the type first and the address
        /// second.
        /// </summary>
        public int SyozaiType
        {
            get { return BitConverter.ToInt32(this.Buf, 0x13C); }
            set
            {
                if (value == this.SyozaiType)
                {
                    return;
                }
                BitConverter.GetBytes(value).CopyTo(this.Buf, 0x13C);
                // ▼テスト
                this.WriteData();
                // ▲テスト
                this.OnPropertyChanged("SyozaiType");
            }
        }

        /// <summary>
        /// SyozaiType chooses the lookup. 城 goes through the castle record's KyotenNameAddress; 部隊
        /// and 国人衆 look the address up in their own tables; 任務中 is a fixed label. Any other type
        /// shows the raw address in hex, or nothing when it is 0.
        /// </summary>
        public string SyozaiName
        {
            get
            {
                string result = string.Empty;

                switch ((Reference.SyozaiName)SyozaiType)
                {
                    case Reference.SyozaiName.城:
                        result = Reference.KyotenNameTbl.GetNameByAddress(Reference.KyotenTbl[this.SyozaiAddress].KyotenNameAddress);
                        break;
                    case Reference.SyozaiName.部隊:
                        result = Reference.ButaiTbl.GetNameByAddress(this.SyozaiAddress);
                        break;
                    case Reference.SyozaiName.任務中:
                        result = "任務中";
                        break;
                    case Reference.SyozaiName.国人衆:
                        result = Reference.KokujinTbl.GetNameByAddress(this.SyozaiAddress);
                        break;
                    default:
                        if (this.SyozaiAddress != 0)
                        {
                            result = this.SyozaiAddress.ToString("X8");
                        }
                        break;
                }

                return result;
            }
        }

        /// <summary>
        /// Resolves the castle the officer belongs to. For 城 it is the address itself; for 部隊 it is
        /// the unit's SyozokuKyotenAddress; for 任務中 it is the address SetData found; everything
        /// else gives 0. KyotenName, IsJousyu, IsBugyou and SyozokuHenkou all build on this value.
        /// </summary>
        public int KyotenAddress
        {
            get
            {
                int result = 0;

                switch ((Reference.SyozaiName)SyozaiType)
                {
                    case Reference.SyozaiName.城:
                        result = SyozaiAddress;
                        break;
                    case Reference.SyozaiName.部隊:
                        result = Reference.ButaiTbl[SyozaiAddress].SyozokuKyotenAddress;
                        // A unit whose home address matches no KyotenTbl entry gives 0, so callers
                        // never receive a castle address that has no castle record behind it.
                        if (Array.Exists(Reference.KyotenTbl.DataArray, d => d.Address == result) == false)
                            result = 0;
                        break;
                    case Reference.SyozaiName.任務中:
                        result = NinmuchuuKyotenAddress;
                        break;
                    case Reference.SyozaiName.国人衆:
                        result = 0;
                        break;
                    default:
                        result = 0;
                        break;
                }

                return result;
            }
        }

        /// <summary>
        /// Returns empty for address 0 so that no lookup is made for an officer without a castle.
        /// </summary>
        public string KyotenName
        {
            get
            {
                if (this.KyotenAddress == 0) return string.Empty;

                return Reference.KyotenTbl.GetNameByAddress(this.KyotenAddress);
            }
            // Stages the castle picked by name and runs SyozokuHenkou in castle mode. An unchanged
            // name returns first, so choosing the same entry again does nothing.
            set
            {
                if (value.Equals(this.KyotenName))
                {
                    return;
                }
                this.ToKyoten = Reference.KyotenTbl.GetDataByName(value);
                this.IsEditKyoten = true;
                this.SyozokuHenkou();
            }
        }

        #endregion // 所在(+0x13C)

        #region Ptr_140(+0x140)

        /// <summary>
        /// Pointer that SetData follows to fill Buf2 when it is nonzero; the dump shows it in hex.
        /// </summary>
        public int Ptr_140
        {
            get { return BitConverter.ToInt32(this.Buf, 0x140); }
        }

        #endregion // Ptr_140(+0x140)

        #region 血族ID(+0x144)

        /// <summary>
        /// IsIchimon treats -1 as having no lineage and compares any other value with the ruling
        /// house's IDs. The MibunSyousaiID setter copies this value to the seiryoku when the
        /// officer takes over.
        /// </summary>
        public short KetsuzokuID
        {
            get { return BitConverter.ToInt16(this.Buf, 0x144); }
            set
            {
                if (value == this.KetsuzokuID)
                {
                    return;
                }
                BitConverter.GetBytes(value).CopyTo(this.Buf, 0x144);
                this.WriteData();

                this.OnPropertyChanged("KetsuzokuID");
            }
        }

        #endregion // 血族ID(+0x144)

        #region Int16_146(+0x146)

        /// <summary>
        /// A 16-bit value at 0x146 with no interpretation here; it is edited and dumped as a
        /// number.
        /// </summary>
        public short Short146
        {
            get { return BitConverter.ToInt16(this.Buf, 0x146); }
            set
            {
                if (value == this.Short146)
                {
                    return;
                }
                BitConverter.GetBytes(value).CopyTo(this.Buf, 0x146);
                this.WriteData();

                this.OnPropertyChanged("Short146");
            }
        }

        #endregion // Int16_146(+0x146)

        #region 顔グラID1(+0x148)

        /// <summary>
        /// A short at 0x148. The two bytes 0x14A–0x14B that follow are not decoded, and the dump
        /// prints them raw before KaoguraID2.
        /// </summary>
        public short KaoguraID1
        {
            get { return BitConverter.ToInt16(this.Buf, 0x148); }
            set
            {
                if (KaoguraID1 == value)
                {
                    return;
                }
                BitConverter.GetBytes(value).CopyTo(this.Buf, 0x148);
                this.WriteData();

                this.OnPropertyChanged("KaoguraID1");
            }
        }

        #endregion // 顔グラID1(+0x148)

        #region 顔グラID2(+0x14C)

        public short KaoguraID2
        {
            get { return BitConverter.ToInt16(this.Buf, 0x14C); }
            set
            {
                if (value == this.KaoguraID2)
                {
                    return;
                }
                BitConverter.GetBytes(value).CopyTo(this.Buf, 0x14C);
                this.WriteData();

                this.OnPropertyChanged("KaoguraID2");
            }
        }

        #endregion // 顔グラID2(+0x14C)

        #region 生年(+0x14E)

        /// <summary>
        /// Nenrei is computed from this year, so both names are notified.
        /// </summary>
        public short Seinen
        {
            get { return BitConverter.ToInt16(this.Buf, 0x14E); }
            set
            {
                if (value == this.Seinen)
                {
                    return;
                }
                BitConverter.GetBytes(value).CopyTo(this.Buf, 0x14E);
                this.WriteData();

                this.OnPropertyChanged("Seinen");
                this.OnPropertyChanged("Nenrei");
            }
        }

        #endregion // 生年(+0x14E)

        #region 登場年(+0x150)

        /// <summary>
        /// Plain year value; no derived property depends on it.
        /// </summary>
        public short Toujounen
        {
            get { return BitConverter.ToInt16(this.Buf, 0x150); }
            set
            {
                if (this.Toujounen == value)
                {
                    return;
                }
                BitConverter.GetBytes(value).CopyTo(this.Buf, 0x150);
                this.WriteData();

                this.OnPropertyChanged("Toujounen");
            }
        }

        #endregion // 登場年(+0x150)

        #region 没年(+0x152)

        /// <summary>
        /// Yomei is computed from this year, so both names are notified.
        /// </summary>
        public short Botsunen
        {
            get { return BitConverter.ToInt16(this.Buf, 0x152); }
            set
            {
                if (this.Botsunen == value)
                {
                    return;
                }
                BitConverter.GetBytes(value).CopyTo(this.Buf, 0x152);
                this.WriteData();

                this.OnPropertyChanged("Botsunen");
                this.OnPropertyChanged("Yomei");
            }
        }

        #endregion // 没年(+0x152)

        #region 相性(+0x154)

        /// <summary>
        /// Read as an unsigned byte, unlike the ability values that follow.
        /// </summary>
        public byte Aisyou
        {
            get { return this.Buf[0x154]; }
            set
            {
                if (this.Aisyou == value)
                {
                    return;
                }
                this.Buf[0x154] = value;
                this.WriteData();

                this.OnPropertyChanged("Aisyou");
            }
        }

        #endregion // 相性(+0x154)

        #region 主義(創造力)(+0x155)

        /// <summary>
        /// Syugi maps this byte through SyugiNameTbl. The Syugi setter accepts 0 to 100 for it,
        /// while this setter takes any byte.
        /// </summary>
        public byte Souzou
        {
            get { return this.Buf[0x155]; }
            set
            {
                if (this.Souzou == value)
                {
                    return;
                }
                this.Buf[0x155] = value;
                this.WriteData();

                this.OnPropertyChanged("Souzou");
                this.OnPropertyChanged("Syugi");
            }
        }

        #endregion // 主義(創造力)(+0x155)
        #region 統率(+0x156)

        /// <summary>
        /// The four abilities are signed bytes, so the raw byte is reinterpreted: 200 in memory
        /// reads as -56. The *Goukei text adds experience to this base value, which is why it is
        /// notified as well.
        /// </summary>
        public sbyte Tousotsu
        {
            get { return (sbyte)this.Buf[0x156]; }
            set
            {
                if (this.Tousotsu == value)
                {
                    return;
                }
                this.Buf[0x156] = (byte)value;
                this.WriteData();

                this.OnPropertyChanged("Tousotsu");
                this.OnPropertyChanged("TousotsuGoukei");
            }
        }

        #endregion // 統率(+0x156)

        #region 武勇(+0x157)

        public sbyte Buyuu
        {
            get { return (sbyte)this.Buf[0x157]; }
            set
            {
                if (this.Buyuu == value)
                {
                    return;
                }
                this.Buf[0x157] = (byte)value;
                this.WriteData();

                this.OnPropertyChanged("Buyuu");
                this.OnPropertyChanged("BuyuuGoukei");
            }
        }

        #endregion // 武勇(+0x157)

        #region 知略(+0x158)

        public sbyte Chiryaku
        {
            get { return (sbyte)this.Buf[0x158]; }
            set
            {
                if (this.Chiryaku == value)
                {
                    return;
                }
                this.Buf[0x158] = (byte)value;
                this.WriteData();

                this.OnPropertyChanged("Chiryaku");
                this.OnPropertyChanged("ChiryakuGoukei");
            }
        }

        #endregion // 知略(+0x158)

        #region 政治(+0x159)

        public sbyte Seiji
        {
            get { return (sbyte)this.Buf[0x159]; }
            set
            {
                if (this.Seiji == value)
                {
                    return;
                }
                this.Buf[0x159] = (byte)value;
                this.WriteData();

                this.OnPropertyChanged("Seiji");
                this.OnPropertyChanged("SeijiGoukei");
            }
        }

        #endregion // 政治(+0x159)

        #region 義理(+0x15A)

        /// <summary>
        /// Signed byte like the abilities, but it has no experience counterpart and no Goukei text.
        /// </summary>
        public sbyte Giri
        {
            get { return (sbyte)this.Buf[0x15A]; }
            set
            {
                if (this.Giri == value)
                {
                    return;
                }
                this.Buf[0x15A] = (byte)value;
                this.WriteData();

                this.OnPropertyChanged("Giri");
            }
        }

        #endregion // 義理(+0x15A)

        #region 特性(+0x15C)

        /// <summary>
        /// Filled only by SetData, one entry per trait slot. Nothing writes it back. Code that
        /// moves traits edits Buf directly and leaves this array as it was read.
        /// </summary>
        public int[] TokuseiArray
        {
            get;
            private set;
        }

        #endregion // 特性(+0x15C)

        #region 登場国(+0x178)

        /// <summary>
        /// Same address-setter shape; ToujouKuniName is looked up from this address.
        /// </summary>
        public int ToujouKuniAddress
        {
            get { return BitConverter.ToInt32(this.Buf, 0x178); }
            set
            {
                if (value == this.ToujouKuniAddress)
                {
                    return;
                }
                BitConverter.GetBytes(value).CopyTo(this.Buf, 0x178);
                this.WriteData();

                this.OnPropertyChanged("ToujouKuniAddress");
                this.OnPropertyChanged("ToujouKuniName");
            }
        }

        #endregion // 登場国(+0x178)

        #region 母(+0x17C)

        /// <summary>
        /// SeijinmaeKetsuenIdou checks this field when it picks the minors to move with this
        /// officer.
        /// </summary>
        public int HahaAddress
        {
            get { return BitConverter.ToInt32(this.Buf, 0x17C); }
            set
            {
                if (value == this.HahaAddress)
                {
                    return;
                }
                BitConverter.GetBytes(value).CopyTo(this.Buf, 0x17C);
                this.WriteData();

                this.OnPropertyChanged("HahaAddress");
                this.OnPropertyChanged("HahaName");
            }
        }

        #endregion // 母(+0x17C)

        #region 統率経験(+0x180)

        /// <summary>
        /// Each full 100 points adds one to the total shown by GetNouryokuGoukei, so raising 150 to
        /// 250 changes the display from base+1 to base+2.
        /// </summary>
        public short TousotsuKeiken
        {
            get { return BitConverter.ToInt16(this.Buf, 0x180); }
            set
            {
                if (value == this.TousotsuKeiken)
                {
                    return;
                }
                BitConverter.GetBytes(value).CopyTo(this.Buf, 0x180);
                this.WriteData();

                this.OnPropertyChanged("TousotsuKeiken");
                this.OnPropertyChanged("TousotsuGoukei");
            }
        }

        #endregion // 統率経験(+0x180)

        #region 武勇経験(+0x182)

        public short BuyuuKeiken
        {
            get { return BitConverter.ToInt16(this.Buf, 0x182); }
            set
            {
                if (value == this.BuyuuKeiken)
                {
                    return;
                }
                BitConverter.GetBytes(value).CopyTo(this.Buf, 0x182);
                this.WriteData();

                this.OnPropertyChanged("BuyuuKeiken");
                this.OnPropertyChanged("BuyuuGoukei");
            }
        }

        #endregion // 武勇経験(+0x182)

        #region 知略経験(+0x184)

        public short ChiryakuKeiken
        {
            get { return BitConverter.ToInt16(this.Buf, 0x184); }
            set
            {
                if (value == this.ChiryakuKeiken)
                {
                    return;
                }
                BitConverter.GetBytes(value).CopyTo(this.Buf, 0x184);
                this.WriteData();

                this.OnPropertyChanged("ChiryakuKeiken");
                this.OnPropertyChanged("ChiryakuGoukei");
            }
        }

        #endregion // 知略経験(+0x184)

        #region 政治経験(+0x186)

        public short SeijiKeiken
        {
            get { return BitConverter.ToInt16(this.Buf, 0x186); }
            set
            {
                if (value == this.SeijiKeiken)
                {
                    return;
                }
                BitConverter.GetBytes(value).CopyTo(this.Buf, 0x186);
                this.WriteData();

                this.OnPropertyChanged("SeijiKeiken");
                this.OnPropertyChanged("SeijiGoukei");
            }
        }

        #endregion // 政治経験(+0x186)

        #region UK年(+0x188)

        /// <summary>
        /// The four UK_ fields are read-only ints at 0x188–0x194; the dump blanks each one when it
        /// is zero.
        /// </summary>
        public int UK_Nen
        {
            get { return BitConverter.ToInt32(this.Buf, 0x188); }
        }

        #endregion // UK年(+0x188)

        #region UK月(+0x18C)

        public int UK_Tsuki
        {
            get { return BitConverter.ToInt32(this.Buf, 0x18C); }
        }

        #endregion // UK月(+0x18C)

        #region UK日(+0x190)

        public int UK_Nichi
        {
            get { return BitConverter.ToInt32(this.Buf, 0x190); }
        }

        #endregion // UK日(+0x190)

        #region UK時(+0x194)

        public int UK_Ji
        {
            get { return BitConverter.ToInt32(this.Buf, 0x194); }
        }

        #endregion // UK時(+0x194)

        #region 仕官年(+0x198)

        /// <summary>
        /// Flushes the whole buffer, including any ShikanTsuki, ShikanNichi or ShikanJi values
        /// already patched into Buf. Shikan is derived from this year.
        /// </summary>
        public int ShikanNen
        {
            get { return BitConverter.ToInt32(this.Buf, 0x198); }
            set
            {
                if (value == this.ShikanNen)
                {
                    return;
                }
                BitConverter.GetBytes(value).CopyTo(this.Buf, 0x198);
                this.WriteData();
                this.OnPropertyChanged("ShikanNen");
                this.OnPropertyChanged("Shikan");
            }
        }

        #endregion // 仕官年(+0x198)

        #region 仕官月(+0x19C)

        /// <summary>
        /// Only patches Buf, with no flush or notification. The value reaches game memory with
        /// whichever WriteData runs next.
        /// </summary>
        public int ShikanTsuki
        {
            get { return BitConverter.ToInt32(this.Buf, 0x19C); }
            set
            {
                BitConverter.GetBytes(value).CopyTo(this.Buf, 0x19C);
            }
        }

        #endregion // 仕官月(+0x19C)

        #region 仕官日(+0x1A0)

        /// <summary>
        /// Buf-only like ShikanTsuki.
        /// </summary>
        public int ShikanNichi
        {
            get { return BitConverter.ToInt32(this.Buf, 0x1A0); }
            set
            {
                BitConverter.GetBytes(value).CopyTo(this.Buf, 0x1A0);
            }
        }

        #endregion // 仕官日(+0x1A0)

        #region 仕官時(+0x1A4)

        /// <summary>
        /// Buf-only like ShikanTsuki.
        /// </summary>
        public int ShikanJi
        {
            get { return BitConverter.ToInt32(this.Buf, 0x1A4); }
            set
            {
                BitConverter.GetBytes(value).CopyTo(this.Buf, 0x1A4);
            }
        }

        #endregion // 仕官時(+0x1A4)

        #region 忠誠補正・忠誠指導(+0x1A8)

        /// <summary>
        /// The loyalty modifiers are one signed byte each, from 0x1A8 up to 0x1C3.
        /// ChuuseiHoseiArray views the same bytes as an array, and ChuuseiHoseiGoukei sums them
        /// into Chuusei.
        /// </summary>
        public sbyte ChuuseiHoseiShidou
        {
            get { return (sbyte)this.Buf[0x1A8]; }
            set
            {
                if (value == this.ChuuseiHoseiShidou)
                {
                    return;
                }
                this.Buf[0x1A8] = (byte)value;
                this.WriteData();

                this.OnPropertyChanged("ChuuseiHoseiShidou");
            }
        }

        #endregion // 忠誠補正・忠誠指導(+0x1A8)

        #region 忠誠補正・かぶき者(+0x1A9)

        public sbyte ChuuseiHosei1A9
        {
            get { return (sbyte)this.Buf[0x1A9]; }
            set
            {
                if (value == this.ChuuseiHosei1A9)
                {
                    return;
                }
                this.Buf[0x1A9] = (byte)value;
                this.WriteData();

                this.OnPropertyChanged("ChuuseiHosei1A9");
            }
        }

        #endregion // 忠誠補正・かぶき者(+0x1A9)

        #region 忠誠補正・急激(+0x1AA)

        /// <summary>
        /// One of seven modifiers that SyozokuHenkou zeroes whenever the officer changes seiryoku.
        /// </summary>
        public sbyte ChuuseiHoseiKyuuteki
        {
            get { return (sbyte)this.Buf[0x1AA]; }
            set
            {
                if (value == this.ChuuseiHoseiKyuuteki)
                {
                    return;
                }
                this.Buf[0x1AA] = (byte)value;
                this.WriteData();

                this.OnPropertyChanged("ChuuseiHoseiKyuuteki");
            }
        }

        #endregion // 忠誠補正・急激(+0x1AA)

        #region 忠誠補正・一門(+0x1AB)

        /// <summary>
        /// SyozokuHenkou and the MibunID and MibunSyousaiID setters set this to the shared
        /// Reference.ChuuseiHoseiIchimon or to 0, depending on IsIchimon. SetData seeds that shared
        /// value from the first officer that has a nonzero byte.
        /// </summary>
        public sbyte ChuuseiHoseiIchimon
        {
            get { return (sbyte)this.Buf[0x1AB]; }
            set
            {
                if (value == this.ChuuseiHoseiIchimon)
                {
                    return;
                }
                this.Buf[0x1AB] = (byte)value;
                this.WriteData();

                this.OnPropertyChanged("ChuuseiHoseiIchimon");
            }
        }

        #endregion // 忠誠補正・一門(+0x1AB)

        #region 忠誠補正・仕官当時(+0x1AC)

        /// <summary>
        /// Zeroed when the officer changes seiryoku, together with the other service-related
        /// modifiers.
        /// </summary>
        public sbyte ChuuseiHoseiShikan
        {
            get { return (sbyte)this.Buf[0x1AC]; }
            set
            {
                if (value == this.ChuuseiHoseiShikan)
                {
                    return;
                }
                this.Buf[0x1AC] = (byte)value;
                this.WriteData();

                this.OnPropertyChanged("ChuuseiHoseiShikan");
            }
        }

        #endregion // 忠誠補正・仕官当時(+0x1AC)

        #region 忠誠補正(+0x1AD)

        public sbyte ChuuseiHosei1AD
        {
            get { return (sbyte)this.Buf[0x1AD]; }
            set
            {
                if (value == this.ChuuseiHosei1AD)
                {
                    return;
                }
                this.Buf[0x1AD] = (byte)value;
                this.WriteData();

                this.OnPropertyChanged("ChuuseiHosei1AD");
            }
        }

        #endregion // 忠誠補正(+0x1AD)

        #region 忠誠補正・勢力帰属(+0x1AE)

        /// <summary>
        /// Zeroed on a change of seiryoku by SyozokuHenkou.
        /// </summary>
        public sbyte ChuuseiHoseiSeiryokukibo
        {
            get { return (sbyte)this.Buf[0x1AE]; }
            set
            {
                if (value == this.ChuuseiHoseiSeiryokukibo)
                {
                    return;
                }
                this.Buf[0x1AE] = (byte)value;
                this.WriteData();

                this.OnPropertyChanged("ChuuseiHoseiSeiryokukibo");
            }
        }

        #endregion // 忠誠補正・勢力帰属(+0x1AE)

        #region 忠誠補正(0x1AF)

        public sbyte ChuuseiHosei1AF
        {
            get { return (sbyte)this.Buf[0x1AF]; }
            set
            {
                if (value == this.ChuuseiHosei1AF)
                {
                    return;
                }
                this.Buf[0x1AF] = (byte)value;
                this.WriteData();

                this.OnPropertyChanged("ChuuseiHosei1AF");
            }
        }

        #endregion // 忠誠補正(0x1AF)

        #region 忠誠補正(0x1B0)

        public sbyte ChuuseiHosei1B0
        {
            get { return (sbyte)this.Buf[0x1B0]; }
            set
            {
                if (value == this.ChuuseiHosei1B0)
                {
                    return;
                }
                this.Buf[0x1B0] = (byte)value;
                this.WriteData();

                this.OnPropertyChanged("ChuuseiHosei1B0");
            }
        }

        #endregion // 忠誠補正(0x1B0)

        #region 忠誠補正・褒賞(+0x1B1)

        /// <summary>
        /// Zeroed when the officer changes seiryoku, and also when a freed 捕虜 joins a new gundan.
        /// </summary>
        public sbyte ChuuseiHoseiHoryo
        {
            get { return (sbyte)this.Buf[0x1B1]; }
            set
            {
                if (value == this.ChuuseiHoseiHoryo)
                {
                    return;
                }
                this.Buf[0x1B1] = (byte)value;
                this.WriteData();

                this.OnPropertyChanged("ChuuseiHoseiHoryo");
            }
        }

        #endregion // 忠誠補正・褒賞(+0x1B1)

        #region 忠誠補正(+0x1B2)

        public sbyte ChuuseiHosei1B2
        {
            get { return (sbyte)this.Buf[0x1B2]; }
            set
            {
                if (value == this.ChuuseiHosei1B2)
                {
                    return;
                }
                this.Buf[0x1B2] = (byte)value;
                this.WriteData();

                this.OnPropertyChanged("ChuuseiHosei1B2");
            }
        }

        #endregion // 忠誠補正(+0x1B2)

        #region 忠誠補正・名誉希求(+0x1B3)

        /// <summary>
        /// Cleared together with ChuuseiHoseiHoryo whenever a 捕虜 is freed into another seiryoku.
        /// </summary>
        public sbyte ChuuseiHoseiHoui
        {
            get { return (sbyte)Buf[0x1B3]; }
            set
            {
                if (value == this.ChuuseiHoseiHoui)
                {
                    return;
                }
                this.Buf[0x1B3] = (byte)value;
                this.WriteData();

                this.OnPropertyChanged("ChuuseiHoseiHoui");
            }
        }

        #endregion // 忠誠補正・名誉希求(+0x1B3)

        #region 忠誠補正・過褒(+0x1B4)

        public sbyte ChuuseiHoseiKahou
        {
            get { return (sbyte)this.Buf[0x1B4]; }
            set
            {
                if (value == this.ChuuseiHoseiKahou)
                {
                    return;
                }
                this.Buf[0x1B4] = (byte)value;
                this.WriteData();

                this.OnPropertyChanged("ChuuseiHoseiKahou");
            }
        }

        #endregion // 忠誠補正・過褒(+0x1B4)

        #region 忠誠補正・一門過褒(+0x1B5)

        /// <summary>
        /// Zeroed on a change of seiryoku.
        /// </summary>
        public sbyte ChuuseiHoseiIchimonka
        {
            get { return (sbyte)this.Buf[0x1B5]; }
            set
            {
                if (value == this.ChuuseiHoseiIchimonka)
                {
                    return;
                }
                this.Buf[0x1B5] = (byte)value;
                this.WriteData();

                this.OnPropertyChanged("ChuuseiHoseiIchimonka");
            }
        }

        #endregion // 忠誠補正・一門過褒(+0x1B5)

        #region 忠誠補正・隠居(+0x1B6)

        /// <summary>
        /// SyozokuHenkou sets this to 10 for an ichimon officer who IsInkyo. SetData copies the
        /// last nonzero value it sees into Reference.ChuuseiHoseiInkyo.
        /// </summary>
        public sbyte ChuuseiHoseiInkyo
        {
            get { return (sbyte)this.Buf[0x1B6]; }
            set
            {
                if (value == this.ChuuseiHoseiInkyo)
                {
                    return;
                }
                this.Buf[0x1B6] = (byte)value;
                this.WriteData();

                this.OnPropertyChanged("ChuuseiHoseiInkyo");
            }
        }

        #endregion // 忠誠補正・隠居(+0x1B6)

        #region 忠誠補正(+0x1B7)

        public sbyte ChuuseiHosei1B7
        {
            get { return (sbyte)this.Buf[0x1B7]; }
            set
            {
                if (value == this.ChuuseiHosei1B7)
                {
                    return;
                }
                this.Buf[0x1B7] = (byte)value;
                this.WriteData();

                this.OnPropertyChanged("ChuuseiHosei1B7");
            }
        }

        #endregion // 忠誠補正(+0x1B7)

        #region 忠誠補正(+0x1B8)

        public sbyte ChuuseiHosei1B8
        {
            get { return (sbyte)this.Buf[0x1B8]; }
            set
            {
                if (value == this.ChuuseiHosei1B8)
                {
                    return;
                }
                this.Buf[0x1B8] = (byte)value;
                this.WriteData();

                this.OnPropertyChanged("ChuuseiHosei1B8");
            }
        }

        #endregion // 忠誠補正(+0x1B8)

        #region 忠誠補正・城主(+0x1B9)

        /// <summary>
        /// IsJousyu, SyozokuHenkou and the MibunSyousaiID setter grant this from
        /// Reference.ChuuseiHoseiJousyu when the officer becomes a castle's jousyu, and reset it to
        /// 0 when the officer is replaced.
        /// </summary>
        public sbyte ChuuseiHoseiJousyu
        {
            get { return (sbyte)this.Buf[0x1B9]; }
            set
            {
                if (value == this.ChuuseiHoseiJousyu)
                {
                    return;
                }
                this.Buf[0x1B9] = (byte)value;
                this.WriteData();

                this.OnPropertyChanged("ChuuseiHoseiJousyu");
            }
        }

        #endregion // 忠誠補正・城主(+0x1B9)

        #region 忠誠補正(+0x1BA)

        public sbyte ChuuseiHosei1BA
        {
            get { return (sbyte)this.Buf[0x1BA]; }
            set
            {
                if (value == this.ChuuseiHosei1BA)
                {
                    return;
                }
                this.Buf[0x1BA] = (byte)value;
                this.WriteData();

                this.OnPropertyChanged("ChuuseiHosei1BA");
            }
        }

        #endregion // 忠誠補正(+0x1BA)

        #region 忠誠補正(+0x1BB)

        public sbyte ChuuseiHosei1BB
        {
            get { return (sbyte)this.Buf[0x1BB]; }
            set
            {
                if (value == this.ChuuseiHosei1BB)
                {
                    return;
                }
                this.Buf[0x1BB] = (byte)value;
                this.WriteData();

                this.OnPropertyChanged("ChuuseiHosei1BB");
            }
        }

        #endregion // 忠誠補正(+0x1BB)

        #region 忠誠補正・期限(+0x1BC)

        public sbyte ChuuseiHoseiKigen
        {
            get { return (sbyte)this.Buf[0x1BC]; }
            set
            {
                if (value == this.ChuuseiHoseiKigen)
                {
                    return;
                }
                this.Buf[0x1BC] = (byte)value;
                this.WriteData();

                this.OnPropertyChanged("ChuuseiHoseiKigen");
            }
        }

        #endregion // 忠誠補正・期限(+0x1BC)

        #region 忠誠補正・能力出身(+0x1BD)

        public sbyte ChuuseiHoseiNouryokusyugi
        {
            get { return (sbyte)this.Buf[0x1BD]; }
            set
            {
                if (value == this.ChuuseiHoseiNouryokusyugi)
                {
                    return;
                }
                this.Buf[0x1BD] = (byte)value;
                this.WriteData();

                this.OnPropertyChanged("ChuuseiHoseiNouryokusyugi");
            }
        }

        #endregion // 忠誠補正・能力出身(+0x1BD)

        #region 忠誠補正・差出検地(+0x1BE)

        public sbyte ChuuseiHoseiSashidashikenchi
        {
            get { return (sbyte)this.Buf[0x1BE]; }
            set
            {
                if (value == this.ChuuseiHoseiSashidashikenchi)
                {
                    return;
                }
                this.Buf[0x1BE] = (byte)value;
                this.WriteData();

                this.OnPropertyChanged("ChuuseiHoseiSashidashikenchi");
            }
        }

        #endregion // 忠誠補正・差出検地(+0x1BE)

        #region 忠誠補正・所領安堵(+0x1BF)

        public sbyte ChuuseiHoseiSyoryouando
        {
            get { return (sbyte)this.Buf[0x1BF]; }
            set
            {
                if (value == this.ChuuseiHoseiSyoryouando)
                {
                    return;
                }
                this.Buf[0x1BF] = (byte)value;
                this.WriteData();

                this.OnPropertyChanged("ChuuseiHoseiSyoryouando");
            }
        }

        #endregion // 忠誠補正・所領安堵(+0x1BF)

        #region 忠誠補正・創造力(+0x1C0)

        public sbyte ChuuseiHoseiSyugi
        {
            get { return (sbyte)this.Buf[0x1C0]; }
            set
            {
                if (value == this.ChuuseiHoseiSyugi)
                {
                    return;
                }
                this.Buf[0x1C0] = (byte)value;
                this.WriteData();

                this.OnPropertyChanged("ChuuseiHoseiSyugi");
            }
        }

        #endregion // 忠誠補正・創造力(+0x1C0)

        #region 忠誠補正・自勢力合議難儀(+0x1C1)

        public sbyte ChuuseiHoseiJisyaGougiNanban
        {
            get { return (sbyte)this.Buf[0x1C1]; }
            set
            {
                if (value == this.ChuuseiHoseiJisyaGougiNanban)
                {
                    return;
                }
                this.Buf[0x1C1] = (byte)value;
                this.WriteData();

                this.OnPropertyChanged("ChuuseiHoseiJisyaGougiNanban");
            }
        }

        #endregion // 忠誠補正・自勢力合議難儀(+0x1C1)

        #region 忠誠補正・不明(+0x1C2)

        /// <summary>
        /// Still part of the ChuuseiHoseiGoukei sum, which runs up to 0x1C2.
        /// </summary>
        public sbyte ChuuseiHoseiFumei
        {
            get { return (sbyte)this.Buf[0x1C2]; }
            set
            {
                if (value == this.ChuuseiHoseiFumei)
                {
                    return;
                }
                this.Buf[0x1C2] = (byte)value;
                this.WriteData();

                this.OnPropertyChanged("ChuuseiHoseiFumei");
            }
        }

        #endregion // 忠誠補正・不明(+0x1C2)

        #region 忠誠補正(+0x1C3)

        /// <summary>
        /// The last byte of the modifier block. It lies outside the 0x1A8–0x1C2 range that
        /// ChuuseiHoseiGoukei adds up.
        /// </summary>
        public sbyte ChuuseiHosei1C3
        {
            get { return (sbyte)this.Buf[0x1C3]; }
            set
            {
                if (value == this.ChuuseiHosei1C3)
                {
                    return;
                }
                this.Buf[0x1C3] = (byte)value;
                this.WriteData();

                this.OnPropertyChanged("ChuuseiHosei1C3");
            }
        }

        #endregion // 忠誠補正(+0x1C3)

        /// <summary>
        /// Copies as many bytes from 0x1A8 as CHUUSEI_HOSEI_NAME has names, so that name list fixes
        /// the array length.
        /// </summary>
        public sbyte[] ChuuseiHoseiArray
        {
            get
            {
                sbyte[] result = new sbyte[Reference.CHUUSEI_HOSEI_NAME.Length];
                for (int i = 0; i < result.Length; i++)
                {
                    result[i] = (sbyte)this.Buf[0x1A8 + i];
                }
                return result;
            }
            // Writes value element by element from 0x1A8 and flushes once. Callers reset every
            // modifier by passing a new zero-filled array of the current length, as
            // SeijinmaeKetsuenIdou and the MibunSyousaiID setter do. Value must not be longer than
            // the modifier block, or it runs into the bytes that follow it.
            set
            {
                if (value == this.ChuuseiHoseiArray) return;

                for (int i = 0; i < value.Length; i++)
                {
                    this.Buf[0x1A8 + i] = (byte)value[i];
                }
                this.WriteData();
            }
        }

        /// <summary>
        /// Sums the signed bytes 0x1A8 through 0x1C2 inclusive, which is 27 values; ChuuseiHosei1C3
        /// is left out. For example, +10 and -3 with zeros elsewhere give 7.
        /// </summary>
        public int ChuuseiHoseiGoukei
        {
            get
            {
                int result = 0;
                for (int i = 0x1A8; i <= 0x1C2; i++)
                {
                    result += (sbyte)this.Buf[i];
                }
                return result;
            }
        }

        #region Ptr_1C8(1C8)

        public int Ptr_1C8
        {
            get { return BitConverter.ToInt32(this.Buf, 0x1C8); }
        }

        #endregion // Ptr_1C8(1C8)

        #region Int_1CC(1CC)

        public int Int_1CC
        {
            get { return BitConverter.ToInt32(this.Buf, 0x1CC); }
        }

        #endregion // Int_1CC(1CC)

        #region Ptr_1D8(1D8)

        public int Ptr_1D8
        {
            get { return BitConverter.ToInt32(this.Buf, 0x1D8); }
        }

        #endregion // Ptr_1D8(1D8)

        #region Int_1DC(1DC)

        public int Int_1DC
        {
            get { return BitConverter.ToInt32(this.Buf, 0x1DC); }
        }

        #endregion // Int_1DC(1DC)

        #region 身分(+0x1E4)

        /// <summary>
        /// Most changes just store the byte. The one transition from 姫 to 通常 also relocates the
        /// officer, and it is silently refused when she has no gundan or has a spouse.
        /// </summary>
        public sbyte MibunID
        {
            get { return (sbyte)this.Buf[0x1E4]; }
            set
            {
                if (value == this.MibunID)
                {
                    return;
                }
                // ▼テスト
                if (this.MibunID == (int)Reference.MibunName.姫 && value == (int)Reference.MibunName.通常)
                {
                    // This return comes before the byte is written, so a refused change leaves
                    // MibunID as it was.
                    if (this.GundanAddress == 0 || this.HaigusyaAddress != 0) return;

                    // The destination is the castle of the ruling officer of her gundan's
                    // seiryoku, found by name through KyotenTbl.
                    Seiryoku seiryoku = Reference.SeiryokuTbl[this.GundanSeiryokuAddress];
                    string kyotenName = Reference.BusyouTbl[seiryoku.TousyuAddress].KyotenName;
                    Kyoten kyoten = Reference.KyotenTbl.GetDataByName(kyotenName);

                    // Moves this address from the seiryoku's hime list to that castle's
                    // KoudouKanouBusyou list. Both counts are adjusted by hand, one down and one
                    // up.
                    N14Tool.UpdateIndexData(this.Address, seiryoku.Ptr2_0104_Hime, kyoten.Ptr2_KoudouKanouBusyou);
                    seiryoku.Ptr2_0104_HimeCount -= 1;
                    kyoten.Ptr2_KoudouKanouBusyouCount += 1;

                    // Once she is out of the hime list, she gets the shared ichimon bonus and a
                    // castle location. SyozaiType is written before SyozaiAddress, so the name
                    // lookups see a matching pair.
                    this.ChuuseiHoseiIchimon = Reference.ChuuseiHoseiIchimon;
                    this.SyozaiType = (int)Reference.SyozaiName.城;
                    this.SyozaiAddress = kyoten.Address;
                }
                // ▲テスト
                this.Buf[0x1E4] = (byte)value;
                // The whole record is flushed after the byte changes. The detailed status is
                // notified too, because MibunSyousaiID is derived from MibunID.
                this.WriteData();

                this.OnPropertyChanged("MibunID");
                this.OnPropertyChanged("MibunName");
                this.OnPropertyChanged("MibunSyousaiID");
                this.OnPropertyChanged("MibunSyousaiName");

            }
        }

        /// <summary>
        /// Enum member name for the raw byte; an undefined value prints as its number. The empty
        /// setter lets a two-way binding exist without changing anything.
        /// </summary>
        public string MibunName
        {
            get { return ((Reference.MibunName)this.MibunID).ToString(); }
            set
            {
            }
        }

        #endregion // 身分(+0x1E4)

        #region 身分詳細(+0x1E7)

        /// <summary>
        /// Refines MibunID into a finer status. For 通常 the checks run in a fixed order: ruling
        /// officer of the gundan's seiryoku, then IsInkyo, then gundan leader, then no gundan, else
        /// 家臣. A retired officer who still leads a gundan therefore reports 隠居.
        /// </summary>
        public int MibunSyousaiID
        {
            get
            {
                Reference.MibunSyousaiName result = Reference.MibunSyousaiName.無し;

                switch ((Reference.MibunName)this.MibunID)
                {
                    case Reference.MibunName.無し:
                        result = Reference.MibunSyousaiName.無し;
                        break;
                    case Reference.MibunName.通常:
                        // The ruler test needs both a gundan seiryoku and a match on its
                        // TousyuAddress; no gundan falls through to the later checks.
                        if (this.GundanSeiryokuAddress != 0 && this.Address == Reference.SeiryokuTbl[this.GundanSeiryokuAddress].TousyuAddress) result = Reference.MibunSyousaiName.大名;
                        else if (this.IsInkyo) result = Reference.MibunSyousaiName.隠居;
                        else if (this.GundanAddress != 0 && this.Address == Reference.GundanTbl[this.GundanAddress].GundanchouAddress) result = Reference.MibunSyousaiName.軍団長;
                        else if (this.GundanAddress == 0) result = Reference.MibunSyousaiName.他;
                        else result = Reference.MibunSyousaiName.家臣;
                        break;
                    case Reference.MibunName.捕虜:
                        result = Reference.MibunSyousaiName.捕虜;
                        break;
                    case Reference.MibunName.浪人:
                        result = Reference.MibunSyousaiName.浪人;
                        break;
                    case Reference.MibunName.成人前:
                        result = Reference.MibunSyousaiName.成人前;
                        break;
                    case Reference.MibunName.生前:
                        result = Reference.MibunSyousaiName.生前;
                        break;
                    case Reference.MibunName.姫:
                        result = Reference.MibunSyousaiName.姫;
                        break;
                    case Reference.MibunName.他:
                        // For 他, a nonzero SeiryokuAddress selects 謹慎.
                        if (this.SeiryokuAddress != 0) result = Reference.MibunSyousaiName.謹慎;
                        else result = Reference.MibunSyousaiName.他;
                        break;
                    default:
                        result = Reference.MibunSyousaiName.不明;
                        break;
                }
                return (int)result;
            }
            // Only the value 0, which SyozokuHenkou treats as isDaimyou, does anything: the
            // officer takes over the seiryoku of the current gundan. Other values and an unchanged
            // value are ignored. The gundan, its seiryoku and the officer's castle are used
            // without null checks, so the officer must have all three.
            set
            {
                if (value.Equals(this.MibunSyousaiID))
                {
                    return;
                }

                if (value == 0)
                {
                    // Everything is captured before any write: the current gundan and whether this
                    // officer leads it, its seiryoku, this officer's castle, the ruler being
                    // replaced (pBusyou), and the seiryoku's ChokkatsuGundan that becomes this
                    // officer's gundan.
                    Gundan gundan = Reference.GundanTbl[this.GundanAddress];
                    bool isGundanchou = (this.Address == gundan.GundanchouAddress) ? true : false;

                    Seiryoku seiryoku = Reference.SeiryokuTbl[gundan.SeiryokuAddress];
                    Kyoten kyoten = Reference.KyotenTbl.GetDataByName(this.KyotenName);
                    Busyou pBusyou = Reference.BusyouTbl[seiryoku.TousyuAddress];

                    Gundan newGundan = Reference.GundanTbl[seiryoku.ChokkatsuGundanAddress];

                    // The castle moves to the ChokkatsuGundan first. When that is not the old
                    // gundan, the castle's entry also moves between the two Ptr2_88_Kyoten lists,
                    // and both counts are rewritten from the list sizes.
                    kyoten.GundanAddress = newGundan.Address;

                    N14Tool.IndexType2Pointer data1, data2;

                    if (gundan.Address != newGundan.Address)
                    {
                        data1 = N14Tool.IndexType2Pointer.Create(gundan.Ptr2_88_Kyoten);
                        data2 = N14Tool.IndexType2Pointer.Create(newGundan.Ptr2_88_Kyoten);
                        N14Tool.UpdateIndexData(kyoten.Address, data1, data2);
                        gundan.Ptr2_88_KyotenCount = data1.Count;
                        newGundan.Ptr2_88_KyotenCount = data2.Count;
                    }

                    this.GundanAddress = newGundan.Address;

                    // The castle's jousyu is read before JousyuAddress changes, so that officer's
                    // ChuuseiHoseiJousyu can be cleared afterwards.
                    Busyou jousyu = Reference.BusyouTbl[kyoten.JousyuAddress];
                    // Resets every loyalty modifier of the new ruler to 0 in one write.
                    this.ChuuseiHoseiArray = new sbyte[this.ChuuseiHoseiArray.Length];
                    if (kyoten.JousyuAddress != this.Address)
                    {
                        kyoten.JousyuAddress = this.Address;
                        this.OnPropertyChanged("IsJousyu");
                        if (jousyu != null)
                        {
                            jousyu.ChuuseiHoseiJousyu = 0;
                            jousyu.OnPropertyChanged("IsJousyu");
                        }
                    }

                    // Moves trait slots 0x5A to 0x61 from the previous ruler to this officer. Slot
                    // i lives in byte 348 + i/4 (348 is 0x15C) at bit i%4*2, two bits wide; for
                    // example, slot 0x5A (90) is byte 370, bit 4. Only the buffers change, so
                    // pBusyou.TokuseiArray still holds the moved values.
                    for (int i = 0x5A; i < 0x62; i++)
                    {
                        if (0 < pBusyou.TokuseiArray[i])
                        {
                            Tool.MyBitConverter.IntoBytes(0, pBusyou.Buf, 348 + i / 4, i % 4 * 2, 2);
                            Tool.MyBitConverter.IntoBytes(pBusyou.TokuseiArray[i], this.Buf, 348 + i / 4, i % 4 * 2, 2);
                            pBusyou.Tokuseisuu -= 1;
                            // The previous ruler is flushed once per moved slot. This officer's
                            // buffer is flushed by the WriteData further down.
                            pBusyou.WriteData();
                            this.Tokuseisuu += 1;
                        }
                    }


                    // Rewrites the seiryoku's ruling fields from this officer; its Name becomes
                    // the surname followed by 家.
                    seiryoku.KetsuzokuID = this.KetsuzokuID;
                    seiryoku.TousyuAddress = this.Address;
                    seiryoku.Name = this.Sei + "家";
                    seiryoku.Yomi = this.SeiYomi;

                    // This officer also becomes leader of the ChokkatsuGundan it has just joined.
                    newGundan.GundanchouAddress = this.Address;

                    // Moves to the new gundan every officer listed as KoudouKanouBusyou at the
                    // castle. Entries whose address is not in BusyouTbl are skipped.
                    N14Tool.IndexType2Pointer kiju = kyoten.Ptr2_KoudouKanouBusyouData;
                    Busyou busyouTmp;

                    foreach (N14Tool.IndexDataType2Pointer p in kiju.IndexDataList)
                    {
                        busyouTmp = Reference.BusyouTbl[p.DataAddress];
                        if (busyouTmp != null)
                        {
                            busyouTmp.GundanAddress = this.GundanAddress;
                        }
                    }

                    // Every unit sortied from the castle, and each officer in that unit's 048
                    // list, is also moved to the new gundan.
                    if (kyoten.Ptr2_SyutsujinButaiData != null)
                    {
                        Butai butai;
                        Busyou busyou;

                        foreach (N14Tool.IndexDataType2Pointer d in kyoten.Ptr2_SyutsujinButaiData.IndexDataList)
                        {
                            butai = Reference.ButaiTbl[d.DataAddress];
                            if (butai != null)
                            {
                                butai.GundanAddress = this.GundanAddress;
                                foreach (N14Tool.IndexDataType2Pointer x in Reference.ButaiTbl[d.DataAddress].IndexType2_048_HenseiBusyou.IndexDataList)
                                {
                                    busyou = Reference.BusyouTbl[x.DataAddress];
                                    if (busyou != null)
                                    {
                                        busyou.GundanAddress = this.GundanAddress;
                                    }
                                }
                            }
                        }
                    }

                    // If the officer led the old gundan, a replacement leader for
                    // seiryoku.HaikaGundanAddress is chosen through GetShinGundanchou.
                    if (isGundanchou)
                    {
                        Reference.GundanTbl[seiryoku.HaikaGundanAddress].GundanchouAddress = Reference.BusyouTbl.GetShinGundanchou(seiryoku.HaikaGundanAddress);
                    }

                    // Flushes this officer's buffer, including the trait bits copied in above.
                    this.WriteData();
                    this.OnPropertyChanged("SeiryokuAndGundanchouName");
                    this.OnPropertyChanged("MibunSyousaiID");

                    // 一門忠誠補正の設定
                    foreach (Busyou busyou in Reference.BusyouTbl.DataArray)
                    {
                        // Recomputes the ichimon bonus for every officer in the same seiryoku.
                        // IsIchimon is measured against the ruling officer, who is now this one,
                        // so kin without the bonus gain the shared value and non-kin lose it.
                        if (this.GundanSeiryokuAddress == busyou.GundanSeiryokuAddress)
                        {
                            if (busyou.IsIchimon)
                            {
                                if (busyou.ChuuseiHoseiIchimon == 0)
                                {
                                    busyou.ChuuseiHoseiIchimon = Reference.ChuuseiHoseiIchimon;
                                }
                            }
                            else
                            {
                                if (busyou.ChuuseiHoseiIchimon != 0)
                                {
                                    busyou.ChuuseiHoseiIchimon = 0;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Enum name of MibunSyousaiID; the empty setter exists only for binding.
        /// </summary>
        public string MibunSyousaiName
        {
            get
            {
                return ((Reference.MibunSyousaiName)this.MibunSyousaiID).ToString();
            }
            set
            {
            }
        }

        #endregion // 身分詳細(+0x1E7)

        #region I1_1E5(1E5)

        /// <summary>
        /// The three bytes 0x1E5–0x1E7 are edited as signed values with the usual
        /// compare-flush-notify pattern.
        /// </summary>
        public sbyte I1_1E5
        {
            get { return (sbyte)this.Buf[0x1E5]; }
            set
            {
                if (this.I1_1E5 == value)
                {
                    return;
                }
                this.Buf[0x1E5] = (byte)value;
                this.WriteData();
                this.OnPropertyChanged("I1_1E5");
            }
        }

        #endregion // I1_1E5(1E5)

        #region I1_1E6(1E6)

        public sbyte I1_1E6
        {
            get { return (sbyte)this.Buf[0x1E6]; }
            set
            {
                if (this.I1_1E6 == value)
                {
                    return;
                }
                this.Buf[0x1E6] = (byte)value;
                this.WriteData();
                this.OnPropertyChanged("I1_1E6");
            }
        }

        #endregion // I1_1E6(1E6)

        #region I1_1E7(1E7)

        public sbyte I1_1E7
        {
            get { return (sbyte)this.Buf[0x1E7]; }
            set
            {
                if (this.I1_1E7 == value)
                {
                    return;
                }
                this.Buf[0x1E7] = (byte)value;
                this.WriteData();
                this.OnPropertyChanged("I1_1E7");
            }
        }

        #endregion // I1_1E7(1E7)

        #region 成長型ID(+0x1E8)

        /// <summary>
        /// There is no equality check, so every assignment rewrites and flushes. The cast keeps
        /// only the low byte of value; for example, 258 stores 2.
        /// </summary>
        public int SeichouTypeID
        {
            get { return Buf[0x1E8]; }
            set
            {
                // ▼テスト
                this.Buf[0x1E8] = (byte)value;
                this.WriteData();
                // ▲テスト
                this.OnPropertyChanged("SeichouTypeID");
                this.OnPropertyChanged("SeichouTypeName");
            }
        }

        /// <summary>
        /// Reads the name by indexing the constant table with the raw byte. The setter maps a name
        /// back to its index with Array.FindIndex and ignores names that are not in the table.
        /// </summary>
        public string SeichouTypeName
        {
            get { return Reference.SEICHOU_TYPE_NAME[Buf[0x1E8]]; }
            set
            {
                if (this.SeichouTypeName == value)
                {
                    return;
                }
                int id = Array.FindIndex(Reference.SEICHOU_TYPE_NAME, d => d == value);
                if (id < 0) return;
                this.SeichouTypeID = id;
            }
        }

        #endregion // 成長型ID(+0x1E8)

        #region 宗教ID(+0x1F0)

        /// <summary>
        /// Judging by the (start bit, width) arguments, the byte at 0x1F0 holds packed fields:
        /// SyuukyouID in bits 5–7, Byoushi from bit 2, Seibetsu in bit 1 and IsInkyo in bit 0. This
        /// setter has no equality check; SyuukyouName's setter is the guarded path.
        /// </summary>
        public int SyuukyouID
        {
            get { return MyBitConverter.ToInt32(this.Buf, 0x1F0, 5, 3); }
            set
            {
                MyBitConverter.IntoBytes(value, this.Buf, 0x1F0, 5, 3);
                this.WriteData();
                this.OnPropertyChanged("SyuukyouID");
                this.OnPropertyChanged("SyuukyouName");
            }
        }

        /// <summary>
        /// Same name-to-index pattern as SeichouTypeName, over SYUUKYOU_NAME.
        /// </summary>
        public string SyuukyouName
        {
            get { return Reference.SYUUKYOU_NAME[this.SyuukyouID]; }
            set
            {
                if (this.SyuukyouName == value)
                {
                    return;
                }
                int id = Array.FindIndex(Reference.SYUUKYOU_NAME, d => d == value);
                if (id < 0) return;
                this.SyuukyouID = id;
            }
        }

        #endregion // 宗教ID(+0x1F0)

        #region 病死(+0x1F0)

        /// <summary>
        /// Read-only view of the Byoushi bits; IsByoushi is the editable form.
        /// </summary>
        public int Byoushi
        {
            get { return MyBitConverter.ToInt32(this.Buf, 0x1F0, 2, 3); }
        }

        /// <summary>
        /// True only when Byoushi is exactly 1; the setter writes a single bit at bit 2.
        /// </summary>
        public bool IsByoushi
        {
            get { return this.Byoushi == 1 ? true : false; }
            set
            {
                if (this.IsByoushi == value)
                {
                    return;
                }
                int i = value ? 1 : 0;
                MyBitConverter.IntoBytes(i, this.Buf, 0x1F0, 2, 1);
                this.WriteData();
                this.OnPropertyChanged("IsByoushi");
                this.OnPropertyChanged("Byoushi");
            }
        }

        #endregion // 病死

        #region 性別(+0x1F0)

        /// <summary>
        /// Single bit 1 of 0x1F0. There is no equality check here; the SeibetsuName setter compares
        /// first.
        /// </summary>
        public int Seibetsu
        {
            get { return MyBitConverter.ToInt32(this.Buf, 0x1F0, 1); }
            set
            {
                // ▼テスト
                MyBitConverter.IntoBytes(value, this.Buf, 0x1F0, 1, 1);
                this.WriteData();
                // ▲テスト
                this.OnPropertyChanged("Seibetsu");
                this.OnPropertyChanged("SeibetsuName");
            }
        }

        /// <summary>
        /// Indexes SEIBETSU_NAME with the bit value, 0 or 1.
        /// </summary>
        public string SeibetsuName
        {
            get { return Reference.SEIBETSU_NAME[this.Seibetsu]; }
            set
            {
                if (this.SeibetsuName == value)
                {
                    return;
                }
                int id = Array.FindIndex(Reference.SEIBETSU_NAME, d => d == value);
                if (id < 0) return;
                this.Seibetsu = id;
            }
        }

        #endregion // 性別(+0x1F0)

        #region 隠居(+0x1F0)

        /// <summary>
        /// Bit 0 of 0x1F0, read-only. MibunSyousaiID ranks it above gundan leadership, and
        /// SyozokuHenkou gives an ichimon officer with this bit an inkyo bonus of 10.
        /// </summary>
        public bool IsInkyo
        {
            get { return MyBitConverter.ToBool(this.Buf, 0x1F0, 0); }
            set
            {
            }
        }

        #endregion // 隠居(+0x1F0)

        #region b15_1F1(+0x1F1)

        /// <summary>
        /// By their arguments, the fields at 0x1F1 span two bytes: bits 0–3 SyutsujiID, 4–6
        /// SyoubyouID, 7–11 KoeTypeID, 12–14 KakuID and bit 15 this flag. This setter only patches
        /// Buf; Bool_B15_1F1 flushes.
        /// </summary>
        public int B15_1F1
        {
            get { return MyBitConverter.ToInt32(this.Buf, 0x1F1, 15); }
            set
            {
                MyBitConverter.IntoBytes(value, this.Buf, 0x1F1, 15, 1);
            }
        }

        /// <summary>
        /// Checks for change, patches the bit, flushes, then notifies both the bool and int views.
        /// </summary>
        public bool Bool_B15_1F1
        {
            get { return this.B15_1F1 == 1 ? true : false; }
            set
            {
                if (this.Bool_B15_1F1 == value) return;

                this.B15_1F1 = value ? 1 : 0;
                this.WriteData();

                this.OnPropertyChanged("Bool_B15_1F1");
                this.OnPropertyChanged("B15_1F1");
            }
        }

        #endregion // b15_1F1

        #region 格(+0x1F1)

        /// <summary>
        /// Three bits from bit 12 of the 0x1F1 word, used as an index into BUSYOU_KAKU_NAME.
        /// </summary>
        public int KakuID
        {
            get { return MyBitConverter.ToInt32(this.Buf, 0x1F1, 12, 3); }
            set
            {
                MyBitConverter.IntoBytes(value, this.Buf, 0x1F1, 12, 3);
                this.WriteData();
                this.OnPropertyChanged("KakuID");
                this.OnPropertyChanged("KakuName");
            }
        }

        public string KakuName
        {
            get { return Reference.BUSYOU_KAKU_NAME[this.KakuID]; }
            set
            {
                if (this.KakuName == value)
                {
                    return;
                }

                int id = Array.FindIndex(Reference.BUSYOU_KAKU_NAME, d => d == value);
                if (id < 0) return;
                this.KakuID = id;
            }
        }

        #endregion // 格(+0x1F1)

        #region 声(+0x1F1)

        /// <summary>
        /// Five bits from bit 7, used as an index into KOE_TYPE_NAME.
        /// </summary>
        public int KoeTypeID
        {
            get { return MyBitConverter.ToInt32(this.Buf, 0x1F1, 7, 5); }
            set
            {
                MyBitConverter.IntoBytes(value, this.Buf, 0x1F1, 7, 5);
                this.WriteData();
                this.OnPropertyChanged("KoeTypeID");
                this.OnPropertyChanged("KoeTypeName");
            }
        }

        public string KoeTypeName
        {
            get { return Reference.KOE_TYPE_NAME[this.KoeTypeID]; }
            set
            {
                if (this.KoeTypeName == value)
                {
                    return;
                }
                int id = Array.FindIndex(Reference.KOE_TYPE_NAME, d => d == value);
                if (id < 0) return;
                this.KoeTypeID = id;
            }
        }

        #endregion // 声(+0x1F1)

        #region 傷病(+0x1F1)

        /// <summary>
        /// Three bits from bit 4, used as an index into SYOUBYOU_NAME.
        /// </summary>
        public int SyoubyouID
        {
            get { return MyBitConverter.ToInt32(this.Buf, 0x1F1, 4, 3); }
            set
            {
                MyBitConverter.IntoBytes(value, this.Buf, 0x1F1, 4, 3);
                this.WriteData();
                this.OnPropertyChanged("SyoubyouID");
                this.OnPropertyChanged("SyoubyouName");
            }
        }

        public string SyoubyouName
        {
            get { return Reference.SYOUBYOU_NAME[this.SyoubyouID]; }
            set
            {
                if (this.SyoubyouName == value)
                {
                    return;
                }
                int id = Array.FindIndex(Reference.SYOUBYOU_NAME, d => d == value);
                if (id < 0) return;
                this.SyoubyouID = id;
            }
        }

        #endregion // 傷病(+0x1F1)

        #region 出自(+0x1F1)

        /// <summary>
        /// The lowest four bits of the 0x1F1 word, used as an index into SYUTSUJI_NAME.
        /// </summary>
        public int SyutsujiID
        {
            get { return MyBitConverter.ToInt32(this.Buf, 0x1F1, 0, 4); }
            set
            {
                MyBitConverter.IntoBytes(value, this.Buf, 0x1F1, 0, 4);
                this.WriteData();
                this.OnPropertyChanged("SyutsujiID");
                this.OnPropertyChanged("SyutsujiName");
            }
        }

        public string SyutsujiName
        {
            get { return Reference.SYUTSUJI_NAME[this.SyutsujiID]; }
            set
            {
                if (this.SyutsujiName == value)
                {
                    return;
                }
                int id = Array.FindIndex(Reference.SYUTSUJI_NAME, d => d == value);
                if (id < 0) return;
                this.SyutsujiID = id;
            }
        }

        #endregion // 出自(+0x1F1)

        #region 必要忠誠(+0x1F3)

        /// <summary>
        /// Five bits from bit 11 at 0x1F3. An unchanged or negative value is rejected by re-raising
        /// the notification, so the view shows the stored value again. ChuuseiDisp is refreshed
        /// because it subtracts this value.
        /// </summary>
        public int HitsuyouChuusei
        {
            get { return MyBitConverter.ToInt32(this.Buf, 0x1F3, 11, 5); }
            set
            {
                if (this.HitsuyouChuusei == value)
                {
                    this.OnPropertyChanged("HitsuyouChuusei");
                    return;
                }
                if (value < 0)
                {
                    this.OnPropertyChanged("HitsuyouChuusei");
                    return;
                }

                MyBitConverter.IntoBytes(value, this.Buf, 0x1F3, 11, 5);
                this.WriteData();

                this.OnPropertyChanged("HitsuyouChuusei");
                this.OnPropertyChanged("ChuuseiDisp");
            }
        }

        #endregion // 必要忠誠(+0x1F3)

        #region 士道(+0x1F3)

        /// <summary>
        /// Bits 7–10 of the word at 0x1F3, between HitsuyouChuusei and the seven single-bit flags.
        /// The buffer is flushed twice, once before and once after the notifications.
        /// </summary>
        public int ShidouID
        {
            get { return MyBitConverter.ToInt32(this.Buf, 0x1F3, 7, 4); }
            set
            {
                MyBitConverter.IntoBytes(value, this.Buf, 0x1F3, 7, 4);
                this.WriteData();

                this.OnPropertyChanged("ShidouID");
                this.OnPropertyChanged("ShidouName");
                this.WriteData();
            }
        }

        public string ShidouName
        {
            get { return Reference.SHIDOU_NAME[this.ShidouID]; }
            set
            {
                if (this.ShidouName == value)
                {
                    return;
                }
                int id = Array.FindIndex(Reference.SHIDOU_NAME, d => d == value);
                if (id < 0) return;
                this.ShidouID = id;
            }
        }

        #endregion // 士道(+0x1F3)

        #region b6_1F3(+0x1F3)

        /// <summary>
        /// Each B0n_1F3 and B0n_1F5 pair splits the work. The int property patches one bit in Buf
        /// only. The Bool wrapper checks for change, notifies, then writes the whole buffer
        /// directly through Debug.WriteProcessMemory. If the process cannot be opened, the bit
        /// changes in Buf only.
        /// </summary>
        public int B06_1F3
        {
            get { return MyBitConverter.ToInt32(this.Buf, 0x1F3, 6); }
            set { MyBitConverter.IntoBytes(value, this.Buf, 0x1F3, 6, 1); }
        }

        public bool Bool_B06_1F3
        {
            get { return this.B06_1F3 == 1 ? true : false; }
            set
            {
                if (this.Bool_B06_1F3 == value) return;
                this.B06_1F3 = value ? 1 : 0;
                this.OnPropertyChanged("Bool_B06_1F3");
                this.OnPropertyChanged("B06_1F3");
                // The whole Buf is written, so any other pending Buf edits go out together with
                // this bit.
                if (Process.Open() == IntPtr.Zero) return;
                Debug.WriteProcessMemory(Process.Handle, this.Address, this.Buf);
            }
        }

        #endregion // b6_1F3

        #region b5_1F3(+0x1F3)

        public int B05_1F3
        {
            get { return MyBitConverter.ToInt32(this.Buf, 0x1F3, 5); }
            set { MyBitConverter.IntoBytes(value, this.Buf, 0x1F3, 5, 1); }
        }

        public bool Bool_B05_1F3
        {
            get { return this.B05_1F3 == 1 ? true : false; }
            set
            {
                if (this.Bool_B05_1F3 == value) return;
                this.B05_1F3 = value ? 1 : 0;
                this.OnPropertyChanged("Bool_B05_1F3");
                this.OnPropertyChanged("B05_1F3");
                if (Process.Open() == IntPtr.Zero) return;
                Debug.WriteProcessMemory(Process.Handle, this.Address, this.Buf);
            }
        }

        #endregion // b5_1F3(+0x1F3)

        #region b4_1F3(+0x1F3)

        public int B04_1F3
        {
            get { return MyBitConverter.ToInt32(this.Buf, 0x1F3, 4); }
            set
            {
                MyBitConverter.IntoBytes(value, this.Buf, 0x1F3, 4, 1);
            }
        }

        public bool Bool_B04_1F3
        {
            get { return this.B04_1F3 == 1 ? true : false; }
            set
            {
                if (this.Bool_B04_1F3 == value) return;

                this.B04_1F3 = value ? 1 : 0;
                this.OnPropertyChanged("Bool_B04_1F3");
                this.OnPropertyChanged("B04_1F3");
                if (Process.Open() == IntPtr.Zero) return;
                Debug.WriteProcessMemory(Process.Handle, this.Address, this.Buf);
            }
        }

        #endregion // b4_1F3(+0x1F3)

        #region b3_1F3(+0x1F3)

        public int B03_1F3
        {
            get { return MyBitConverter.ToInt32(this.Buf, 0x1F3, 3); }
            set
            {
                MyBitConverter.IntoBytes(value, this.Buf, 0x1F3, 3, 1);
            }
        }

        public bool Bool_B03_1F3
        {
            get { return this.B03_1F3 == 1 ? true : false; }
            set
            {
                if (this.Bool_B03_1F3 == value) return;

                this.B03_1F3 = value ? 1 : 0;
                this.OnPropertyChanged("Bool_B03_1F3");
                this.OnPropertyChanged("B03_1F3");
                if (Process.Open() == IntPtr.Zero) return;
                Debug.WriteProcessMemory(Process.Handle, this.Address, this.Buf);
            }
        }

        #endregion // b3_1F3

        #region b2_1F3

        public int B02_1F3
        {
            get { return MyBitConverter.ToInt32(this.Buf, 0x1F3, 2); }
            set
            {
                MyBitConverter.IntoBytes(value, this.Buf, 0x1F3, 2, 1);
            }
        }

        public bool Bool_B02_1F3
        {
            get { return this.B02_1F3 == 1 ? true : false; }
            set
            {
                if (this.Bool_B02_1F3 == value) return;

                this.B02_1F3 = value ? 1 : 0;
                this.OnPropertyChanged("Bool_B02_1F3");
                this.OnPropertyChanged("B02_1F3");
                if (Process.Open() == IntPtr.Zero) return;
                Debug.WriteProcessMemory(Process.Handle, this.Address, this.Buf);
            }
        }

        #endregion // b2_1F3

        #region b1_1F3(+0x1F3)

        public int B01_1F3
        {
            get { return MyBitConverter.ToInt32(this.Buf, 0x1F3, 1); }
            set
            {
                MyBitConverter.IntoBytes(value, this.Buf, 0x1F3, 1, 1);
            }
        }

        public bool Bool_B01_1F3
        {
            get { return this.B01_1F3 == 1 ? true : false; }
            set
            {
                if (this.Bool_B01_1F3 == value) return;

                this.B01_1F3 = value ? 1 : 0;
                this.OnPropertyChanged("Bool_B01_1F3");
                this.OnPropertyChanged("B01_1F3");

                if (Process.Open() == IntPtr.Zero) return;
                Debug.WriteProcessMemory(Process.Handle, this.Address, this.Buf);
            }
        }

        #endregion // b1_1F3(+0x1F3)

        #region b0_1F3(+0x1F3)

        public int B00_1F3
        {
            get { return MyBitConverter.ToInt32(this.Buf, 0x1F3, 0); }
            set
            {
                MyBitConverter.IntoBytes(value, this.Buf, 0x1F3, 0, 1);
            }
        }

        public bool Bool_B00_1F3
        {
            get { return this.B00_1F3 == 1 ? true : false; }
            set
            {
                if (this.Bool_B00_1F3 == value) return;
                this.B00_1F3 = value ? 1 : 0;
                this.OnPropertyChanged("Bool_B00_1F3");
                this.OnPropertyChanged("B00_1F3");

                if (Process.Open() == IntPtr.Zero) return;
                Debug.WriteProcessMemory(Process.Handle, this.Address, this.Buf);
            }
        }
        #endregion // b0_1F3(+0x1F3)

        #region b7_1F5(+0x1F5)

        /// <summary>
        /// The byte at 0x1F5 is handled as eight independent flags. GetTitle and ToString list them
        /// from bit 7 down to bit 0.
        /// </summary>
        public int B07_1F5
        {
            get { return MyBitConverter.ToInt32(this.Buf, 0x1F5, 7); }
            set
            {
                MyBitConverter.IntoBytes(value, this.Buf, 0x1F5, 7, 1);
            }
        }

        public bool Bool_B07_1F5
        {
            get { return this.B07_1F5 == 1 ? true : false; }
            set
            {
                if (this.Bool_B07_1F5 == value) return;

                this.B07_1F5 = value ? 1 : 0;
                this.OnPropertyChanged("Bool_B07_1F5");
                this.OnPropertyChanged("B07_1F5");
                if (Process.Open() == IntPtr.Zero) return;
                Debug.WriteProcessMemory(Process.Handle, this.Address, this.Buf);
            }
        }

        #endregion // b7_1F5(+0x1F5)

        #region b6_1F5(+0x1F5)

        public int B06_1F5
        {
            get { return MyBitConverter.ToInt32(this.Buf, 0x1F5, 6); }
            set
            {
                MyBitConverter.IntoBytes(value, this.Buf, 0x1F5, 6, 1);
            }
        }

        public bool Bool_B06_1F5
        {
            get { return this.B06_1F5 == 1 ? true : false; }
            set
            {
                if (this.Bool_B06_1F5 == value) return;

                this.B06_1F5 = value ? 1 : 0;
                this.OnPropertyChanged("Bool_B06_1F5");
                this.OnPropertyChanged("B06_1F5");
                if (Process.Open() == IntPtr.Zero) return;
                Debug.WriteProcessMemory(Process.Handle, this.Address, this.Buf);
            }
        }

        #endregion // b6_1F5(+0x1F5)

        #region b5_1F5(+0x1F5)

        public int B05_1F5
        {
            get { return MyBitConverter.ToInt32(this.Buf, 0x1F5, 5); }
            set
            {
                MyBitConverter.IntoBytes(value, this.Buf, 0x1F5, 5, 1);
            }
        }

        public bool Bool_B05_1F5
        {
            get { return this.B05_1F5 == 1 ? true : false; }
            set
            {
                if (this.Bool_B05_1F5 == value) return;

                this.B05_1F5 = value ? 1 : 0;
                this.OnPropertyChanged("Bool_B05_1F5");
                this.OnPropertyChanged("B05_1F5");
                if (Process.Open() == IntPtr.Zero) return;
                Debug.WriteProcessMemory(Process.Handle, this.Address, this.Buf);
            }
        }

        #endregion // b5_1F5(+0x1F5)

        #region b4_1F5(+0x1F5)

        public int B04_1F5
        {
            get { return MyBitConverter.ToInt32(this.Buf, 0x1F5, 4); }
            set
            {
                MyBitConverter.IntoBytes(value, this.Buf, 0x1F5, 4, 1);
            }
        }

        public bool Bool_B04_1F5
        {
            get { return this.B04_1F5 == 1 ? true : false; }
            set
            {
                if (this.Bool_B04_1F5 == value) return;

                this.B04_1F5 = value ? 1 : 0;
                this.OnPropertyChanged("Bool_B04_1F5");
                this.OnPropertyChanged("B04_1F5");
                if (Process.Open() == IntPtr.Zero) return;
                Debug.WriteProcessMemory(Process.Handle, this.Address, this.Buf);
            }
        }

        #endregion // b4_1F5(+0x1F5)

        #region b3_1F5(+0x1F5)

        public int B03_1F5
        {
            get { return MyBitConverter.ToInt32(this.Buf, 0x1F5, 3); }
            set
            {
                MyBitConverter.IntoBytes(value, this.Buf, 0x1F5, 3, 1);
            }
        }

        public bool Bool_B03_1F5
        {
            get { return this.B03_1F5 == 1 ? true : false; }
            set
            {
                if (this.Bool_B03_1F5 == value) return;
                this.B03_1F5 = value ? 1 : 0;
                this.OnPropertyChanged("Bool_B03_1F5");
                this.OnPropertyChanged("B03_1F5");
                if (Process.Open() == IntPtr.Zero) return;
                Debug.WriteProcessMemory(Process.Handle, this.Address, this.Buf);
            }
        }

        #endregion // b3_1F5(+0x1F5)

        #region b2_1F5(+0x1F5)

        public int B02_1F5
        {
            get { return MyBitConverter.ToInt32(this.Buf, 0x1F5, 2); }
            set
            {
                MyBitConverter.IntoBytes(value, this.Buf, 0x1F5, 2, 1);
            }
        }

        public bool Bool_B02_1F5
        {
            get { return this.B02_1F5 == 1 ? true : false; }
            set
            {
                if (this.Bool_B02_1F5 == value) return;

                this.B02_1F5 = value ? 1 : 0;
                this.OnPropertyChanged("Bool_B02_1F5");
                this.OnPropertyChanged("B02_1F5");
                if (Process.Open() == IntPtr.Zero) return;
                Debug.WriteProcessMemory(Process.Handle, this.Address, this.Buf);
            }
        }

        #endregion // b2_1F5(+0x1F5)

        #region b1_1F5(+0x1F5)

        public int B01_1F5
        {
            get { return MyBitConverter.ToInt32(this.Buf, 0x1F5, 1); }
            set
            {
                MyBitConverter.IntoBytes(value, this.Buf, 0x1F5, 1, 1);
            }
        }

        public bool Bool_B01_1F5
        {
            get { return this.B01_1F5 == 1 ? true : false; }
            set
            {
                if (this.Bool_B01_1F5 == value) return;

                this.B01_1F5 = value ? 1 : 0;
                this.OnPropertyChanged("Bool_B01_1F5");
                this.OnPropertyChanged("B01_1F5");
                if (Process.Open() == IntPtr.Zero) return;
                Debug.WriteProcessMemory(Process.Handle, this.Address, this.Buf);
            }
        }

        #endregion // b1_1F5(+0x1F5)

        #region b0_1F5(+0x1F5)

        public int B00_1F5
        {
            get { return MyBitConverter.ToInt32(this.Buf, 0x1F5, 0); }
            set
            {
                MyBitConverter.IntoBytes(value, this.Buf, 0x1F5, 0, 1);
            }
        }

        public bool Bool_B00_1F5
        {
            get { return this.B00_1F5 == 1 ? true : false; }
            set
            {
                if (this.Bool_B00_1F5 == value) return;

                this.B00_1F5 = value ? 1 : 0;
                this.OnPropertyChanged("Bool_B00_1F5");
                this.OnPropertyChanged("B00_1F5");
                if (Process.Open() == IntPtr.Zero) return;
                Debug.WriteProcessMemory(Process.Handle, this.Address, this.Buf);
            }
        }

        #endregion // b0_1F5(+0x1F5)

        #region Byte_1F6(+0x1F6)

        /// <summary>
        /// Raw byte with no equality check. The cast keeps the low 8 bits of value, and the buffer
        /// is written directly instead of through WriteData.
        /// </summary>
        public int Byte_1F6
        {
            get { return this.Buf[0x1F6]; }
            set
            {
                this.Buf[0x1F6] = (byte)value;
                this.OnPropertyChanged("Byte_1F6");
                if (Process.Open() == IntPtr.Zero) return;
                Debug.WriteProcessMemory(Process.Handle, this.Address, this.Buf);
            }
        }

        #endregion // Byte_1F6(+0x1F6)

        #region Byte_1F7(+0x1F7)

        /// <summary>
        /// Whole-byte view of 0x1F7. IsLLKao is bit 2 of the same byte, so each setter notifies the
        /// other property.
        /// </summary>
        public int Byte_1F7
        {
            get { return this.Buf[0x1F7]; }
            set
            {
                this.Buf[0x1F7] = (byte)value;
                this.WriteData();
                this.OnPropertyChanged("Byte_1F7");
                this.OnPropertyChanged("IsLLKao");
            }
        }

        /// <summary>
        /// Checks for change, then sets or clears only bit 2 and flushes the record.
        /// </summary>
        public bool IsLLKao
        {
            get { return MyBitConverter.ToBool(this.Buf, 0x1F7, 2); }
            set
            {
                if (this.IsLLKao == value) return;
                MyBitConverter.IntoBytes((value ? 1 : 0), this.Buf, 0x1F7, 2, 1);
                this.WriteData();
                this.OnPropertyChanged("IsLLKao");
                this.OnPropertyChanged("Byte_1F7");
            }
        }

        #endregion // Byte_1F7(+0x1F7)
        #region SeiryokuOrGundanSeiryokuID

        /// <summary>
        /// Returns the larger of the two IDs, taking GundanSeiryokuID on a tie. For example,
        /// SeiryokuID 3 with GundanSeiryokuID 7 gives 7, while 9 with 7 gives 9.
        /// </summary>
        public int SeiryokuOrGundanSeiryokuID
        {
            get
            {
                if (this.SeiryokuID <= this.GundanSeiryokuID)
                {
                    return this.GundanSeiryokuID;
                }
                else
                {
                    return this.SeiryokuID;
                }
            }
        }

        #endregion // SeiryokuOrGundanSeiryokuID

        #region SeiryokuOrGundanSeiryokuName

        /// <summary>
        /// Concatenates both names with no separator.
        /// </summary>
        public string SeiryokuOrGundanSeiryokuName
        {
            get
            {
                return this.SeiryokuName + this.GundanSeiryokuName;
            }
        }

        #endregion // SeiryokuOrGundanSeiryokuName

        #region ChichiName

        /// <summary>
        /// Looked up in BusyouNameTbl by address on every read, so it follows ChichiAddress edits
        /// at once.
        /// </summary>
        public string ChichiName
        {
            get
            {
                return Reference.BusyouNameTbl.GetSeiAndHonmyou(this.ChichiAddress);
            }
        }

        #endregion // ChichiName

        #region YoufuName

        public string YoufuName
        {
            get
            {
                return Reference.BusyouNameTbl.GetSeiAndHonmyou(this.YoufuAddress);
            }
        }

        #endregion // YoufuName

        #region HaigusyaName

        public string HaigusyaName
        {
            get
            {
                return Reference.BusyouNameTbl.GetSeiAndHonmyou(this.HaigusyaAddress);
            }
        }

        #endregion // HaigusyaName

        #region KuniName

        public string KuniName
        {
            get { return Reference.KuniTbl.GetNameByAddress(this.KuniAddress); }
        }

        #endregion // KuniName

        #region GundanchouName

        /// <summary>
        /// Leader name of the current gundan from GundanTbl; ToString pairs it with
        /// GundanSeiryokuName.
        /// </summary>
        public string GundanchouName
        {
            get
            {
                return Reference.GundanTbl.GetGundanchouName(this.GundanAddress);
            }
        }

        #endregion // GundanchouName

        #region GundanSeiryokuID

        /// <summary>
        /// Seiryoku ID of the current gundan, resolved by GundanTbl.
        /// </summary>
        public int GundanSeiryokuID
        {
            get { return Reference.GundanTbl.GetSeiryokuIDByAddress(this.GundanAddress); }
        }

        #endregion

        #region GundanSeiryokuName

        public string GundanSeiryokuName
        {
            get { return Reference.GundanTbl.GetSeiryokuName(this.GundanAddress); }
        }

        #endregion // GundanSeiryokuName

        #region Chuusei

        /// <summary>
        /// Clamps ChuuseiHoseiGoukei to the range -10..10 and adds 10, so the result always lies
        /// between 0 and 20. For example, a sum of 15 gives 20, -3 gives 7 and -25 gives 0.
        /// </summary>
        public int Chuusei
        {
            get
            {
                int hosei = this.ChuuseiHoseiGoukei;
                if (hosei < -10)
                {
                    hosei = -10;
                }
                else if (10 < hosei)
                {
                    hosei = 10;
                }
                return 10 + hosei;
            }
        }

        #endregion // Chuusei

        #region Nenrei

        /// <summary>
        /// Counts the birth year as age 1: DateNen 100 with Seinen 80 gives 21. The setter inverts
        /// this (100 - 21 + 1 = 80), rejects ages of 0 or less by re-raising the notification, and
        /// saves through Seinen.
        /// </summary>
        public int Nenrei
        {
            get
            {
                int result = Reference.DateNen - Seinen + 1;
                return result;
            }
            set
            {
                if (this.Nenrei == value) return;

                if (value <= 0)
                {
                    this.OnPropertyChanged("Nenrei");
                    return;
                }

                this.Seinen = (short)(Reference.DateNen - value + 1);
            }
        }

        #endregion // Nenrei

        #region Yomei

        /// <summary>
        /// Years left until Botsunen: Botsunen 130 with DateNen 100 gives 30. The setter stores
        /// DateNen + value through Botsunen and has no lower bound, so a negative value sets a year
        /// before the current one.
        /// </summary>
        public int Yomei
        {
            get
            {
                int result = this.Botsunen - Reference.DateNen;
                return result;
            }
            set
            {
                if (this.Yomei == value) return;

                this.Botsunen = (short)(Reference.DateNen + value);
            }
        }

        #endregion // Yomei

        #region Shikan

        /// <summary>
        /// Returns 0 while ShikanNen is 0. Otherwise it counts like Nenrei: ShikanNen 95 with
        /// DateNen 100 gives 6. The setter rejects values of 0 or less and saves through ShikanNen.
        /// </summary>
        public int Shikan
        {
            get
            {
                if (ShikanNen == 0) return 0;

                int result = Reference.DateNen - this.ShikanNen + 1;

                return result;
            }
            set
            {
                if (this.Shikan == value) return;

                if (value <= 0)
                {
                    this.OnPropertyChanged("Shikan");
                    return;
                }

                this.ShikanNen = Reference.DateNen - value + 1;
            }
        }

        #endregion // Shikan

        #region Syugi

        /// <summary>
        /// The getter returns the SyugiNameTbl entry for Souzou, but the setter expects numeric
        /// text. Text that does not parse as a byte, equals the current Souzou or exceeds 100 is
        /// rejected by re-raising the notification.
        /// </summary>
        public string Syugi
        {
            get
            {
                return Reference.SyugiNameTbl[(int)Souzou];
            }
            set
            {
                byte result;
                if (!byte.TryParse(value, out result))
                {
                    OnPropertyChanged("Syugi");
                    return;
                }
                if (result == Souzou)
                {
                    OnPropertyChanged("Syugi");
                    return;
                }
                if (100 < result)
                {
                    OnPropertyChanged("Syugi");
                    return;
                }
                Souzou = result;
            }
        }

        #endregion // Syugi

        #region GetNouryokuGoukei

        /// <summary>
        /// 能力出力用文字列を返します。
        /// </summary>
        public static string GetNouryokuGoukei(int nouryoku, int keiken)
        {
            // Integer division drops the remainder. Nouryoku 70 with keiken 250 gives k = 2 and
            // "72(+2)"; keiken 99 gives k = 0 and just "70". PadLeft(2) right-aligns one-digit
            // totals, as in " 8".
            int k = keiken / 100;
            string result = string.Empty;
            result = (nouryoku + k).ToString().PadLeft(2);
            if (k != 0) result += "(+" + k.ToString() + ")";
            return result;
        }

        #endregion // GetNouryokuGoukei

        #region TousotsuGoukei

        /// <summary>
        /// Shows base plus experience bonus, but the setter takes a new base value. Text that is
        /// not a signed byte, equals the current base or is negative is rejected by re-raising the
        /// notification. With base 70 and display "72(+2)", entering 72 sets the base to 72 and the
        /// display becomes "74(+2)".
        /// </summary>
        public string TousotsuGoukei
        {
            get
            {
                return GetNouryokuGoukei(this.Tousotsu, this.TousotsuKeiken);
            }
            set
            {
                sbyte result;
                if (!sbyte.TryParse(value, out result))
                {
                    OnPropertyChanged("TousotsuGoukei");
                    return;
                }
                if (result == Tousotsu)
                {
                    OnPropertyChanged("TousotsuGoukei");
                    return;
                }
                if (result < 0)
                {
                    OnPropertyChanged("TousotsuGoukei");
                    return;
                }
                this.Tousotsu = result;
            }
        }

        #endregion // TousotsuGoukei

        #region BuyuuGoukei

        /// <summary>
        /// Same parsing and rejection rules as TousotsuGoukei, applied to Buyuu.
        /// </summary>
        public string BuyuuGoukei
        {
            get
            {
                return GetNouryokuGoukei(this.Buyuu, this.BuyuuKeiken);
            }
            set
            {
                sbyte result;
                if (!sbyte.TryParse(value, out result))
                {
                    OnPropertyChanged("BuyuuGoukei");
                    return;
                }
                if (result == Buyuu)
                {
                    OnPropertyChanged("BuyuuGoukei");
                    return;
                }
                if (result < 0)
                {
                    OnPropertyChanged("BuyuuGoukei");
                    return;
                }
                this.Buyuu = result;
            }
        }

        #endregion // BuyuuGoukei

        #region ChiryakuGoukei

        /// <summary>
        /// Same rules as TousotsuGoukei, applied to Chiryaku.
        /// </summary>
        public string ChiryakuGoukei
        {
            get
            {
                return GetNouryokuGoukei(this.Chiryaku, this.ChiryakuKeiken);
            }
            set
            {
                sbyte result;
                if (!sbyte.TryParse(value, out result))
                {
                    OnPropertyChanged("ChiryakuGoukei");
                    return;
                }
                if (result == Chiryaku)
                {
                    OnPropertyChanged("ChiryakuGoukei");
                    return;
                }
                if (result < 0)
                {
                    OnPropertyChanged("ChiryakuGoukei");
                    return;
                }
                this.Chiryaku = result;
            }
        }

        #endregion // ChiryakuGoukei

        #region SeijiGoukei

        /// <summary>
        /// Same rules as TousotsuGoukei, applied to Seiji.
        /// </summary>
        public string SeijiGoukei
        {
            get
            {
                return GetNouryokuGoukei(this.Seiji, this.SeijiKeiken);
            }
            set
            {
                sbyte result;
                if (!sbyte.TryParse(value, out result))
                {
                    OnPropertyChanged("SeijiGoukei");
                    return;
                }
                if (result == Seiji)
                {
                    OnPropertyChanged("SeijiGoukei");
                    return;
                }
                if (result < 0)
                {
                    OnPropertyChanged("SeijiGoukei");
                    return;
                }
                this.Seiji = result;
            }
        }

        #endregion // SeijiGoukei

        #region Tokuseisu

        /// <summary>
        /// Plain counter that is not stored in Buf. SetData counts TokuseiArray entries equal to 1,
        /// and the MibunSyousaiID setter shifts it by one for each moved slot.
        /// </summary>
        public int Tokuseisuu
        {
            get { return this._tokuseisuu; }
            set
            {
                this._tokuseisuu = value;
                this.OnPropertyChanged("Tokuseisuu");
            }
        }

        #endregion // Tokuseisu

        #region ChuuseiDisp

        /// <summary>
        /// Signed margin of Chuusei over HitsuyouChuusei, padded to three characters: 12 - 9 gives
        /// " +3", 9 - 12 gives " -3", and equal values give "  0" because the third format section
        /// has no sign.
        /// </summary>
        public string ChuuseiDisp
        {
            get { return (this.Chuusei - this.HitsuyouChuusei).ToString("+#0;-#0;#0").PadLeft(3); }
        }

        #endregion // ChuuseiDisp

        #region SeiryokuID

        /// <summary>
        /// Table ID of the seiryoku stored directly in this record, as opposed to GundanSeiryokuID.
        /// </summary>
        public int SeiryokuID
        {
            get { return Reference.SeiryokuTbl.GetIDByAddress(this.SeiryokuAddress); }
        }

        #endregion // SeiryokuID

        #region SeiryokuName

        public string SeiryokuName
        {
            get { return Reference.SeiryokuTbl.GetNameByAddress(this.SeiryokuAddress); }
        }

        #endregion // SeiryokuName

        #region Name

        /// <summary>
        /// Name, NameYomi, Tsuusyou and TsuusyouYomi are filled once in SetData from BusyouNameTbl
        /// and are not refreshed when the text fields change.
        /// </summary>
        public string Name { get; private set; }

        #endregion // Name

        #region NameYomi

        public string NameYomi { get; private set; }

        #endregion // NameYomi

        #region Tsuusyou

        public string Tsuusyou { get; private set; }

        #endregion // Tsuusyou

        #region TsuusyouYomi

        public string TsuusyouYomi { get; private set; }

        #endregion // TsuusyouYomi

        #region KahouID

        /// <summary>
        /// Set once in SetData from KahouTbl.
        /// </summary>
        public int KahouID { get; private set; }

        #endregion // KahouID

        #region KahouName

        /// <summary>
        /// Set in SetData only when KahouID is positive; otherwise it is empty.
        /// </summary>
        public string KahouName { get; set; }

        #endregion // KahouName

        #region GundanSeiryokuAddress

        /// <summary>
        /// Seiryoku of the current gundan, or 0 when there is no gundan. IsIchimon, MibunSyousaiID
        /// and SyozokuHenkou key off this value.
        /// </summary>
        public int GundanSeiryokuAddress
        {
            get
            {
                if (this.GundanAddress == 0) return 0;
                return Reference.GundanTbl[this.GundanAddress].SeiryokuAddress;
            }
        }

        #endregion // GundanSeiryokuAddress

        #region KyotenSeiryokuAddress

        /// <summary>
        /// Follows castle, then gundan, then seiryoku; a missing castle or gundan gives 0.
        /// </summary>
        public int KyotenSeiryokuAddress
        {
            get
            {
                int gundanAddress = (this.KyotenAddress != 0) ? Reference.KyotenTbl[this.KyotenAddress].GundanAddress : 0;
                if (gundanAddress == 0) return 0;
                return Reference.GundanTbl[gundanAddress].SeiryokuAddress;
            }
        }

        #endregion // KyotenSeiryokuAddress

        #region ButaiAddress

        /// <summary>
        /// Nonzero only when the officer is located in a unit.
        /// </summary>
        public int ButaiAddress
        {
            get
            {
                if (this.SyozaiAddress == 0 || this.SyozaiType != (int)Reference.SyozaiName.部隊) return 0;
                return this.SyozaiAddress;
            }
        }

        #endregion // ButaiAddress

        #region ButaiSeiryokuAddress

        /// <summary>
        /// Follows unit, then gundan, then seiryoku; 0 when the officer is not in a unit.
        /// </summary>
        public int ButaiSeiryokuAddress
        {
            get
            {
                if (this.ButaiAddress == 0) return 0;
                return Reference.GundanTbl[Reference.ButaiTbl[this.ButaiAddress].GundanAddress].SeiryokuAddress;
            }
        }

        #endregion // ButaiSeiryokuAddress

        #region IsJousyu

        /// <summary>
        /// Compares this officer's address with the jousyu that KyotenTbl reports for the resolved
        /// castle.
        /// </summary>
        public bool IsJousyu
        {
            get
            {
                if (this.Address != Reference.KyotenTbl.GetJousyuAddressByAddress(this.KyotenAddress))
                    return false;
                else
                    return true;
            }
            set
            {
                if (value.Equals(this.IsJousyu))
                {
                    return;
                }
                // Dropping the post is refused: a true-to-false change only re-raises the
                // notification, so the post moves only when another officer takes the castle.
                // Taking it requires MibunID 通常 and a gundan.
                if (value.Equals(false) && this.IsJousyu)
                {
                    this.OnPropertyChanged("IsJousyu");
                    return;
                }
                if (value.Equals(true))
                {
                    if ((int)Reference.MibunName.通常 != this.MibunID || this.GundanAddress == 0)
                    {
                        this.OnPropertyChanged("IsJousyu");
                        return;
                    }
                }
                if (value.Equals(true))
                {
                    Kyoten kyoten = Reference.KyotenTbl[this.KyotenAddress];
                    if (kyoten != null)
                    {
                        // The castle's old jousyu is read before JousyuAddress is overwritten.
                        // After that its IsJousyu getter already yields false, so the
                        // oldJousyu.IsJousyu = false assignment returns at its equality check, and
                        // the explicit reset of its bonus does the real work.
                        int oldJousyuAddress = kyoten.JousyuAddress;
                        kyoten.JousyuAddress = this.Address;
                        // Officers with MibunSyousaiID 0 do not receive the jousyu bonus.
                        if (this.MibunSyousaiID != 0)
                        {
                            this.ChuuseiHoseiJousyu = Reference.ChuuseiHoseiJousyu;
                        }
                        Busyou oldJousyu = Reference.BusyouTbl[oldJousyuAddress];
                        if (oldJousyu != null)
                        {
                            oldJousyu.IsJousyu = false;
                            oldJousyu.ChuuseiHoseiJousyu = 0;
                            oldJousyu.OnPropertyChanged("IsJousyu");
                        }
                    }
                }
                else
                {
                    if (this.MibunSyousaiID != 0)
                    {
                        this.ChuuseiHoseiJousyu = 0;
                    }
                }
                this.OnPropertyChanged("IsJousyu");
            }
        }

        #endregion // IsJousyu

        #region IsBugyou

        /// <summary>
        /// Same rules as IsJousyu for the castle's BugyouAddress, but without any loyalty bonus.
        /// </summary>
        public bool IsBugyou
        {
            get
            {
                if (this.Address != Reference.KyotenTbl.GetBugyouAddressByAddress(this.KyotenAddress))
                    return false;
                else
                    return true;
            }
            set
            {
                if (value.Equals(this.IsBugyou))
                {
                    return;
                }
                if (value.Equals(false) && this.IsBugyou)
                {
                    this.OnPropertyChanged("IsBugyou");
                    return;
                }
                if (value.Equals(true))
                {
                    if ((int)Reference.MibunName.通常 != this.MibunID || this.GundanAddress == 0)
                    {
                        this.OnPropertyChanged("IsBugyou");
                        return;
                    }
                }
                if (value.Equals(true))
                {
                    Kyoten kyoten = Reference.KyotenTbl[this.KyotenAddress];
                    if (kyoten != null)
                    {
                        int oldBugyouAddress = kyoten.BugyouAddress;
                        kyoten.BugyouAddress = this.Address;
                        Busyou oldBugyou = Reference.BusyouTbl[oldBugyouAddress];
                        if (oldBugyou != null)
                        {
                            oldBugyou.IsBugyou = false;
                            oldBugyou.OnPropertyChanged("IsBugyou");
                        }
                    }
                }
                this.OnPropertyChanged("IsBugyou");
            }
        }

        #endregion // IsBugyou

        #region SyozokuKyotenID

        /// <summary>
        /// Uses SyozaiAddress as it stands rather than the resolved KyotenAddress.
        /// </summary>
        public int SyozokuKyotenID
        {
            get { return Reference.KyotenTbl.GetIDByAddress(this.SyozaiAddress); }
        }

        #endregion // SyozokuKyotenID

        #region ShinaiBusyouAddress

        /// <summary>
        /// Filled by SetData; it stays null when ShinaiBusyouNinzuu is 0.
        /// </summary>
        public int[] ShinaiBusyouAddress
        {
            get;
            private set;
        }

        #endregion // ShinaiBusyouAddress

        #region ShinaiBusyouName

        /// <summary>
        /// Names joined with 、 in list order; empty when there are none.
        /// </summary>
        public string ShinaiBusyouName
        {
            get;
            private set;
        }

        #endregion // ShinaiBusyouName

        #region KenoBusyouAddress

        /// <summary>
        /// Filled by SetData; it stays null when KenoBusyouNinzuu is 0.
        /// </summary>
        public int[] KenoBusyouAddress
        {
            get;
            private set;
        }

        #endregion // KenoBusyouAddress

        #region KenoBusyouName

        public string KenoBusyouName
        {
            get;
            private set;
        }

        #endregion // KenoBusyouName

        #region SenpouPtr

        /// <summary>
        /// Address of the link node found through SenpouIdxPtr. Its +8 holds the technique address
        /// that SenpouName writes.
        /// </summary>
        public int SenpouPtr
        {
            get;
            private set;
        }

        #endregion // SenpouPtr

        #region SenpouAddress

        /// <summary>
        /// Technique address read from SenpouPtr+8 at load time; it is not updated when SenpouName
        /// changes.
        /// </summary>
        public int SenpouAddress
        {
            get;
            private set;
        }

        #endregion // SenpouAddress

        #region ToujouKuniName

        /// <summary>
        /// Looked up from ToujouKuniAddress on each read.
        /// </summary>
        public string ToujouKuniName
        {
            get { return Reference.KuniTbl.GetNameByAddress(this.ToujouKuniAddress); }
        }

        #endregion // ToujouKuniName

        #region HahaName

        public string HahaName
        {
            get { return Reference.BusyouNameTbl.GetSeiAndHonmyou(this.HahaAddress); }
        }

        #endregion // HahaName

        #region SenpouName

        /// <summary>
        /// Resolves the technique by name and writes its address into the link node at SenpouPtr+8
        /// in game memory; Buf is not involved. The cached name and the notification change only
        /// when the process could be opened. SetData assigns through this setter, so loading an
        /// officer with techniques writes the same address back.
        /// </summary>
        public string SenpouName
        {
            get
            {
                return this._senpouName;
            }
            set
            {
                if (this._senpouName == value) return;

                Senpou senpou = Reference.SenpouTbl.GetDataByName(value);
                byte[] bArray = BitConverter.GetBytes(senpou.Address);
                // ▼テスト
                if (Process.Open() == IntPtr.Zero) return;
                Debug.WriteProcessMemory(Process.Handle, this.SenpouPtr + 8, bArray);
                // ▲テスト
                this._senpouName = value;
                this.OnPropertyChanged("SenpouName");
            }
        }

        #endregion // SenpouName

        #region IsIchimon

        /// <summary>
        /// Kinship test against the ruling officer of the gundan's seiryoku. It is false with no
        /// such seiryoku or a KetsuzokuID of -1. Otherwise it is true when this officer's or the
        /// spouse's KetsuzokuID equals the ruler's, when this officer's equals the ruler's spouse's
        /// or adoptive father's, or when this officer's or the spouse's adoptive father is the
        /// ruler.
        /// </summary>
        public bool IsIchimon
        {
            get
            {
                Seiryoku seiryoku = Reference.SeiryokuTbl[this.GundanSeiryokuAddress];
                if (this.KetsuzokuID == -1 || seiryoku == null) return false;

                // Without a spouse, the spouse values are -1 and 0.
                int haigusyaKetsuzokuID = (this.HaigusyaAddress != 0) ? Reference.BusyouTbl[this.HaigusyaAddress].KetsuzokuID : -1;
                int haigusyaYoufuAddress = (this.HaigusyaAddress != 0) ? Reference.BusyouTbl[this.HaigusyaAddress].YoufuAddress : 0;

                if (this.KetsuzokuID == seiryoku.TousyuKetsuzokuID ||
                    haigusyaKetsuzokuID == seiryoku.TousyuKetsuzokuID ||
                    this.KetsuzokuID == seiryoku.TousyuHaigusyaKetsuzokuID ||
                    this.KetsuzokuID == seiryoku.TousyuYoufuKetsuzokuID ||
                    this.YoufuAddress == seiryoku.TousyuAddress ||
                    haigusyaYoufuAddress == seiryoku.TousyuAddress) return true;

                return false;
            }
            set
            {
            }
        }

        #endregion // IsIchimon

        #region Sofu

        /// <summary>
        /// Filled by SetSofuAddress; 0 when there is no father.
        /// </summary>
        public int SofuAddress { get; private set; }

        #endregion // Sofu

        #region ShisonJisshisuu

        /// <summary>
        /// This and the other Shison members are filled by EditData; the lists stay null until it
        /// runs.
        /// </summary>
        public int ShisonJisshisuu
        {
            get;
            private set;
        }

        #endregion // ShisonJisshisuu

        #region ShisonJisshiAddressList

        public System.Collections.Generic.List<int> ShisonJisshiAddressList
        {
            get;
            private set;
        }

        #endregion // ShisonJisshiAddressList

        #region ShisonYoushisuu

        public int ShisonYoushisuu
        {
            get;
            private set;
        }

        #endregion // ShisonYoushisuu

        #region ShisonYoushiAddressList

        public System.Collections.Generic.List<int> ShisonYoushiAddressList
        {
            get;
            private set;
        }

        #endregion // ShisonYoushiAddressList

        #region ShisonMagosuu

        public int ShisonMagosuu
        {
            get;
            private set;
        }

        #endregion // ShisonMagosuu

        #region ShisonMagoAddressList

        public System.Collections.Generic.List<int> ShisonMagoAddressList
        {
            get;
            private set;
        }

        #endregion // ShisonMagoAddressList

        #region ShisonJisshiName

        public string ShisonJisshiName
        {
            get;
            private set;
        }

        #endregion // ShisonJisshiName

        #region ShisonYoushiName

        public string ShisonYoushiName
        {
            get;
            private set;
        }

        #endregion // ShisonYoushiName

        #region ShisonMagoName

        public string ShisonMagoName
        {
            get;
            private set;
        }

        #endregion // ShisonMagoName

        #region 任務中拠点アドレス

        /// <summary>
        /// Found by SetData only when SyozaiType is 任務中; 0 otherwise.
        /// </summary>
        public int NinmuchuuKyotenAddress
        {
            get;
            private set;
        }

        #endregion // 任務中拠点アドレス

        #region 編集用のプロパティ
        #region ToKyoten

        /// <summary>
        /// Staging fields: the KyotenName and SeiryokuAndGundanchouName setters fill one target and
        /// one flag. SyozokuHenkou reads them and clears all four before it changes anything.
        /// </summary>
        private Kyoten ToKyoten
        {
            get;
            set;
        }

        #endregion // ToKyoten

        #region ToGundan

        private Gundan ToGundan
        {
            get;
            set;
        }

        #endregion // ToGundan

        #region IsEditGundan

        private bool IsEditGundan
        {
            get;
            set;
        }

        #endregion // IsEditGundan

        #region IsEditKyoten

        private bool IsEditKyoten
        {
            get;
            set;
        }

        #endregion // IsEditKyoten

        #region NeedCheck

        /// <summary>
        /// When true, SyozokuHenkou validates the move and shows warnings. A caller can clear it to
        /// skip the checks for one call, since SyozokuHenkou sets it back to true when it runs to
        /// the end and SetData starts it at true.
        /// </summary>
        public bool NeedCheck
        {
            get;
            set;
        }

        #endregion // NeedCheck
        #endregion // 編集用のプロパティ

        #region SyozokuHenkou(所属を変更します)

        /// <summary>
        /// 所属を変更します
        /// </summary>
        private void SyozokuHenkou()
        {

            // Runs in five stages. It resolves the target castle and gundan from the staged
            // fields, snapshots every condition that later writes would change, and validates when
            // NeedCheck is set. It then moves this address between the game's linked index lists
            // according to MibunID, and finally repairs castle posts, gundan leaders, service date
            // and loyalty modifiers. Each refusal re-raises the bound display properties so the
            // view snaps back.
            int oldKyotenAddress, oldGundanAddress, newKyotenAddress, newGundanAddress;
            Kyoten oldKyoten, newKyoten;
            Gundan oldGundan, newGundan;

            #region 編集された所属先を取得

            // The old values come from the officer's current state, before anything is written.
            oldKyotenAddress = this.KyotenAddress;
            oldKyoten = Reference.KyotenTbl[this.KyotenAddress];
            oldGundanAddress = this.GundanAddress;
            oldGundan = Reference.GundanTbl[this.GundanAddress];

            newKyotenAddress = 0;
            newKyoten = null;
            newGundanAddress = 0;
            newGundan = null;

            if (this.IsEditGundan)
            {
                // 軍団のみ変更

                // ToGundanがnullの場合は所属拠点はoldKyotenのまま
                // 旧拠点がToGundanの拠点の場合はoldKyotenのまま
                // それ以外はToGundanの軍団長の拠点に変更
                this.IsEditGundan = false;

                // Gundan mode. A non-null target keeps the current castle when that castle already
                // belongs to the target gundan, or when MibunID is 姫 (&& binds first); otherwise
                // the officer moves to the castle of the target gundan's leader. A null target
                // keeps the castle and leaves newGundan null.
                newGundanAddress = (this.ToGundan != null) ? this.ToGundan.Address : 0;
                newGundan = this.ToGundan;
                if (this.ToGundan != null)
                {
                    if (oldKyoten != null && oldKyoten.GundanAddress == this.ToGundan.Address || (int)Reference.MibunName.姫 == this.MibunID)
                    {
                        newKyotenAddress = oldKyotenAddress;
                        newKyoten = oldKyoten;
                    }
                    else
                    {
                        newKyotenAddress = Reference.BusyouTbl[this.ToGundan.GundanchouAddress].KyotenAddress;
                        newKyoten = Reference.KyotenTbl[Reference.BusyouTbl[this.ToGundan.GundanchouAddress].KyotenAddress];
                    }
                }
                else
                {
                    newKyotenAddress = oldKyotenAddress;
                    newKyoten = oldKyoten;
                }
            }
            else if (this.IsEditKyoten)
            {
                // 拠点のみ変更

                // ToKyotenがnullでない場合は所属拠点を変更し、軍団はToKyoten.GundanAddressに変更
                // ToKyotenがnullの場合は軍団はoldGundanのまま
                this.IsEditKyoten = false;

                // Castle mode. A 姫 keeps newKyoten null; other officers take the target castle.
                // The gundan follows the castle's gundan only if the officer already had one or is
                // a 捕虜. A null target keeps the old gundan but leaves newKyoten null, which the
                // NeedCheck stage reports as having no castle.
                if (this.ToKyoten != null)
                {
                    if ((int)Reference.MibunName.姫 != this.MibunID)
                    {
                        newKyotenAddress = this.ToKyoten.Address;
                        newKyoten = this.ToKyoten;
                    }
                    if (oldGundan != null || (int)Reference.MibunName.捕虜 == this.MibunID)
                    {
                        newGundanAddress = this.ToKyoten.GundanAddress;
                        newGundan = Reference.GundanTbl[this.ToKyoten.GundanAddress];
                    }
                }
                else
                {
                    newGundanAddress = oldGundanAddress;
                    newGundan = oldGundan;
                }
            }
            else
            {
                // With neither flag set, old and new are the same, so the diff flags below are
                // false.
                newKyoten = oldKyoten;
                newKyotenAddress = oldKyotenAddress;
                newGundan = oldGundan;
                newGundanAddress = oldGundanAddress;
            }
            // The staging fields are cleared here, before validation, so a refused move never
            // carries into the next edit.
            this.ToKyoten = null;
            this.ToGundan = null;
            this.IsEditGundan = this.IsEditKyoten = false;
            #endregion // 編集された所属先を取得

            #region 所属に関する条件なので事前に取って置くもの

            // Captured now because GundanAddress, MibunID and the castle posts are rewritten
            // below, after which these values would describe the new state.
            Seiryoku oldGundanSeiryoku = Reference.SeiryokuTbl[this.GundanSeiryokuAddress];

            int newGundanSeiryokuAddress = (newGundan != null) ? newGundan.SeiryokuAddress : 0;
            Seiryoku newGundanSeiryoku = Reference.SeiryokuTbl[newGundanSeiryokuAddress];

            // isDaimyou means MibunSyousaiID 0, and isDaimyouOrKaShin adds the value 2; both stay
            // fixed for the whole call.
            bool isDaimyou = (this.MibunSyousaiID == 0) ? true : false;

            bool isDaimyouOrKaShin = (isDaimyou || this.MibunSyousaiID == 2) ? true : false;

            // The post flags refer to the old castle, so they still describe the posts the officer
            // is about to leave.
            bool isThisJousyu = (oldKyoten != null && this.Address == oldKyoten.JousyuAddress) ? true : false;
            bool isThisBugyou = (oldKyoten != null && this.Address == oldKyoten.BugyouAddress) ? true : false;

            // The three diff flags compare the objects the tables return for the old and new
            // addresses.
            bool diffSeiryoku1 = (oldGundanSeiryoku != newGundanSeiryoku) ? true : false;
            bool diffGundan = (oldGundan != newGundan) ? true : false;
            bool diffKyoten = (oldKyoten != newKyoten) ? true : false;

            // True only when the gundan changes and MibunSyousaiID is 2, since isDaimyouOrKaShin
            // without isDaimyou leaves that single value. The isDaimyou branch further down can
            // also set it.
            bool isGundanchoNeikome = (diffGundan && isDaimyou == false && isDaimyouOrKaShin) ? true : false;

            #endregion // 所属に関する条件なので事前に取って置くもの

            #region 警告メッセージ

            if (this.NeedCheck)
            {
                // Refuses MibunID values -1, 2, 5, 8 and 9 outright.
                if (-1 == this.MibunID || 2 == this.MibunID || 5 == this.MibunID || 8 == this.MibunID || 9 == this.MibunID)
                {
                    MessageBox.Show("身分「" + (Reference.MibunSyousaiName)this.MibunSyousaiID + "」の武将は所属・拠点変更できません。",
                                    "軍団・拠点変更「" + this.Name + "」", MessageBoxButton.OK, MessageBoxImage.Warning);
                    this.OnPropertyChanged("SeiryokuAndGundanchouName");
                    this.OnPropertyChanged("KyotenName");
                    return;
                }
                // Refuses by location: SyozaiType 0 unless 姫, 部隊 unless 捕虜, 任務中, and 15. Because
                // && binds before ||, each pair is one case.
                if (0 == this.SyozaiType && (int)Reference.MibunName.姫 != this.MibunID ||
                    (int)Reference.SyozaiName.部隊 == this.SyozaiType && (int)Reference.MibunName.捕虜 != this.MibunID ||
                    (int)Reference.SyozaiName.任務中 == this.SyozaiType || 15 == this.SyozaiType)
                {
                    MessageBox.Show("所在「" + (Reference.SyozaiName)this.SyozaiType + "」の武将は所属・拠点変更できません。",
                                    "軍団・拠点変更「" + this.Name + "」", MessageBoxButton.OK, MessageBoxImage.Warning);
                    this.OnPropertyChanged("SeiryokuAndGundanchouName");
                    this.OnPropertyChanged("KyotenName");
                    return;
                }
                // A move that ends with no castle is refused for everyone except a 姫.
                if (newKyoten == null && (int)Reference.MibunName.姫 != this.MibunID)
                {
                    MessageBox.Show("「所属拠点なし」にはできません。",
                                    "軍団・拠点変更「" + this.Name + "」", MessageBoxButton.OK, MessageBoxImage.Warning);
                    this.OnPropertyChanged("SeiryokuAndGundanchouName");
                    return;
                }
                // A 姫 may move only if she has a gundan and no spouse, and only to another
                // seiryoku. A move within the same seiryoku is dropped without a message.
                if ((int)Reference.MibunName.姫 == this.MibunID)
                {
                    if (oldGundan == null || this.HaigusyaAddress != 0)
                    {
                        MessageBox.Show("「無所属」や「既婚」の姫は所属変更できません。",
                                        "軍団・拠点変更「" + this.Name + "」", MessageBoxButton.OK, MessageBoxImage.Warning);
                        this.OnPropertyChanged("SeiryokuAndGundanchouName");
                        return;
                    }
                    if (!diffSeiryoku1)
                    {
                        this.OnPropertyChanged("SeiryokuAndGundanchouName");
                        return;
                    }
                }
                // An officer counted as isDaimyou may change gundan or castle only inside the same
                // seiryoku.
                if (diffSeiryoku1)
                {
                    if (isDaimyou)
                    {
                        MessageBox.Show("「大名」は他勢力へ所属・拠点変更できません。",
                                        "軍団・拠点変更「" + this.Name + "」", MessageBoxButton.OK, MessageBoxImage.Warning);
                        this.OnPropertyChanged("SeiryokuAndGundanchouName");
                        this.OnPropertyChanged("KyotenName");
                        return;
                    }
                }
                // A departing officer with MibunSyousaiID 2 may leave only while the old gundan
                // keeps at least one other 通常 officer. The scan covers the whole table and stops
                // at the first match.
                if (diffGundan)
                {
                    if (isGundanchoNeikome && !isDaimyou)
                    {
                        bool exist = false;
                        foreach (Busyou b in Reference.BusyouTbl.DataArray)
                        {
                            if (this.Address != b.Address && oldGundanAddress == b.GundanAddress && (int)Reference.MibunName.通常 == b.MibunID)
                            {
                                exist = true;
                                break;
                            }
                        }
                        if (!exist)
                        {
                            MessageBox.Show("軍団に他の武将がいません。軍団維持のため軍団・所属拠点変更できません。",
                                            "軍団・拠点変更「" + this.Name + "」", MessageBoxButton.OK, MessageBoxImage.Warning);
                            this.OnPropertyChanged("SeiryokuAndGundanchouName");
                            this.OnPropertyChanged("KyotenName");
                            return;
                        }
                    }
                }
            }
            #endregion // 警告メッセージ

            #region 各武将及び各軍団のインデックスデータの更新。
            // oldIndexData keeps the list the officer left. The jousyu repair below takes the old
            // castle's next jousyu from it.
            N14Tool.IndexType2Pointer oldIndexData = null, newIndexData = null;
            switch (this.MibunID)
            {
                // 通常: with a new gundan, the officer moves between the castles' KoudouKanouBusyou
                // lists only if the castle changed. Without a gundan, the officer moves into the
                // new castle's Rounin list and becomes 浪人 through the MibunID setter.
                // UpdateIndexData moves the entry, and the counts are copied from the resulting
                // list sizes.
                case (int)Reference.MibunName.通常:
                    if (newGundan != null)
                    {
                        if (oldKyotenAddress != newKyotenAddress)
                        {
                            oldIndexData = N14Tool.IndexType2Pointer.Create(oldKyoten.Ptr2_KoudouKanouBusyou);
                            newIndexData = N14Tool.IndexType2Pointer.Create(newKyoten.Ptr2_KoudouKanouBusyou);
                            N14Tool.UpdateIndexData(this.Address, oldIndexData, newIndexData);
                            oldKyoten.Ptr2_KoudouKanouBusyouCount = oldIndexData.Count;
                            newKyoten.Ptr2_KoudouKanouBusyouCount = newIndexData.Count;
                        }
                    }
                    else
                    {
                        oldIndexData = N14Tool.IndexType2Pointer.Create(oldKyoten.Ptr2_KoudouKanouBusyou);
                        newIndexData = N14Tool.IndexType2Pointer.Create(newKyoten.Ptr2_Rounin);
                        N14Tool.UpdateIndexData(this.Address, oldIndexData, newIndexData);
                        oldKyoten.Ptr2_KoudouKanouBusyouCount = oldIndexData.Count;
                        newKyoten.Ptr2_RouninCount = newIndexData.Count;
                        this.MibunID = (int)Reference.MibunName.浪人;
                    }
                    break;

                // 捕虜: only a move to another seiryoku frees the prisoner. The officer then leaves
                // the unit's 054 list for the new castle's KoudouKanouBusyou list, becomes 通常,
                // loses two modifiers and any SeiryokuAddress, and is placed at the new castle.
                // With no new gundan, nothing in this case changes.
                case (int)Reference.MibunName.捕虜:
                    if (!diffSeiryoku1)
                    {
                        this.OnPropertyChanged("SeiryokuAndGundanchouName");
                        this.OnPropertyChanged("KyotenName");
                        return;
                    }
                    Butai pButai = Reference.ButaiTbl[this.ButaiAddress];
                    if (newGundan != null)
                    {
                        oldIndexData = N14Tool.IndexType2Pointer.Create(pButai.Ptr2_054_Horyo);
                        newIndexData = N14Tool.IndexType2Pointer.Create(newKyoten.Ptr2_KoudouKanouBusyou);
                        N14Tool.UpdateIndexData(this.Address, oldIndexData, newIndexData);
                        pButai.Ptr2_054_HoryoCount = oldIndexData.Count;
                        newKyoten.Ptr2_KoudouKanouBusyouCount = newIndexData.Count;
                        this.MibunID = (int)Reference.MibunName.通常;
                        if (diffSeiryoku1)
                        {
                            this.ChuuseiHoseiHoryo = 0;
                            this.ChuuseiHoseiHoui = 0;
                        }
                        if (this.SeiryokuAddress != 0)
                        {
                            this.SeiryokuAddress = 0;
                        }
                        this.SyozaiType = (int)Reference.SyozaiName.城;
                        this.SyozaiAddress = newKyotenAddress;
                    }
                    break;

                // 浪人: joining a gundan moves the officer from Rounin to KoudouKanouBusyou and sets
                // 通常; otherwise only the castles' Rounin lists change.
                case (int)Reference.MibunName.浪人:
                    if (newGundan != null)
                    {
                        oldIndexData = N14Tool.IndexType2Pointer.Create(oldKyoten.Ptr2_Rounin);
                        newIndexData = N14Tool.IndexType2Pointer.Create(newKyoten.Ptr2_KoudouKanouBusyou);
                        N14Tool.UpdateIndexData(this.Address, oldIndexData, newIndexData);
                        oldKyoten.Ptr2_RouninCount = oldIndexData.Count;
                        newKyoten.Ptr2_KoudouKanouBusyouCount = newIndexData.Count;
                        this.MibunID = (int)Reference.MibunName.通常;
                    }
                    else
                    {
                        oldIndexData = N14Tool.IndexType2Pointer.Create(oldKyoten.Ptr2_Rounin);
                        newIndexData = N14Tool.IndexType2Pointer.Create(newKyoten.Ptr2_Rounin);
                        N14Tool.UpdateIndexData(this.Address, oldIndexData, newIndexData);
                        oldKyoten.Ptr2_RouninCount = oldIndexData.Count;
                        newKyoten.Ptr2_RouninCount = newIndexData.Count;
                    }
                    break;

                // 成人前: the minors list belongs to the seiryoku, so only a change of seiryoku
                // matters. A move to no seiryoku just removes the entry and updates the old count.
                case (int)Reference.MibunName.成人前:
                    if (diffSeiryoku1 && oldGundanSeiryoku != null)
                    {
                        if (newGundanSeiryoku != null)
                        {
                            oldIndexData = N14Tool.IndexType2Pointer.Create(oldGundanSeiryoku.Ptr2_00E0_SeijinmaeBusyou);
                            newIndexData = N14Tool.IndexType2Pointer.Create(newGundanSeiryoku.Ptr2_00E0_SeijinmaeBusyou);
                            N14Tool.UpdateIndexData(this.Address, oldIndexData, newIndexData);
                            oldGundanSeiryoku.Ptr2_00E0_SeijinmaeBusyouCount = oldIndexData.Count;
                            newGundanSeiryoku.Ptr2_00E0_SeijinmaeBusyouCount = newIndexData.Count;
                        }
                        else
                        {
                            oldIndexData = N14Tool.IndexType2Pointer.Create(oldGundanSeiryoku.Ptr2_00E0_SeijinmaeBusyou);
                            oldIndexData.RemoveByDataAddress(this.Address);
                            oldGundanSeiryoku.Ptr2_00E0_SeijinmaeBusyouCount = oldIndexData.Count;
                        }
                    }
                    break;

                // 姫: she moves between the two seiryokus' hime lists, her adoptive father becomes
                // the new ruler, and her gundan is redirected to the new seiryoku's
                // ChokkatsuGundan whatever gundan was picked.
                case (int)Reference.MibunName.姫:
                    if (!diffSeiryoku1)
                    {
                        this.OnPropertyChanged("SeiryokuAndGundanchouName");
                        this.OnPropertyChanged("KyotenName");
                        return;
                    }
                    if (oldGundan != null && newGundan != null && this.HaigusyaAddress == 0)
                    {
                        oldIndexData = N14Tool.IndexType2Pointer.Create(oldGundanSeiryoku.Ptr2_0104_Hime);
                        newIndexData = N14Tool.IndexType2Pointer.Create(newGundanSeiryoku.Ptr2_0104_Hime);
                        N14Tool.UpdateIndexData(this.Address, oldIndexData, newIndexData);
                        oldGundanSeiryoku.Ptr2_0104_HimeCount = oldIndexData.Count;
                        newGundanSeiryoku.Ptr2_0104_HimeCount = newIndexData.Count;
                        this.YoufuAddress = newGundanSeiryoku.TousyuAddress;
                        newGundanAddress = newGundanSeiryoku.ChokkatsuGundanAddress;
                        newGundan = Reference.GundanTbl[newGundanAddress];
                    }
                    else
                    {
                        this.OnPropertyChanged("SeiryokuAndGundanchouName");
                        this.OnPropertyChanged("KyotenName");
                        return;
                    }
                    break;

                // Other MibunID values move no lists. The display is refreshed and the remaining
                // stages still run.
                default:
                    this.OnPropertyChanged("SeiryokuAndGundanchouName");
                    this.OnPropertyChanged("KyotenName");
                    break;
            }
            // The location changes only if the castle changed; a move to no castle also clears
            // SyozaiType.
            if (diffKyoten)
            {
                this.SyozaiAddress = newKyotenAddress;
                if (newKyotenAddress == 0)
                {
                    this.SyozaiType = 0;
                }
            }
            #endregion // 各武将及び各軍団のインデックスデータの更新。
            #region 各武将及び各軍団の所属やステータスの設定。

            // The old castle's bugyou post is vacated when its holder leaves the castle.
            if (isThisBugyou)
            {
                if (diffKyoten)
                {
                    oldKyoten.BugyouAddress = 0;
                    this.OnPropertyChanged("IsBugyou");
                }
            }

            // A departing jousyu loses the bonus unless isDaimyou. The old castle's first
            // remaining list entry becomes jousyu and receives the shared bonus; a result of 0
            // leaves the castle without a jousyu and skips the bonus.
            if (isThisJousyu)
            {
                if (diffKyoten || newGundan == null && (int)Reference.MibunName.浪人 == this.MibunID)
                {
                    if (!isDaimyou) this.ChuuseiHoseiJousyu = 0;
                    oldKyoten.JousyuAddress = oldIndexData.GetFirstIndexDataAddress();
                    this.OnPropertyChanged("IsJousyu");
                    if (oldKyoten.JousyuAddress != 0)
                    {
                        Reference.BusyouTbl[oldKyoten.JousyuAddress].ChuuseiHoseiJousyu = Reference.ChuuseiHoseiJousyu;
                        Reference.BusyouTbl[oldKyoten.JousyuAddress].OnPropertyChanged("IsJousyu");
                    }
                }
            }


            // On arrival at another castle as 通常, the officer takes the jousyu post if it is
            // empty, if the gundan is unchanged and the officer counts as isDaimyouOrKaShin, or if
            // the seiryoku is unchanged and the officer counts as isDaimyou. The displaced jousyu
            // loses the bonus, and the newcomer gains it unless isDaimyou.
            if ((int)Reference.MibunName.通常 == this.MibunID && newGundan != null && newKyoten != null)
            {
                if (diffKyoten)
                {
                    bool changeFlag = false;
                    if (newKyoten.JousyuAddress == 0)
                    {
                        changeFlag = true;
                    }
                    else if (!diffGundan && isDaimyouOrKaShin)
                    {
                        changeFlag = true;
                    }
                    else if (!diffSeiryoku1 && isDaimyou)
                    {
                        changeFlag = true;
                    }

                    if (changeFlag)
                    {
                        if (newKyoten.JousyuAddress != 0)
                        {
                            Reference.BusyouTbl[newKyoten.JousyuAddress].ChuuseiHoseiJousyu = 0;
                            Reference.BusyouTbl[newKyoten.JousyuAddress].OnPropertyChanged("IsJousyu");
                        }
                        newKyoten.JousyuAddress = this.Address;
                        this.OnPropertyChanged("IsJousyu");
                        if (!isDaimyou)
                        {
                            this.ChuuseiHoseiJousyu = Reference.ChuuseiHoseiJousyu;
                        }
                    }
                }
            }



            // Gundan changes split three ways. For another seiryoku, the officer takes the new
            // gundan, and if isDaimyouOrKaShin, the old gundan gets a new leader from
            // GetShinGundanchou.
            if (diffGundan)
            {
                if (diffSeiryoku1)
                {
                    this.GundanAddress = newGundanAddress;
                    if (isDaimyouOrKaShin)
                    {
                        // 他勢力軍団の軍団長抜け対応
                        oldGundan.GundanchouAddress = Reference.BusyouTbl.GetShinGundanchou(oldGundanAddress);
                    }
                }
                else if (isDaimyou)
                {
                    // 移動先軍団の軍団長抜け対応
                    if (Reference.BusyouTbl[newGundan.GundanchouAddress] != null &&
                        Reference.BusyouTbl[newGundan.GundanchouAddress].KyotenAddress == newKyotenAddress)
                    {
                        // Within the same seiryoku as isDaimyou, the new gundan's leader is
                        // replaced only when that leader is stationed at the castle being taken
                        // over, and the notice flag is raised.
                        newGundan.GundanchouAddress = Reference.BusyouTbl.GetShinGundanchou(newGundanAddress);
                        isGundanchoNeikome = true;
                    }
                    // Same seiryoku and isDaimyou: the officer stays in the old gundan, and the
                    // new castle is pulled into it instead. The castle's entry moves from the new
                    // gundan's Ptr2_88_Kyoten list to the old one's, and both counts are copied
                    // from the list sizes.
                    newKyoten.GundanAddress = oldGundanAddress;
                    oldIndexData = N14Tool.IndexType2Pointer.Create(newGundan.Ptr2_88_Kyoten);
                    newIndexData = N14Tool.IndexType2Pointer.Create(oldGundan.Ptr2_88_Kyoten);
                    N14Tool.UpdateIndexData(newKyoten.Address, oldIndexData, newIndexData);
                    newGundan.Ptr2_88_KyotenCount = oldIndexData.Count;
                    oldGundan.Ptr2_88_KyotenCount = newIndexData.Count;

                    // Each entry of the pulled castle's KoudouKanouBusyou list whose DataAddress
                    // resolves in BusyouTbl gets the old gundan; unresolved entries are skipped.
                    if (newKyoten.Ptr2_KoudouKanouBusyouData != null)
                    {
                        foreach (N14Tool.IndexDataType2Pointer d in newKyoten.Ptr2_KoudouKanouBusyouData.IndexDataList)
                        {
                            Busyou busyou = Reference.BusyouTbl[d.DataAddress];
                            if (busyou != null)
                            {
                                busyou.GundanAddress = oldGundanAddress;
                            }
                        }
                    }
                    // Units sortied from the castle, and the officers in each unit's 048 list,
                    // move to the old gundan as well.
                    if (newKyoten.Ptr2_SyutsujinButaiData != null)
                    {
                        foreach (N14Tool.IndexDataType2Pointer d in newKyoten.Ptr2_SyutsujinButaiData.IndexDataList)
                        {
                            Butai butai = Reference.ButaiTbl[d.DataAddress];
                            if (butai != null)
                            {
                                butai.GundanAddress = oldGundanAddress;
                                foreach (N14Tool.IndexDataType2Pointer x in Reference.ButaiTbl[d.DataAddress].IndexType2_048_HenseiBusyou.IndexDataList)
                                {
                                    Busyou busyou = Reference.BusyouTbl[x.DataAddress];
                                    if (busyou != null)
                                    {
                                        busyou.GundanAddress = oldGundanAddress;
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Same seiryoku without isDaimyou: the officer simply joins the new gundan,
                    // and the old gundan gets a new leader when the officer counts as
                    // isDaimyouOrKaShin.
                    this.GundanAddress = newGundanAddress;
                    if (isDaimyouOrKaShin)
                    {
                        // 軍団長抜け対応
                        oldGundan.GundanchouAddress = Reference.BusyouTbl.GetShinGundanchou(oldGundanAddress);
                    }
                }
            }
            // Other officers' rows are not notified here, so the message asks the user to press
            // the 表示更新 button.
            if (isGundanchoNeikome)
            {
                MessageBox.Show("配下軍団の軍団長が変更されました。\n「表示更新」ボタンを押してください。", "軍団・拠点変更「" + this.Name + "」", MessageBoxButton.OK, MessageBoxImage.Warning);
            }

            // A change of seiryoku moves minor relatives along and restarts service. With no new
            // seiryoku the date is year 0, month 1, day 1, hour 0; otherwise it is the current
            // game date. Month, day and hour only patch Buf and reach memory with the next
            // WriteData, such as the one a following modifier reset makes when it changes a value.
            if (diffSeiryoku1)
            {
                if (oldGundanSeiryoku != null)
                {
                    this.SeijinmaeKetsuenIdou(oldGundanSeiryoku);
                }
                if (newGundanSeiryoku == null)
                {
                    this.ShikanNen = 0;
                    this.ShikanTsuki = 1;
                    this.ShikanNichi = 1;
                    this.ShikanJi = 0;
                }
                else
                {
                    this.ShikanNen = Reference.DateNen;
                    this.ShikanTsuki = Reference.DateTsuki;
                    this.ShikanNichi = Reference.DateNichi;
                    this.ShikanJi = Reference.DateJi;
                }
                // These seven modifiers are cleared on every change of seiryoku.
                this.ChuuseiHoseiKyuuteki = 0;
                this.ChuuseiHoseiHoryo = 0;
                this.ChuuseiHoseiHoui = 0;
                this.ChuuseiHoseiShikan = 0;
                this.ChuuseiHoseiIchimonka = 0;
                this.ChuuseiHoseiSeiryokukibo = 0;
                this.ChuuseiHoseiInkyo = 0;
            }

            // IsIchimon is now evaluated against the new gundan's seiryoku. Kin get the shared
            // ichimon bonus, plus an inkyo bonus of 10 if retired; everyone else loses the ichimon
            // bonus.
            if (this.IsIchimon)
            {
                this.ChuuseiHoseiIchimon = Reference.ChuuseiHoseiIchimon;
                if (this.IsInkyo)
                {
                    this.ChuuseiHoseiInkyo = 10;
                }
            }
            else
            {
                this.ChuuseiHoseiIchimon = 0;
            }

            this.OnPropertyChanged("IsIchimon");
            this.OnPropertyChanged("MibunSyousaiName");
            // Re-enables validation for the next edit.
            this.NeedCheck = true;
            #endregion // 各武将及び各軍団の所属やステータスの設定。
        }

        #region SeijinmaeKetsuenIdou(成人前血縁移動)

        /// <summary>
        /// 成人前血縁移動
        /// </summary>
        private void SeijinmaeKetsuenIdou(Seiryoku fromSeiryoku)
        {
            // Moves minors whose father, adoptive father, mother or spouse is this officer from
            // fromSeiryoku's minors list to the list of this officer's current gundan seiryoku.
            // SyozokuHenkou calls it after GundanAddress has been updated, so that seiryoku is the
            // destination.
            if (fromSeiryoku == null) return;
            N14Tool.IndexType2Pointer fromIndexData = N14Tool.IndexType2Pointer.Create(fromSeiryoku.Ptr2_00E0_SeijinmaeBusyou);
            // toIndexData stays null when this officer now has no gundan. Matching minors are then
            // removed from the old list and added nowhere.
            N14Tool.IndexType2Pointer toIndexData = this.GundanSeiryokuAddress != 0 ? N14Tool.IndexType2Pointer.Create(Reference.SeiryokuTbl[this.GundanSeiryokuAddress].Ptr2_00E0_SeijinmaeBusyou) : null;

            List<Busyou> ketsuenBusyouList = new List<Busyou>();
            List<N14Tool.IndexDataType2Pointer> ketsuenIndexDataList = new List<N14Tool.IndexDataType2Pointer>();

            // Matches are flagged with NeedDelete instead of being removed inside the loop, so the
            // indexes stay valid while iterating.
            for (int i = 0; i < fromIndexData.Count; i++)
            {
                Busyou seijinmaeBusyou = Reference.BusyouTbl[fromIndexData.IndexDataList[i].DataAddress];
                if (this.Address == seijinmaeBusyou.ChichiAddress || this.Address == seijinmaeBusyou.YoufuAddress ||
                    this.Address == seijinmaeBusyou.HahaAddress || this.Address == seijinmaeBusyou.HaigusyaAddress)
                {
                    ketsuenIndexDataList.Add(fromIndexData.IndexDataList[i]);
                    fromIndexData.IndexDataList[i].NeedDelete = true;
                    ketsuenBusyouList.Add(seijinmaeBusyou);
                }
            }

            // 移動する武将のパラメータ設定。
            foreach (Busyou b in ketsuenBusyouList)
            {
                // Each minor takes this officer's gundan and location, a fresh service date and
                // all-zero modifiers. The array reset flushes the minor's whole buffer, which also
                // carries the date parts that were only patched into Buf.
                b.GundanAddress = this.GundanAddress;
                b.SyozaiAddress = this.SyozaiAddress;
                if (this.GundanAddress == 0)
                {
                    b.ShikanNen = 0;
                    b.ShikanTsuki = 1;
                    b.ShikanNichi = 1;
                    b.ShikanJi = 0;
                }
                else
                {
                    b.ShikanNen = Reference.DateNen;
                    b.ShikanTsuki = Reference.DateTsuki;
                    b.ShikanNichi = Reference.DateNichi;
                    b.ShikanJi = Reference.DateJi;
                }
                b.ChuuseiHoseiArray = new sbyte[this.ChuuseiHoseiArray.Length];
            }

            // 過去の勢力から削除する。
            if (0 < fromIndexData.Count)
            {
                // The Count test above is taken before removal. After RemoveAll, the remaining
                // nodes are relinked with SetPreAndNextAddress and written back, and the
                // seiryoku's count is set from the new size.
                fromIndexData.IndexDataList.RemoveAll(d => d.NeedDelete);
                fromIndexData.SetPreAndNextAddress();
                fromIndexData.WriteData();
                fromSeiryoku.Ptr2_00E0_SeijinmaeBusyouCount = fromIndexData.Count;
            }
            if (toIndexData != null)
            {
                // The same entry objects are appended to the destination list, which is then
                // relinked, written, and its count updated.
                foreach (N14Tool.IndexDataType2Pointer d in ketsuenIndexDataList)
                {
                    toIndexData.IndexDataList.Add(d);
                }
                toIndexData.SetPreAndNextAddress();
                toIndexData.WriteData();
                Reference.SeiryokuTbl[this.GundanSeiryokuAddress].Ptr2_00E0_SeijinmaeBusyouCount = toIndexData.Count;
            }
        }

        #endregion // SeijinmaeKetsuenIdou(成人前血縁移動)

        #endregion // SyozokuHenkou(所属を変更します)

        #region コンストラクタ

        /// <summary>
        /// ID and Address must be set before SetData, which reads the record from Address.
        /// Process.Handle and the Reference tables that SetData uses must already be available.
        /// </summary>
        public Busyou(int address, int id)
        {
            this.ID = id;
            this.Address = address;
            this.SetData();
        }

        #endregion // コンストラクタ

        #region WriteData

        /// <summary>
        /// 読み込んだデータをゲームにセットします。
        /// </summary>
        public void WriteData()
        {
            // Sends the full Buf back to Address. When Process.Open returns zero, nothing is
            // written and no error is raised, so Buf and game memory then differ.
            if (Process.Open() == IntPtr.Zero) return;

            Debug.WriteProcessMemory(Process.Handle, this.Address, this.Buf);
        }

        #endregion // WriteData

        /// <summary>
        /// Reads the record and derives everything that is not computed on demand: mission castle,
        /// shared bonus defaults, names, heirloom, traits, technique, the two officer lists and
        /// Buf2. It does not open the process itself.
        /// </summary>
        private void SetData()
        {
            this.Buf = Debug.ReadProcessMemory(Process.Handle, this.Address, BusyouTable.Size);
            this.NeedCheck = true;
            // For 任務中 the castle is two pointers away. SyozaiAddress points to a block whose int
            // at +0x0C is another address, and the int at +0x20 of that second block is the
            // castle.
            if (this.SyozaiType == (int)Reference.SyozaiName.任務中)
            {
                byte[] buf1 = Debug.ReadProcessMemory(Process.Handle, this.SyozaiAddress, 0x10);
                int address = BitConverter.ToInt32(buf1, 0x0C);
                buf1 = Debug.ReadProcessMemory(Process.Handle, address, 0x24);
                this.NinmuchuuKyotenAddress = BitConverter.ToInt32(buf1, 0x20);
            }

            // Seeds the shared jousyu and ichimon bonus values from the first loaded officer with
            // a nonzero byte. The inkyo value is overwritten by every nonzero one, so the last one
            // loaded wins.
            if (this.ChuuseiHoseiJousyu != 0 && Reference.ChuuseiHoseiJousyu == 0)
            {
                Reference.ChuuseiHoseiJousyu = this.ChuuseiHoseiJousyu;
            }
            if (this.ChuuseiHoseiIchimon != 0 && Reference.ChuuseiHoseiIchimon == 0)
            {
                Reference.ChuuseiHoseiIchimon = this.ChuuseiHoseiIchimon;
            }
            if (this.ChuuseiHoseiInkyo != 0)
            {
                Reference.ChuuseiHoseiInkyo = this.ChuuseiHoseiInkyo;
            }

            // These name lookups run once here; the name properties keep these values afterwards.
            this.Name = Reference.BusyouNameTbl.GetSeiAndHonmyou(this.Address);
            this.NameYomi = Reference.BusyouNameTbl.GetSeiAndHonmyouYomi(this.Address);
            this.Tsuusyou = Reference.BusyouNameTbl.GetTsuusyou(this.Address);
            this.TsuusyouYomi = Reference.BusyouNameTbl.GetTsuusyouYomi(this.Address);

            this.KahouID = Reference.KahouTbl.GetIDByAddress(this.KahouAddress);
            // A KahouID of 0 or less leaves KahouName empty.
            this.KahouName = (0 < this.KahouID) ? Reference.KahouTbl[this.KahouAddress].ListName : string.Empty;

            // Each trait is two bits, four to a byte from 0x15C; for i = 5, j = 1 and k = 2 read
            // bits 2–3 of byte 0x15D. Only values equal to exactly 1 are counted in Tokuseisuu.
            this.TokuseiArray = new int[TokuseiTable.Count];
            this.Tokuseisuu = 0;
            for (int i = 0; i < this.TokuseiArray.Length; i++)
            {
                int j = i / 4;
                int k = i % 4 * 2;
                this.TokuseiArray[i] = MyBitConverter.ToInt32(this.Buf, 0x15C + j, k, 2);
                if (this.TokuseiArray[i] == 1)
                {
                    this.Tokuseisuu += 1;
                }
            }

            // Follows SenpouIdxPtr to the link node (SenpouPtr) and reads the technique address at
            // its +8. SenpouName is assigned through its setter.
            if (this.Senpousuu != 0)
            {
                byte[] bArray;
                bArray = Debug.ReadProcessMemory(Process.Handle, this.SenpouIdxPtr, 12);
                this.SenpouPtr = BitConverter.ToInt32(bArray, 0);
                bArray = Debug.ReadProcessMemory(Process.Handle, this.SenpouPtr, 12);
                this.SenpouAddress = BitConverter.ToInt32(bArray, 8);
                this.SenpouName = Reference.SenpouTbl.GetName(this.SenpouAddress);
            }

            // Separator for the joined name lists.
            string l = "、";
            //ShinaiBusyouAddress,ShinaiBusyouName
            if (this.ShinaiBusyouNinzuu != 0)
            {
                // Reads all ShinaiBusyouNinzuu pointers at once, then for each one reads a 12-byte
                // node whose int at +8 is an officer address. Names are appended with 、 between
                // them; ShinaiBusyouName starts null, which string.IsNullOrEmpty treats as empty
                // for the first name.
                this.ShinaiBusyouAddress = new int[this.ShinaiBusyouNinzuu];
                byte[] bArray;
                bArray = Debug.ReadProcessMemory(Process.Handle, this.ShinaiBusyouIdxPtr, 4 * this.ShinaiBusyouNinzuu);
                for (int i = 0; i < this.ShinaiBusyouNinzuu; i++)
                {
                    int ptr = BitConverter.ToInt32(bArray, 4 * i);
                    byte[] data = Debug.ReadProcessMemory(Process.Handle, ptr, 12);
                    this.ShinaiBusyouAddress[i] = BitConverter.ToInt32(data, 8);
                    this.ShinaiBusyouName += (string.IsNullOrEmpty(this.ShinaiBusyouName)) ? Reference.BusyouNameTbl.GetSeiAndHonmyou(this.ShinaiBusyouAddress[i]) : l + Reference.BusyouNameTbl.GetSeiAndHonmyou(this.ShinaiBusyouAddress[i]);
                }
            }
            else
            {
                this.ShinaiBusyouName = string.Empty;
            }
            if (this.KenoBusyouNinzuu != 0)
            {
                // Same two-level read as the Shinai list, for KenoBusyouIdxPtr.
                this.KenoBusyouAddress = new int[this.KenoBusyouNinzuu];
                byte[] bArray;
                bArray = Debug.ReadProcessMemory(Process.Handle, this.KenoBusyouIdxPtr, 4 * this.KenoBusyouNinzuu);
                for (int i = 0; i < this.KenoBusyouNinzuu; i++)
                {
                    int ptr = BitConverter.ToInt32(bArray, 4 * i);
                    byte[] data = Debug.ReadProcessMemory(Process.Handle, ptr, 12);
                    this.KenoBusyouAddress[i] = BitConverter.ToInt32(data, 8);
                    this.KenoBusyouName += (string.IsNullOrEmpty(this.KenoBusyouName)) ? Reference.BusyouNameTbl.GetSeiAndHonmyou(this.KenoBusyouAddress[i]) : l + Reference.BusyouNameTbl.GetSeiAndHonmyou(this.KenoBusyouAddress[i]);
                }
            }
            else
            {
                this.KenoBusyouName = string.Empty;
            }
            // Buf2 is read only when the pointer is set, so it stays null for records without one.
            if (this.Ptr_140 != 0) this.Buf2 = Debug.ReadProcessMemory(Process.Handle, this.Ptr_140, 112);

        }

        /// <summary>
        /// The grandfather is found through the father's own ChichiAddress. Every officer must
        /// already be in BusyouTbl, and EditData relies on each officer's SofuAddress having been
        /// set first.
        /// </summary>
        public void SetSofuAddress()
        {
            this.SofuAddress = (this.ChichiAddress != 0) ? Reference.BusyouTbl[this.ChichiAddress].ChichiAddress : 0;
        }

        #region EditData

        /// <summary>
        /// 編集用追加情報の取得
        /// </summary>
        public void EditData()
        {
            // Three full scans of BusyouTbl collect children by ChichiAddress, adoptive children
            // by YoufuAddress and grandchildren by SofuAddress. Records whose Sei is "ダミー" are
            // skipped in all three.
            this.ShisonJisshiAddressList = new List<int>();
            this.ShisonJisshisuu = 0;
            foreach (Busyou busyou in Reference.BusyouTbl.DataArray)
            {
                if (busyou.ChichiAddress == this.Address && busyou.Sei != "ダミー")
                {
                    this.ShisonJisshiAddressList.Add(busyou.Address);
                    this.ShisonJisshisuu += 1;
                }
            }

            this.ShisonYoushiAddressList = new List<int>();
            this.ShisonYoushisuu = 0;
            foreach (Busyou busyou in Reference.BusyouTbl.DataArray)
            {
                if (busyou.YoufuAddress == this.Address && busyou.Sei != "ダミー")
                {
                    this.ShisonYoushiAddressList.Add(busyou.Address);
                    this.ShisonYoushisuu += 1;
                }
            }

            this.ShisonMagoAddressList = new List<int>();
            this.ShisonMagosuu = 0;
            foreach (Busyou busyou in Reference.BusyouTbl.DataArray)
            {
                if (busyou.SofuAddress == this.Address && busyou.Sei != "ダミー")
                {
                    this.ShisonMagoAddressList.Add(busyou.Address);
                    this.ShisonMagosuu += 1;
                }
            }

            #region 実子等名
            // Each list is joined with 、, inserted only before the second and later names.
            this.ShisonJisshiName = string.Empty;
            foreach (int address in this.ShisonJisshiAddressList)
            {
                if (!string.IsNullOrEmpty(this.ShisonJisshiName)) this.ShisonJisshiName += "、";
                this.ShisonJisshiName += Reference.BusyouNameTbl.GetSeiAndHonmyou(address);
            }

            this.ShisonYoushiName = string.Empty;
            foreach (int address in this.ShisonYoushiAddressList)
            {
                if (!string.IsNullOrEmpty(this.ShisonYoushiName)) this.ShisonYoushiName += "、";
                this.ShisonYoushiName += Reference.BusyouNameTbl.GetSeiAndHonmyou(address);
            }

            this.ShisonMagoName = string.Empty;
            foreach (int address in this.ShisonMagoAddressList)
            {
                if (!string.IsNullOrEmpty(this.ShisonMagoName)) this.ShisonMagoName += "、";
                this.ShisonMagoName += Reference.BusyouNameTbl.GetSeiAndHonmyou(address);
            }
            #endregion // 実子等名
        }

        #endregion // EditData

        #region OnPropertyChanged

        /// <summary>
        /// Static no-op with the PropertyChangedEventHandler signature; nothing in this class calls
        /// it.
        /// </summary>
        public static void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
        }

        #endregion // OnPropertyChanged

        #region PropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises PropertyChanged for one property name, and does nothing when no handler is
        /// subscribed.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion // PropertyChanged

        #region GetTitle

        /// <summary>
        /// Builds the header row for ToString, one tab-separated column per value in the same
        /// order. Byte ranges with no named field get their hex offset as the header, such as "14A"
        /// and "14B".
        /// </summary>
        public static string GetTitle()
        {
            string s = string.Empty;
            char c = '\t';

            s += "ID" + c;
            s += "アドレス" + c;
            s += "姓名" + c;
            s += "姓名読み" + c;
            s += "列伝" + c;
            s += "名2" + c;
            s += "名2読み" + c;
            s += "一門" + c;
            s += "親愛武将" + c;
            s += "親愛人数" + c;
            s += "Int_100" + c;
            s += "嫌悪武将" + c;
            s += "嫌悪人数" + c;
            s += "Int_10C" + c;
            s += "戦法" + c;
            s += "戦法数" + c;
            s += "Int_118" + c;
            s += "家宝" + c;
            s += "父" + c;
            s += "養父" + c;
            s += "配偶者" + c;

            s += "国" + c;
            s += "軍団" + c;
            s += "勢力" + c;
            s += "所在" + c;
            s += "所在ID" + c;
            s += "Ptr_140" + c;
            s += "血族ID" + c;
            s += "Int16_146" + c;
            s += "顔グラID1" + c;
            // 0x14A and 0x14B lie between KaoguraID1 and KaoguraID2.
            for (int i = 0x14A; i < 0x14C; i++)
            {
                s += i.ToString("X2") + c;
            }
            s += "顔グラID2" + c;
            s += "生年" + c;
            s += "登場年" + c;
            s += "没年" + c;
            s += "相性" + c;
            s += "主義(創造力)" + c;
            s += "統率" + c;
            s += "武勇" + c;
            s += "知略" + c;
            s += "政治" + c;
            s += "義理" + c;
            // Byte 0x15B sits between Giri and the trait block.
            s += "15B" + c;

            // One column per trait ID, named from TokuseiTbl, matching the order of TokuseiArray.
            for (int i = 0; i < TokuseiTable.Count; i++)
            {
                s += Reference.TokuseiTbl.GetNameByID(i) + c;
            }

            // Bytes 0x174–0x177 between the trait block and ToujouKuniAddress.
            for (int i = 0x174; i < 0x178; i++)
            {
                s += i.ToString("X2") + c;
            }

            s += "登場国" + c;
            s += "母" + c;
            s += "統率経験" + c;
            s += "武勇経験" + c;
            s += "知略経験" + c;
            s += "政治経験" + c;

            s += "UK年" + c;
            s += "UK月" + c;
            s += "UK日" + c;
            s += "UK時" + c;
            s += "仕官年" + c;
            s += "仕官月" + c;
            s += "仕官日？" + c;
            s += "仕官時？" + c;
            s += "忠誠補正合計" + c;

            // One column per modifier name, in the same order as ChuuseiHoseiArray.
            for (int i = 0; i < Reference.CHUUSEI_HOSEI_NAME.Length; i++)
            {
                s += Reference.CHUUSEI_HOSEI_NAME[i] + "(忠誠補正)" + c;
            }

            for (int i = 0x1C4; i < 0x1C8; i++)
            {
                s += i.ToString("X2") + c;
            }

            s += "Ptr_1C8" + c;
            s += "Int_1CC" + c;

            for (int i = 0x1D0; i < 0x1D8; i++)
            {
                s += i.ToString("X2") + c;
            }

            s += "Ptr_1D8" + c;
            s += "Int_1DC" + c;

            for (int i = 0x1E0; i < 0x1E4; i++)
            {
                s += i.ToString("X2") + c;
            }

            s += "状態ID" + c;
            s += "I1_1E5" + c;
            s += "I1_1E6" + c;
            s += "I1_1E7" + c;

            s += "成長型ID" + c;

            for (int i = 0x1E9; i < 0x1F0; i++)
            {
                s += i.ToString("X2") + c;
            }

            s += "宗教" + c;

            s += "病死" + c;
            s += "性別" + c;
            s += "隠居" + c;
            s += "b15_1F1" + c;
            s += "格" + c;
            s += "声" + c;
            s += "傷病" + c;
            s += "出自" + c;

            s += "必要忠誠" + c;
            s += "士道" + c;
            // Flags are listed high bit first: b6 to b0 of 0x1F3, then b7 to b0 of 0x1F5.
            for (int i = 6; i >= 0; i--)
            {
                s += "b" + i.ToString() + "_1F3" + c;
            }
            for (int i = 7; i >= 0; i--)
            {
                s += "b" + i.ToString() + "_1F5" + c;
            }
            // One column per remaining byte, from 0x1F6 to the end of the record.
            for (int i = 0x1F6; i < BusyouTable.Size; i++)
            {
                s += i.ToString("X2") + c;
            }

            // Two empty columns, matching the two separators ToString inserts before the Buf2
            // bytes, which have no header.
            for (int i = 0; i < 2; i++)
            {
                s += c;
            }

            // Drops the trailing tab.
            return s.Remove(s.Length - 1);

        }

        #endregion // GetTitle

        #region ToString

        /// <summary>
        /// One dump row matching GetTitle. Zero values in the raw and pointer columns are left
        /// blank, so only set bytes stand out.
        /// </summary>
        public override string ToString()
        {
            string s = string.Empty;
            string t = "\t";

            s += this.ID + t;
            s += string.Format("{0:X8}", this.Address) + t;
            s += this.Sei + this.Mei + t;
            s += this.SeiYomi + " " + this.MeiYomi + t;
            s += this.Retsuden + t;
            s += this.Mei2 + t;
            s += this.MeiYomi2 + t;
            // IsIchimon is computed at this point, so a dump row depends on the current gundan and
            // seiryoku tables.
            s += this.IsIchimon + t;
            s += this.ShinaiBusyouName + t;
            // For a zero count the ternary yields t alone, which keeps the column but leaves it
            // blank.
            s += (this.ShinaiBusyouNinzuu == 0) ? t : this.ShinaiBusyouNinzuu + t;
            s += (this.Int_100 == 0) ? t : this.Int_100 + t;
            s += this.KenoBusyouName + t;
            s += (this.KenoBusyouNinzuu == 0) ? t : this.KenoBusyouNinzuu + t;
            s += (this.Int_10C == 0) ? t : this.Int_10C + t;

            s += this.SenpouName + t;

            s += (this.Senpousuu == 0) ? t : this.Senpousuu + t;
            s += (this.Int_118 == 0) ? t : this.Int_118 + t;

            s += this.KahouName + t;
            s += this.ChichiName + t;
            s += this.YoufuName + t;
            s += this.HaigusyaName + t;

            s += this.KuniName + t;
            s += this.GundanSeiryokuName + ":" + this.GundanchouName + t;
            s += this.SeiryokuName + t;
            s += this.SyozaiName + t;
            s += this.SyozaiType + t;
            s += (this.Ptr_140 == 0) ? t : this.Ptr_140.ToString("X8") + t;
            s += this.KetsuzokuID + t;
            s += this.Short146 + t;
            s += this.KaoguraID1 + t;
            for (int i = 0x14A; i < 0x14C; i++)
            {
                s += (this.Buf[i] != 0) ? this.Buf[i].ToString("X2") + t : t;
            }
            s += this.KaoguraID2 + t;
            s += this.Seinen + t;
            s += this.Toujounen + t;
            s += this.Botsunen + t;
            s += this.Aisyou + t;
            // Souzou is shown through SyugiNameTbl rather than as a number.
            s += Reference.SyugiNameTbl[(int)this.Souzou] + t;
            s += this.Tousotsu + t;
            s += this.Buyuu + t;
            s += this.Chiryaku + t;
            s += this.Seiji + t;
            s += this.Giri + t;
            // Printed in hex even when it is zero, unlike the other raw bytes.
            s += this.Buf[0x15B].ToString("X2") + t;
            foreach (int i in this.TokuseiArray)
            {
                s += (i != 0) ? i.ToString() + t : t;
            }
            for (int i = 0x174; i < 0x178; i++)
            {
                s += (this.Buf[i] != 0) ? this.Buf[i].ToString("X2") + t : t;
            }


            s += this.ToujouKuniName + t;
            s += this.HahaName + t;
            // Experience is shown in units of 100 with decimals; 250 becomes 2.5, with the decimal
            // separator taken from the current culture.
            s += (this.TousotsuKeiken / 100.0).ToString() + t;
            s += (this.BuyuuKeiken / 100.0).ToString() + t;
            s += (this.ChiryakuKeiken / 100.0).ToString() + t;
            s += (this.SeijiKeiken / 100.0).ToString() + t;

            s += (this.UK_Nen != 0) ? this.UK_Nen.ToString() + t : t;
            s += (this.UK_Tsuki != 0) ? this.UK_Tsuki.ToString() + t : t;
            s += (this.UK_Nichi != 0) ? this.UK_Nichi.ToString() + t : t;
            s += (this.UK_Ji != 0) ? this.UK_Ji.ToString() + t : t;

            s += (this.ShikanNen != 0) ? this.ShikanNen.ToString() + t : t;
            s += (this.ShikanTsuki != 0) ? this.ShikanTsuki.ToString() + t : t;
            s += (this.ShikanNichi != 0) ? this.ShikanNichi.ToString() + t : t;
            s += (this.ShikanJi != 0) ? this.ShikanJi.ToString() + t : t;

            s += ChuuseiHoseiGoukei + t;

            for (int i = 0; i < this.ChuuseiHoseiArray.Length; i++)
            {
                s += (this.ChuuseiHoseiArray[i] != 0) ? this.ChuuseiHoseiArray[i] + t : t;
            }

            for (int i = 0x1C4; i < 0x1C8; i++)
            {
                s += (this.Buf[i] != 0) ? this.Buf[i].ToString("X2") + t : t;
            }

            s += (this.Ptr_1C8 != 0) ? this.Ptr_1C8.ToString("X8") + t : t;
            s += (this.Int_1CC != 0) ? this.Int_1CC.ToString() + t : t;
            for (int i = 0x1D0; i < 0x1D8; i++)
            {
                s += (this.Buf[i] != 0) ? this.Buf[i].ToString("X2") + t : t;
            }

            s += (this.Ptr_1D8 != 0) ? this.Ptr_1D8.ToString("X8") + t : t;
            s += (this.Int_1DC != 0) ? this.Int_1DC.ToString() + t : t;

            for (int i = 0x1E0; i < 0x1E4; i++)
            {
                s += (this.Buf[i] != 0) ? this.Buf[i].ToString("X2") + t : t;
            }

            // The status column uses MibunNameTbl indexed by MibunID rather than the enum name.
            s += Reference.MibunNameTbl[this.MibunID] + t;

            s += this.I1_1E5 + t;
            s += this.I1_1E6 + t;
            s += this.I1_1E7 + t;
            s += this.SeichouTypeName + t;
            for (int i = 0x1E9; i < 0x1F0; i++)
            {
                s += (this.Buf[i] != 0) ? this.Buf[i].ToString("X2") + t : t;
            }
            s += Reference.SyuukyouNameTbl[this.SyuukyouID] + t;
            s += this.IsByoushi + t;
            s += this.Seibetsu + t;
            s += this.IsInkyo + t;
            s += (this.B15_1F1 == 0) ? t : this.B15_1F1 + t;
            s += Reference.BusyouKakuNameTbl[this.KakuID] + t;
            s += Reference.KoeNameTbl[this.KoeTypeID] + t;
            s += this.SyoubyouID + t;
            s += Reference.SyutsujiNameTbl[this.SyutsujiID] + t;
            s += this.HitsuyouChuusei + t;
            s += Reference.ShidouNameTbl[this.ShidouID] + t;
            s += (this.B06_1F3 == 0) ? t : this.B06_1F3 + t;
            s += (this.B05_1F3 == 0) ? t : this.B05_1F3 + t;
            s += (this.B04_1F3 == 0) ? t : this.B04_1F3 + t;
            s += (this.B03_1F3 == 0) ? t : this.B03_1F3 + t;
            s += (this.B02_1F3 == 0) ? t : this.B02_1F3 + t;
            s += (this.B01_1F3 == 0) ? t : this.B01_1F3 + t;
            s += (this.B00_1F3 == 0) ? t : this.B00_1F3 + t;
            s += (this.B07_1F5 == 0) ? t : this.B07_1F5 + t;
            s += (this.B06_1F5 == 0) ? t : this.B06_1F5 + t;
            s += (this.B05_1F5 == 0) ? t : this.B05_1F5 + t;
            s += (this.B04_1F5 == 0) ? t : this.B04_1F5 + t;
            s += (this.B03_1F5 == 0) ? t : this.B03_1F5 + t;
            s += (this.B02_1F5 == 0) ? t : this.B02_1F5 + t;
            s += (this.B01_1F5 == 0) ? t : this.B01_1F5 + t;
            s += (this.B00_1F5 == 0) ? t : this.B00_1F5 + t;
            // Every byte from 0x1F6 to the end of Buf.
            for (int i = 0x1F6; i < this.Buf.Length; i++)
            {
                s += (this.Buf[i] != 0) ? this.Buf[i].ToString("X2") + t : t;
            }
            for (int i = 0; i < 2; i++)
            {
                s += t;
            }
            // Buf2 bytes follow the two empty columns; there are none when Ptr_140 was 0.
            if (this.Buf2 != null)
            {
                foreach (byte b in this.Buf2)
                {
                    s += (b != 0) ? b.ToString("X2") + t : t;
                }
            }

            return s.Remove(s.Length - 1);
        }

        #endregion // ToString

        #region BufToString

        /// <summary>
        /// Raw dump row: ID, address, then every byte of Buf as two hex digits, tab-separated, with
        /// the trailing tab removed.
        /// </summary>
        public string BufToString()
        {
            string s = string.Empty;
            char c = '\t';

            s += this.ID.ToString() + c;
            s += string.Format("{0:X8}", this.Address) + c;
            foreach (byte b in this.Buf)
            {
                s += string.Format("{0:X2}", b) + c;
            }
            return s.Remove(s.Length - 1);
        }

        #endregion // BufToString

    }
}
