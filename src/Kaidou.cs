/*
 * Holds one fixed-size record copied from the game process when the object is built, and decodes
 * its fields at fixed byte offsets in Buf. Each setter patches Buf, writes the whole buffer back
 * with WriteData and raises PropertyChanged, so the game and any bound view stay in step. The
 * derived properties follow YousyoAddress1 and YousyoAddress2 into Reference.YousyoTbl, KuniTbl,
 * KyotenTbl and ChikeiNameTbl on every get, so they always reflect those tables' current contents.
 * GetTitle, ToString and BufToString turn the record into tab-separated rows for KaidouTable's
 * text export.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;

namespace N14
{
    /// <summary>
    /// 街道データ
    /// </summary>
    public class Kaidou : INotifyPropertyChanged
    {
        /// <summary>
        /// データ
        /// </summary>
        private byte[] Buf { get; set; }

        /// <summary>
        /// 配列の要素番号
        /// </summary>
        public int ID { get; private set; }

        /// <summary>
        /// アドレス
        /// </summary>
        public int Address { get; private set; }

        /// <summary>
        /// Magic値
        /// </summary>
        public string Magic { get { return BitConverter.ToString(Buf, 0, 4); } }

        /// <summary>
        /// 謎のポイント(X)
        /// </summary>
        public Int32 PointX
        {
            get
            {
                // The record is laid out as Magic at 0x00–0x03, six Int32 fields at 0x04, 0x08,
                // 0x0C, 0x10, 0x14 and 0x18, then four single bytes at 0x1C–0x1F, so
                // KaidouTable.Size must be at least 0x20.
                return BitConverter.ToInt32(Buf, 0x04);
            }
            set
            {
                // Returning early on an equal value skips both the memory write and the change
                // notification.
                if (value == this.PointX) return;
                // Only the four bytes at 0x04 change in Buf; WriteData then sends the whole
                // buffer.
                BitConverter.GetBytes(value).CopyTo(Buf, 0x04);
                WriteData();
                OnPropertyChanged("PointX");
            }
        }

        /// <summary>
        /// 謎のポイント(Y)
        /// </summary>
        public Int32 PointY
        {
            get
            {
                return BitConverter.ToInt32(Buf, 0x08);
            }
            set
            {
                if (value == this.PointY) return;
                BitConverter.GetBytes(value).CopyTo(Buf, 0x08);
                WriteData();
                OnPropertyChanged("PointY");
            }
        }

        /// <summary>
        /// 余庄アドレス１
        /// </summary>
        public Int32 YousyoAddress1
        {
            get
            {
                return BitConverter.ToInt32(Buf, 0x0C);
            }
            set
            {
                if (value == this.YousyoAddress1) return;
                // Only YousyoAddress1 is announced here; Yousyo1, YousyoName1, KuniName1 and the
                // Setsuzoku properties recompute from the new address on their next get.
                BitConverter.GetBytes(value).CopyTo(Buf, 0x0C);
                WriteData();
                OnPropertyChanged("YousyoAddress1");
            }
        }

        /// <summary>
        /// 余庄アドレス２
        /// </summary>
        public Int32 YousyoAddress2
        {
            get
            {
                return BitConverter.ToInt32(Buf, 0x10);
            }
            set
            {
                if (value == this.YousyoAddress2) return;
                BitConverter.GetBytes(value).CopyTo(Buf, 0x10);
                WriteData();
                OnPropertyChanged("YousyoAddress2");
            }
        }

        /// <summary>
        /// 不明（SIB入っている）
        /// </summary>
        public Int32 Int32_14
        {
            get
            {
                return BitConverter.ToInt32(Buf, 0x14);
            }
            set
            {
                if (value == Int32_14) return;
                BitConverter.GetBytes(value).CopyTo(Buf, 0x14);
                WriteData();
                OnPropertyChanged("Int32_14");
            }
        }

        /// <summary>
        /// 整備レベル
        /// </summary>
        public Int32 SeibiLevel
        {
            get
            {
                return BitConverter.ToInt32(Buf, 0x18);
            }
            set
            {
                if (value == this.SeibiLevel) return;
                BitConverter.GetBytes(value).CopyTo(Buf, 0x18);
                WriteData();
                OnPropertyChanged("SeibiLevel");
            }
        }

        /// <summary>
        /// 不明1C
        /// </summary>
        public SByte SByte_1C
        {
            get
            {
                // Bytes 0x80–0xFF read as negative values, so 0xFF reads as -1.
                return (sbyte)Buf[0x1C];
            }
            set
            {
                if (value == this.SByte_1C) return;
                // The cast stores negative values in two's complement, so -1 is written as 0xFF.
                Buf[0x1C] = (byte)value;
                WriteData();
                OnPropertyChanged("SByte_1C");
            }
        }

        /// <summary>
        /// 地形ID
        /// </summary>
        public SByte ChikeiID
        {
            get
            {
                return (sbyte)Buf[0x1D];
            }
            set
            {
                if (value == this.ChikeiID) return;
                Buf[0x1D] = (byte)value;
                WriteData();
                // ChikeiName is derived from ChikeiID, so both names are raised whenever the ID
                // changes.
                OnPropertyChanged("ChikeiID");
                OnPropertyChanged("ChikeiName");
            }
        }

        /// <summary>
        /// 不明1E
        /// </summary>
        public SByte SByte_1E
        {
            get
            {
                return (sbyte)Buf[0x1E];
            }
            set
            {
                if (value == this.SByte_1E) return;
                Buf[0x1E] = (byte)value;
                WriteData();
                OnPropertyChanged("SByte_1E");
            }
        }

        /// <summary>
        /// 不明1F
        /// </summary>
        public SByte SByte_1F
        {
            get
            {
                return (sbyte)Buf[0x1F];
            }
            set
            {
                if (value == this.SByte_1F) return;
                Buf[0x1F] = (byte)value;
                WriteData();
                OnPropertyChanged("SByte_1F");
            }
        }

        /// <summary>
        /// アドレス(16進文字列)
        /// </summary>
        public string AddressHex
        {
            get
            {
                // The address is padded to eight hex digits, so 0x1234 becomes "00001234".
                return string.Format("{0:X8}", Address);
            }
        }

        #region 余庄関連

        /// <summary>
        /// 余庄１
        /// </summary>
        public Yousyo Yousyo1
        {
            get
            {
                // The table is looked up by address and may give null for an address it doesn't
                // hold; the properties below check for that before using the result.
                return Reference.YousyoTbl[YousyoAddress1];
            }
        }

        /// <summary>
        /// 余庄２
        /// </summary>
        public Yousyo Yousyo2
        {
            get
            {
                return Reference.YousyoTbl[YousyoAddress2];
            }
        }

        /// <summary>
        /// 余庄漢字１
        /// </summary>
        public string YousyoName1 { get { return Reference.YousyoTbl.GetName(YousyoAddress1); } }

        /// <summary>
        /// 余庄読み１
        /// </summary>
        public string YousyoNameYomi1
        {
            get
            {
                return Reference.YousyoTbl.GetYomi(YousyoAddress1);
            }
        }

        /// <summary>
        /// 国アドレス１
        /// </summary>
        public Int32 KuniAddress1
        {
            get
            {
                // Returns 0 when no Yousyo is found, and KuniName1 treats 0 as "no province".
                if (Reference.YousyoTbl[YousyoAddress1] == null) return 0;
                return Reference.YousyoTbl[YousyoAddress1].KuniAddress;
            }
        }

        /// <summary>
        /// 国名１
        /// </summary>
        public string KuniName1
        {
            get
            {
                // Returns an empty string for 0 instead of asking KuniTbl to look up address 0.
                if (KuniAddress1 == 0) return string.Empty;
                return Reference.KuniTbl.GetNameByAddress(KuniAddress1);
            }
        }

        /// <summary>
        /// 余庄漢字２
        /// </summary>
        public string YousyoName2 { get { return Reference.YousyoTbl.GetName(YousyoAddress2); } }

        /// <summary>
        /// 余庄読み２
        /// </summary>
        public string YousyoNameYomi2
        {
            get
            {
                return Reference.YousyoTbl.GetYomi(YousyoAddress2);
            }
        }

        /// <summary>
        /// 国アドレス２
        /// </summary>
        public Int32 KuniAddress2
        {
            get
            {
                if (Reference.YousyoTbl[YousyoAddress2] == null) return 0;
                return Reference.YousyoTbl[YousyoAddress2].KuniAddress;
            }
        }

        /// <summary>
        /// 国名２
        /// </summary>
        public string KuniName2
        {
            get
            {
                if (KuniAddress2 == 0) return string.Empty;
                return Reference.KuniTbl.GetNameByAddress(KuniAddress2);
            }
        }

        #endregion

        /// <summary>
        /// 街道名
        /// </summary>
        public string KaidouName { get { return YousyoName1 + "～" + YousyoName2; } }

        /// <summary>
        /// 地形名
        /// </summary>
        public string ChikeiName
        {
            get
            {
                // ChikeiNameTbl is indexed by the signed ChikeiID, so negative IDs are passed to
                // it as they are.
                return Reference.ChikeiNameTbl[ChikeiID];
            }
            set
            {
                // An unchanged name writes nothing, but it still raises ChikeiName so bound
                // controls re-read the stored name.
                if (value == this.ChikeiName)
                {
                    OnPropertyChanged("ChikeiName");
                    return;
                }
                // The ID is looked up by name and assigned through ChikeiID, which writes the byte
                // and raises both ChikeiID and ChikeiName.
                ChikeiID = (sbyte)Reference.ChikeiNameTbl.GetIDByName(value);
            }
        }

        #region 拠点・勢力

        /// <summary>
        /// 接続拠点アドレス1
        /// </summary>
        public Int32 SetsuzokuKyotenAddress1
        {
            get
            {
                // An address is reported only when KyotenType is 3; any other type, or a missing
                // Yousyo1, gives 0.
                if (Yousyo1 == null || Yousyo1.KyotenType != 3) return 0;
                return Yousyo1.KyotenAddress;
            }
        }

        /// <summary>
        /// 接続拠点アドレス2
        /// </summary>
        public Int32 SetsuzokuKyotenAddress2
        {
            get
            {
                if (Yousyo2 == null || Yousyo2.KyotenType != 3) return 0;
                return Yousyo2.KyotenAddress;
            }
        }

        /// <summary>
        /// 接続拠点名1
        /// </summary>
        public string SetsuzokuKyotenName1
        {
            get
            {
                if (Yousyo1 == null)
                {
                    return string.Empty;
                }
                // Unlike SetsuzokuKyotenAddress1, the name is returned whatever the KyotenType is.
                return Yousyo1.KyotenName;

            }
        }

        /// <summary>
        /// 接続拠点名2
        /// </summary>
        public string SetsuzokuKyotenName2
        {
            get
            {
                if (Yousyo2 == null)
                {
                    return string.Empty;
                }
                return Yousyo2.KyotenName;
            }
        }

        /// <summary>
        /// 接続拠点勢力ID１
        /// </summary>
        public Int32 SetsuzokuKyotenSeiryokuID1
        {
            get
            {
                // -1 means no connected Kyoten, following SetsuzokuKyotenAddress1 being 0.
                if (SetsuzokuKyotenAddress1 == 0)
                {
                    return -1;
                }
                // The faction ID comes from the KyotenTbl entry found at the connected address.
                return Reference.KyotenTbl[SetsuzokuKyotenAddress1].KyotenSeiryokuID;
            }
        }

        /// <summary>
        /// 接続拠点勢力ID２
        /// </summary>
        public Int32 SetsuzokuKyotenSeiryokuID2
        {
            get
            {
                if (SetsuzokuKyotenAddress2 == 0)
                {
                    return -1;
                }
                return Reference.KyotenTbl[SetsuzokuKyotenAddress2].KyotenSeiryokuID;
            }
        }

        /// <summary>
        /// 接続拠点勢力名１
        /// </summary>
        public string SetsuzokuKyotenSeiryokuName1
        {
            get
            {
                if (Yousyo1 == null)
                {
                    return string.Empty;
                }
                // The faction name comes from Yousyo1 directly and is not limited by the
                // KyotenType check above.
                return Yousyo1.KyotenSeiryokuName;
            }
        }

        /// <summary>
        /// 接続拠点勢力名２
        /// </summary>
        public string SetsuzokuKyotenSeiryokuName2
        {
            get
            {
                if (Yousyo2 == null)
                {
                    return string.Empty;
                }
                return Yousyo2.KyotenSeiryokuName;
            }
        }

        #endregion

        /// <summary>
        /// ソート用のショートカット
        /// 余庄アドレス
        /// </summary>
        public Int32 SortIndex
        {
            get
            {
                // A zero address counts as sort key 0 rather than being looked up.
                int sortIndex1 = YousyoAddress1 != 0 && Yousyo1 != null ? Yousyo1.SortIndex : 0;
                int sortIndex2 = YousyoAddress2 != 0 && Yousyo2 != null ? Yousyo2.SortIndex : 0;
                // Packs both keys into one integer, e.g. keys 5 and 3 give 5 × 65536 + 3 = 327683;
                // this orders by the first key and then the second while sortIndex2 stays between
                // 0 and 65535.
                return (sortIndex1 << 16) + sortIndex2;
            }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="address">アドレス</param>
        /// <param name="id">管理ID</param>
        public Kaidou(int address, int id)
        {
            // ID and Address must be set before SetData, because the read uses Address.
            ID = id;
            Address = address;
            SetData();
        }

        /// <summary>
        /// データをセットする
        /// </summary>
        private void SetData()
        {
            // Copies KaidouTable.Size bytes starting at Address, so Process.Handle and the index
            // table in Reference must already be set up.
            Buf = Tool.Debug.ReadProcessMemory(Process.Handle, Address, KaidouTable.Size);
        }

        /// <summary>
        /// データを書き込む
        /// </summary>
        private void WriteData()
        {
            // If the process can't be opened the write is skipped, but Buf keeps the new value and
            // the setter still raises its notification.
            if (Process.Open() == IntPtr.Zero) return;
            // The whole cached record is written back, not just the field that changed.
            Tool.Debug.WriteProcessMemory(Process.Handle, Address, Buf);
        }

        /// <summary>
        /// INotifyPropertyChanged実装
        /// </summary>
        public static void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
        }

        /// <summary>
        /// INotifyPropertyChanged実装
        /// プロパティ変更通知
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// INotifyPropertyChanged実装
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            // With no subscribers the event is null, so the check avoids a NullReferenceException.
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// データタイトルタブ区切り形式
        /// </summary>
        /// <returns>データタイトルタブ区切り</returns>
        public static string GetTitle()
        {
            string title = string.Empty;
            // Columns are ID, address, Magic, then one hex-offset heading per byte from 0x04; for
            // example a Size of 0x20 gives headings 04 to 1F, 28 columns in all.
            string split = "\t";
            title += "ID" + split;
            title += "アドレス" + split;
            title += "MAGIC" + split;
            for (int i = 0x04; i < KaidouTable.Size; i++)
            {
                title += string.Format("{0:X2}", i) + split;
            }
            // Every column appends a trailing tab, so the last one is cut off.
            title = title.Remove(title.Length - 1);
            return title;
        }

        /// <summary>
        /// タブ区切り形式
        /// </summary>
        public override string ToString()
        {
            string rows = string.Empty;
            string split = "\t";
            rows += ID + split;
            rows += string.Format("{0:X8}", Address) + split;
            rows += Magic + split;
            // The loop runs to Buf.Length, which matches the header's KaidouTable.Size columns
            // when the full record was read.
            for (int i = 0x04; i < Buf.Length; i++)
            {
                // Zero bytes become empty cells, and other bytes become two hex digits, e.g. 0x0A
                // gives "0A".
                rows += Buf[i] != 0 ? Buf[i].ToString("X2") + split : split;
            }
            rows = rows.Remove(rows.Length - 1);
            return rows;
        }

        /// <summary>
        /// タブ区切り形式
        /// </summary>
        /// <param name="type">データをどのように出力するか</param>
        public string BufToString(int type)
        {
            string rows = string.Empty;
            string split = "\t";
            rows += ID + split;
            rows += string.Format("{0:X8}", Address) + split;
            // Unlike ToString, this writes every byte including the four Magic bytes, as two hex
            // digits when type is 1 and as decimal otherwise.
            foreach (byte buf in Buf)
            {
                if (type == 1)
                {
                    rows += string.Format("{0:X2}", buf) + split;
                }
                else
                {
                    rows += buf + split;
                }
            }
            rows = rows.Remove(rows.Length - 1);
            return rows;
        }
    }
}
