/*
 * Wraps one army corps record read from the game process. The constructor copies GundanTable.Size
 * bytes at Address into Buf, and every typed property reads a 32-bit value at a fixed offset of
 * that copy. Setters patch Buf, write it back to the process and raise PropertyChanged, so a data
 * binding sees both the raw address and the name derived from it change. Name properties translate
 * between addresses and names through the Reference tables. IsHoushinKotei keeps a pin record in
 * Global.HoushinKoteiTbl keyed by this record's address. GetTitle, ToString and BufToString build
 * tab-separated export rows whose columns must stay aligned.
 */
namespace N14
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Text;

    using N14.Browse;
    using static N14Tool;
    using Tool;

    public class Gundan : INotifyPropertyChanged
    {
        /// <summary>
        /// 軍団データ
        /// </summary>
        private byte[] Buf { get; set; }

        /// <summary>
        /// ID
        /// </summary>
        public int ID { get; private set; }

        /// <summary>
        /// アドレス
        /// </summary>
        public int Address { get; private set; }

        /// <summary>
        /// マジック
        /// </summary>
        private string Magic
        {
            // Bytes 0 to 3 as dash-separated hex pairs; only the export row uses it.
            get
            {
                return BitConverter.ToString(Buf, 0, 4);
            }
        }

        /// <summary>
        /// 方針アドレス
        /// </summary>
        public int HoushinAddress
        {
            get
            {
                // Offset 4 holds the policy record's address, which HoushinName resolves to a
                // name.
                return BitConverter.ToInt32(Buf, 4);
            }

            set
            {
                // The setters in this class follow the same order. They return early when the
                // value is unchanged, so nothing is written or announced. They copy the new value
                // into Buf in machine byte order, write the whole buffer back through WriteData,
                // and then raise change events for the property and for any name derived from it.
                if (value == HoushinAddress)
                {
                    return;
                }

                // GetBytes yields exactly four bytes, so only offsets 4 to 7 of Buf change.
                BitConverter.GetBytes(value).CopyTo(Buf, 4);

                WriteData();
                OnPropertyChanged("HoushinAddress");
                // HoushinName is computed from HoushinAddress, so a binding that shows the name
                // must be told as well.
                OnPropertyChanged("HoushinName");
            }
        }

        /// <summary>
        /// ポインタ
        /// </summary>
        public int Ptr2_08_Kyoten
        {
            get
            {
                // Offset 8 (hex 08) holds a pointer that Ptr2_08_KyotenData reads. The pointer has
                // no setter, so only its count at offset 12 can be edited.
                return BitConverter.ToInt32(Buf, 8);
            }
        }

        /// <summary>
        /// ポインタ個数
        /// </summary>
        public int Ptr2_08_KyotenCount
        {
            get
            {
                // When this count is 0, Ptr2_08_KyotenData returns null and the list is empty,
                // whatever the pointer holds.
                return BitConverter.ToInt32(Buf, 12);
            }

            set
            {
                if (value == Ptr2_08_KyotenCount)
                {
                    return;
                }

                BitConverter.GetBytes(value).CopyTo(Buf, 12);

                WriteData();
                OnPropertyChanged("Ptr2_08_KyotenCount");
            }
        }

        /// <summary>
        /// ポインタ
        /// </summary>
        public int Ptr2_14_Kyoten
        {
            get
            {
                // Pointer at offset 20 (hex 14), with its count at offset 24.
                return BitConverter.ToInt32(Buf, 20);
            }
        }

        /// <summary>
        /// ポインタ個数
        /// </summary>
        public int Ptr2_14_KyotenCount
        {
            get
            {
                return BitConverter.ToInt32(Buf, 24);
            }

            set
            {
                if (value == Ptr2_14_KyotenCount)
                {
                    return;
                }

                BitConverter.GetBytes(value).CopyTo(Buf, 24);

                WriteData();
                OnPropertyChanged("Ptr2_14_KyotenCount");
            }
        }

        /// <summary>
        /// 軍団長アドレス
        /// </summary>
        public int GundanchouAddress
        {
            get
            {
                // Offset 32 holds the corps leader's officer address, which GundanchouName
                // resolves.
                return BitConverter.ToInt32(Buf, 32);
            }

            set
            {
                if (value == GundanchouAddress)
                {
                    return;
                }

                BitConverter.GetBytes(value).CopyTo(Buf, 32);

                WriteData();
                OnPropertyChanged("GundanchouAddress");
                // The leader's name depends on this address, so its binding is refreshed too.
                OnPropertyChanged("GundanchouName");
            }
        }

        /// <summary>
        /// 本拠アドレス
        /// </summary>
        public int HonkyoAddress
        {
            get
            {
                // Offset 36 holds the home base's address, which HonkyoName resolves through
                // Reference.KyotenTbl.
                return BitConverter.ToInt32(Buf, 36);
            }

            set
            {
                if (value == HonkyoAddress)
                {
                    return;
                }

                BitConverter.GetBytes(value).CopyTo(Buf, 36);

                WriteData();
                OnPropertyChanged("HonkyoAddress");
                OnPropertyChanged("HonkyoName");
            }
        }

        /// <summary>
        /// 勢力アドレス
        /// </summary>
        public int SeiryokuAddress
        {
            get
            {
                // Offset 40 holds the owning force's address. It is read-only here and is part of
                // the key that IsHoushinKotei compares.
                return BitConverter.ToInt32(Buf, 40);
            }
        }

        /// <summary>
        /// 勢力アドレス
        /// </summary>
        public int SeiryokuAddress40
        {
            get
            {
                // A second force address at offset 64 (hex 40), exported separately as
                // SeiryokuName40.
                return BitConverter.ToInt32(Buf, 64);
            }
        }

        /// <summary>
        /// 金銭
        /// </summary>
        public int Kinsen
        {
            get
            {
                // Offset 68; the export prints it in decimal.
                return BitConverter.ToInt32(Buf, 68);
            }

            set
            {
                if (value == Kinsen)
                {
                    return;
                }

                BitConverter.GetBytes(value).CopyTo(Buf, 68);

                WriteData();
                OnPropertyChanged("Kinsen");
            }
        }

        /// <summary>
        /// 兵糧
        /// </summary>
        public int Hyourou
        {
            get
            {
                // Offset 72, directly after funds.
                return BitConverter.ToInt32(Buf, 72);
            }

            set
            {
                if (value == Hyourou)
                {
                    return;
                }

                BitConverter.GetBytes(value).CopyTo(Buf, 72);

                WriteData();
                OnPropertyChanged("Hyourou");
            }
        }

        /// <summary>
        /// 鉄砲
        /// </summary>
        public int Teppou
        {
            get
            {
                // Offset 124. Bytes 76 to 123 between provisions and guns are exported only as raw
                // byte columns.
                return BitConverter.ToInt32(Buf, 124);
            }

            set
            {
                if (value == Teppou)
                {
                    return;
                }

                BitConverter.GetBytes(value).CopyTo(Buf, 124);

                WriteData();
                OnPropertyChanged("Teppou");
            }
        }

        /// <summary>
        /// 軍馬
        /// </summary>
        public int Gunba
        {
            get
            {
                // Offset 128.
                return BitConverter.ToInt32(Buf, 128);
            }

            set
            {
                if (value == Gunba)
                {
                    return;
                }

                BitConverter.GetBytes(value).CopyTo(Buf, 128);

                WriteData();
                OnPropertyChanged("Gunba");
            }
        }

        /// <summary>
        /// 不明
        /// </summary>
        public int Int84
        {
            get
            {
                // Offset 132 (hex 84), kept as a plain integer and exported in decimal.
                return BitConverter.ToInt32(Buf, 132);
            }

            set
            {
                if (value == Int84)
                {
                    return;
                }

                BitConverter.GetBytes(value).CopyTo(Buf, 132);

                WriteData();
                OnPropertyChanged("Int84");
            }
        }

        /// <summary>
        /// ポインタ
        /// </summary>
        public int Ptr2_88_Kyoten
        {
            get
            {
                // Pointer at offset 136 (hex 88), with its count at offset 140.
                return BitConverter.ToInt32(Buf, 136);
            }
        }

        /// <summary>
        /// ポインタ個数
        /// </summary>
        public int Ptr2_88_KyotenCount
        {
            get
            {
                return BitConverter.ToInt32(Buf, 140);
            }

            set
            {
                if (value == Ptr2_88_KyotenCount)
                {
                    return;
                }

                // Buf is updated first, so even when the process check below fails, the getter
                // already returns the new count.
                BitConverter.GetBytes(value).CopyTo(Buf, 140);
                // On failure the setter returns before any write or notification. Otherwise it
                // writes only the four bytes at Address + 140, not the whole buffer as WriteData
                // does, so the rest of the record in the game is left as it is.
                if (Process.Open() == IntPtr.Zero)
                {
                    return;
                }

                // 140だけ書き換える
                Debug.WriteProcessMemory(Process.Handle, Address + 140, BitConverter.GetBytes(value));
                // A count of 0 empties Ptr2_88_KyotenList, so the list binding must be refreshed
                // along with the count.
                OnPropertyChanged("Ptr2_88_KyotenCount");

                // ポインタの更新のため
                OnPropertyChanged("Ptr2_88_KyotenList");
            }
        }

        /// <summary>
        /// ポインタ
        /// </summary>
        public int Ptr2_94_Busyou
        {
            get
            {
                // Pointer at offset 148 (hex 94) to officer entries, with its count at offset 152.
                return BitConverter.ToInt32(Buf, 148);
            }
        }

        /// <summary>
        /// ポインタ個数
        /// </summary>
        public int Ptr2_94_BusyouCount
        {
            get
            {
                return BitConverter.ToInt32(Buf, 152);
            }

            set
            {
                if (value == Ptr2_94_BusyouCount)
                {
                    return;
                }

                BitConverter.GetBytes(value).CopyTo(Buf, 152);

                WriteData();
                OnPropertyChanged("Ptr2_94_BusyouCount");
            }
        }

        /// <summary>
        /// アドレスの16進数表記
        /// </summary>
        public string AddressHex
        {
            get
            {
                // Eight zero-padded hex digits, so 0x1234 shows as 00001234.
                return Address.ToString("X8");
            }
        }

        /// <summary>
        /// 方針名
        /// </summary>
        public string HoushinName
        {
            get
            {
                // An address of 0 means no policy, so the name is empty and no lookup is made.
                if (HoushinAddress == 0)
                {
                    return string.Empty;
                }

                return Reference.HoushinTbl.GetNameByAddress(HoushinAddress);
            }

            set
            {
                // Comparing against the current name avoids a memory write when a binding sends
                // back the same text.
                if (value == HoushinName)
                {
                    return;
                }

                // Empty input is not written. Raising the change makes a bound control fall back
                // to the current name.
                if (string.IsNullOrEmpty(value))
                {
                    OnPropertyChanged("HoushinName");
                    return;
                }

                // Assigns through the HoushinAddress setter, so the memory write and both change
                // events happen there.
                HoushinAddress = Reference.HoushinTbl.GetAddressByName(value);

                // 方針固定アドレス反映
                IsHoushinKotei = IsHoushinKotei;
                // The self-assignment just above runs the IsHoushinKotei setter, which saves the
                // new HoushinAddress into the pin table with the current pin state. When the
                // policy is pinned, the entry is stored again with the new address and
                // NeedHoushinKotei is called.
                if (IsHoushinKotei)
                {
                    Global.HoushinKoteiTbl.SetData(
                        Address, SeiryokuAddress, SeiryokuName, HoushinAddress, IsHoushinKotei);
                    Global.HoushinKoteiTbl.NeedHoushinKotei();
                }
            }
        }

        /// <summary>
        /// 軍団長名
        /// </summary>
        public string GundanchouName
        {
            get
            {
                // Zero means no leader, giving an empty name without a table lookup.
                if (GundanchouAddress == 0)
                {
                    return string.Empty;
                }

                return Reference.BusyouNameTbl.GetSeiAndHonmyou(GundanchouAddress);
            }

            set
            {
                if (value == GundanchouName)
                {
                    return;
                }

                if (string.IsNullOrEmpty(value))
                {
                    // Empty input leaves memory alone and re-announces the name so the display
                    // reverts.
                    OnPropertyChanged("GundanchouName");
                    return;
                }

                // Converts the name back to an officer address and writes it through
                // GundanchouAddress, which raises both change events.
                GundanchouAddress = Reference.BusyouNameTbl.GetAddressBySeiAndHonmyou(value);
            }
        }

        /// <summary>
        /// 本拠名
        /// </summary>
        public string HonkyoName
        {
            get
            {
                if (HonkyoAddress == 0)
                {
                    return string.Empty;
                }

                return Reference.KyotenTbl.GetNameByAddress(HonkyoAddress);
            }

            set
            {
                if (value == HonkyoName)
                {
                    return;
                }

                if (string.IsNullOrEmpty(value))
                {
                    OnPropertyChanged("HonkyoName");
                    return;
                }

                // Resolved through Reference.KyotenTbl and written by the HonkyoAddress setter.
                HonkyoAddress = Reference.KyotenTbl.GetAddressByName(value);
            }
        }

        /// <summary>
        /// 勢力ID
        /// </summary>
        public int SeiryokuID
        {
            get
            {
                // -1 when offset 40 holds 0; otherwise the lookup from Reference.SeiryokuTbl.
                if (SeiryokuAddress == 0)
                {
                    return -1;
                }

                return Reference.SeiryokuTbl.GetIDByAddress(SeiryokuAddress);
            }
        }

        /// <summary>
        /// 勢力名
        /// </summary>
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

        /// <summary>
        /// 勢力名:軍団長名
        /// </summary>
        public string SeiryokuAndGundanchouName
        {
            get
            {
                // With no force name the whole text is empty, even when a leader exists. Otherwise
                // the text is the force name, a colon, then the leader name.
                if (string.IsNullOrEmpty(SeiryokuName))
                {
                    return string.Empty;
                }

                return SeiryokuName + ":" + GundanchouName;
            }
        }

        /// <summary>
        /// 勢力名
        /// </summary>
        public string SeiryokuName40
        {
            get
            {
                // Same lookup as SeiryokuName, but for the address at offset 64.
                if (SeiryokuAddress40 == 0)
                {
                    return string.Empty;
                }

                return Reference.SeiryokuTbl.GetNameByAddress(SeiryokuAddress40);
            }
        }

        /// <summary>
        /// 方針固定
        /// </summary>
        public bool IsHoushinKotei
        {
            // The pin table is keyed by this corps' address. An entry counts only while the force
            // address and force name stored with it still match this record, so a pin saved for
            // one force no longer applies once the corps at this address belongs to another force.
            // Without an entry the result is false.
            get
            {
                // まず、アドレスと名前を検索
                HoushinKotei houshinKotei = Global.HoushinKoteiTbl[Address];

                // アドレスが一致し、名前一致
                if (houshinKotei == null
                    || SeiryokuAddress != houshinKotei.SeiryokuAddress
                    || SeiryokuName != houshinKotei.SeiryokuName)
                {
                    return false;
                }

                return houshinKotei.IsHoushinKotei;
            }

            // Adds or replaces the entry for this address together with the current
            // HoushinAddress, so the pinned policy is whatever Buf holds now. NeedHoushinKotei is
            // called after every change, whether the pin is turned on or off.
            set
            {
                // アドレスに追加または更新
                Global.HoushinKoteiTbl.SetData(Address, SeiryokuAddress, SeiryokuName, HoushinAddress, value);

                OnPropertyChanged("IsHoushinKotei");
                Global.HoushinKoteiTbl.NeedHoushinKotei();
            }
        }

        /// <summary>
        /// ポインタ拠点取得
        /// </summary>
        public IndexType2Pointer Ptr2_08_KyotenData
        {
            get
            {
                // A count of 0 returns null without touching the pointer; otherwise an
                // IndexType2Pointer is created from the pointer at offset 8.
                if (Ptr2_08_KyotenCount == 0)
                {
                    return null;
                }

                return IndexType2Pointer.Create(Ptr2_08_Kyoten);
            }
        }

        /// <summary>
        /// ポインタ拠点取得
        /// </summary>
        public IndexType2Pointer Ptr2_14_KyotenData
        {
            get
            {
                // Null when the count at offset 24 is 0.
                if (Ptr2_14_KyotenCount == 0)
                {
                    return null;
                }

                return IndexType2Pointer.Create(Ptr2_14_Kyoten);
            }
        }

        /// <summary>
        /// ポインタ拠点取得
        /// </summary>
        public IndexType2Pointer Ptr2_88_KyotenData
        {
            get
            {
                // Null when the count at offset 140 is 0, which is why the count setter also
                // refreshes Ptr2_88_KyotenList.
                if (Ptr2_88_KyotenCount == 0)
                {
                    return null;
                }

                return IndexType2Pointer.Create(Ptr2_88_Kyoten);
            }
        }

        /// <summary>
        /// ポインタ武将取得
        /// </summary>
        public IndexType2Pointer Ptr2_94_BusyouData
        {
            get
            {
                // Null when the officer count at offset 152 is 0.
                if (Ptr2_94_BusyouCount == 0)
                {
                    return null;
                }

                return IndexType2Pointer.Create(Ptr2_94_Busyou);
            }
        }

        /// <summary>
        /// ポインタ拠点を名前リストに変換
        /// </summary>
        public string Ptr2_08_KyotenList
        {
            get
            {
                // Empty when there are no entries; otherwise the pointed-to entries become one
                // string of names of kind Reference.DataName.拠点.
                if (Ptr2_08_KyotenData == null)
                {
                    return string.Empty;
                }

                return Ptr2_08_KyotenData.GetNameListString(Reference.DataName.拠点);
            }
        }

        /// <summary>
        /// ポインタ拠点を名前リストに変換
        /// </summary>
        public string Ptr2_14_KyotenList
        {
            get
            {
                if (Ptr2_14_KyotenData == null)
                {
                    return string.Empty;
                }

                return Ptr2_14_KyotenData.GetNameListString(Reference.DataName.拠点);
            }
        }

        /// <summary>
        /// ポインタ拠点を名前リストに変換
        /// </summary>
        public string Ptr2_88_KyotenList
        {
            get
            {
                if (Ptr2_88_KyotenData == null)
                {
                    return string.Empty;
                }

                return Ptr2_88_KyotenData.GetNameListString(Reference.DataName.拠点);
            }
        }

        /// <summary>
        /// ポインタ武将を名前リストに変換
        /// </summary>
        public string Ptr2_94_BusyouList
        {
            get
            {
                if (Ptr2_94_BusyouData == null)
                {
                    return string.Empty;
                }

                // Same as the base lists, but the names are resolved as Reference.DataName.武将.
                return Ptr2_94_BusyouData.GetNameListString(Reference.DataName.武将);
            }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public Gundan(int address, int id)
        {
            ID = id;
            Address = address;
            // Reads the record immediately. Every later property read uses this copy, so changes
            // the game makes afterwards are not seen until a new Gundan is built.
            SetData();
        }

        /// <summary>
        /// パラメータのメモリ内容をセット
        /// </summary>
        private void SetData()
        {
            // Every fixed offset used above must lie inside GundanTable.Size bytes, up to bytes
            // 152 to 155 for Ptr2_94_BusyouCount.
            Buf = Debug.ReadProcessMemory(Process.Handle, Address, GundanTable.Size);
        }

        /// <summary>
        /// プロセスに書込み
        /// </summary>
        private void WriteData()
        {
            // When the process cannot be opened, the write is skipped without error. The calling
            // setter still raises its change events, and Buf keeps the edit.
            if (Process.Open() == IntPtr.Zero)
            {
                return;
            }

            // The whole buffer is written, so every byte of the record in the game becomes the
            // value read at construction or an edit made through this object.
            Debug.WriteProcessMemory(Process.Handle, Address, Buf);
        }

        /// <summary>
        /// 変更の通知
        /// </summary>
        public static void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
        }

        /// <summary>
        /// 変更の通知
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged(string propertyName)
        {
            // Nothing is raised when no handler is attached.
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// ログのタイトル行を取得
        /// </summary>
        /// <returns>文字列</returns>
        public static string GetTitle()
        {
            // Column order must match ToString exactly. Each decoded field gets one named column,
            // and each undecoded gap gets one column per byte, headed by that byte's offset in
            // two-digit hex.
            string s = string.Empty;

            char tab = '\t';

            s = s + "ID" + tab;
            s = s + "アドレス" + tab;
            s = s + "MAGIC" + tab;
            s = s + "方針" + tab;
            s = s + "Ptr08" + tab + "Cnt" + tab;

            // Bytes 16 to 19 lie between the first count and the second pointer; they are headed
            // 10 to 13.
            for (int i = 16; i < 20; i++)
            {
                s = s + i.ToString("X2") + tab;
            }

            s = s + "Ptr14" + tab + "Cnt" + tab;
            for (int i = 28; i < 32; i++)
            {
                s = s + i.ToString("X2") + tab;
            }

            s = s + "軍団長" + tab;
            s = s + "本拠" + tab;
            s = s + "勢力" + tab;
            // Bytes 44 to 63, headed 2C to 3F.
            for (int i = 44; i < 64; i++)
            {
                s = s + i.ToString("X2") + tab;
            }

            s = s + "勢力2" + tab;
            s = s + "金銭" + tab;
            s = s + "兵糧" + tab;
            // Bytes 76 to 123 fill the gap between provisions and guns.
            for (int i = 76; i < 124; i++)
            {
                s = s + i.ToString("X2") + tab;
            }

            s = s + "鉄砲" + tab;
            s = s + "軍馬" + tab;
            s = s + "Int84" + tab;

            s = s + "Ptr88" + tab + "Cnt" + tab;
            for (int i = 144; i < 148; i++)
            {
                s = s + i.ToString("X2") + tab;
            }

            s = s + "Ptr94" + tab + "Cnt" + tab;
            // The last run goes to the end of the record, so its length follows GundanTable.Size.
            for (int i = 156; i < GundanTable.Size; i++)
            {
                s = s + i.ToString("X2") + tab;
            }

            // 最後の\tトリム
            s = s.Remove(s.Length - 1);
            return s;
        }

        /// <summary>
        /// ログの内容
        /// </summary>
        /// <returns>文字列</returns>
        public override string ToString()
        {
            // Fields are written in GetTitle's order. Pointers appear as their resolved name
            // lists, counts appear only when non-zero, and zero bytes become empty cells, so each
            // row has exactly as many cells as the header.
            string s = string.Empty;

            String tab = "\t";

            s = s + ID.ToString() + tab;
            s = s + string.Format("{0:X8}", Address) + tab;
            s = s + Magic + tab;

            s = s + HoushinName + tab;
            s = s + Ptr2_08_KyotenList + tab;
            // A count of 0 leaves the cell empty but keeps the tab.
            s = s + ((Ptr2_08_KyotenCount != 0) ? Ptr2_08_KyotenCount.ToString() + tab : tab);

            for (int i = 16; i < 20; i++)
            {
                s = s + ((Buf[i] != 0) ? Buf[i].ToString("X2") + tab : tab);
            }

            s = s + Ptr2_14_KyotenList + tab;
            s = s + ((Ptr2_14_KyotenCount != 0) ? Ptr2_14_KyotenCount.ToString() + tab : tab);

            for (int i = 28; i < 32; i++)
            {
                s = s + ((Buf[i] != 0) ? Buf[i].ToString("X2") + tab : tab);
            }

            s = s + GundanchouName + tab;
            s = s + HonkyoName + tab;
            s = s + SeiryokuName + tab;
            for (int i = 44; i < 64; i++)
            {
                s = s + ((Buf[i] != 0) ? Buf[i].ToString("X2") + tab : tab);
            }

            s = s + SeiryokuName40 + tab;
            // Funds, provisions, guns, horses and Int84 are always printed in decimal, including
            // 0.
            s = s + Kinsen.ToString() + tab;
            s = s + Hyourou.ToString() + tab;

            for (int i = 76; i < 124; i++)
            {
                s = s + ((Buf[i] != 0) ? Buf[i].ToString("X2") + tab : tab);
            }

            s = s + Teppou.ToString() + tab;
            s = s + Gunba.ToString() + tab;
            s = s + Int84.ToString() + tab;
            
            // The list getter runs the pointer lookup only when the count at offset 140 is
            // non-zero.
            s = s + Ptr2_88_KyotenList + tab;
            s = s + ((Ptr2_88_KyotenCount != 0) ? Ptr2_88_KyotenCount.ToString() + tab : tab);

            for (int i = 144; i < 148; i++)
            {
                s = s + ((Buf[i] != 0) ? Buf[i].ToString("X2") + tab : tab);
            }

            s = s + Ptr2_94_BusyouList + tab;
            s = s + ((Ptr2_94_BusyouCount != 0) ? Ptr2_94_BusyouCount.ToString() + tab : tab);

            // Same end bound as the header loop, so the last byte columns line up.
            for (int i = 156; i < GundanTable.Size; i++)
            {
                s = s + ((Buf[i] != 0) ? Buf[i].ToString("X2") + tab : tab);
            }

            // 最後の\tトリム
            s = s.Remove(s.Length - 1);
            return s;
        }

        /// <summary>
        /// ログの内容をバッファにして返す
        /// </summary>
        /// <param name="type">1:16進数 それ以外:10進数</param>
        /// <returns>文字列</returns>
        public string BufToString(int type)
        {
            // Raw export of ID, hex address and then every byte from offset 0. Type 1 gives hex
            // pairs and anything else gives decimal, so a byte of 200 becomes C8 or 200.
            string s = string.Empty;
            String tab = "\t";

            s = s + ID.ToString() + tab;
            s = s + string.Format("{0:X8}", Address) + tab;

            foreach (var b in Buf)
            {
                if (type == 1)
                {
                    s = s + string.Format("{0:X2}", b) + tab;
                }
                else
                {
                    s = s + b.ToString() + tab;
                }
            }

            // 最後の\tトリム
            s = s.Remove(s.Length - 1);
            return s;
        }
    }
}
