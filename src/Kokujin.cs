/*
 * Mirrors one fixed-size record of the running game's memory into a byte buffer and exposes its
 * fields as bindable properties. The constructor reads KokujinTable.Size bytes at the record's
 * address once. After that, every getter decodes from that snapshot at a fixed offset. Every
 * setter patches the snapshot, writes the whole buffer back to the process through WriteData, and
 * then raises PropertyChanged. Name-valued properties convert names to addresses or IDs through
 * the Reference tables and hand off to the raw setters. GetTitle and ToString build a matching
 * tab-separated header and row, and BufToString dumps the raw bytes. Because WriteData pushes the
 * entire buffer, a write also puts back any field the game changed after the snapshot was taken.
 */
#region


using System;
using System.ComponentModel;
using System.Text;

using static N14.N14Tool;

using Tool;

using Debug = Tool.Debug;

#endregion

namespace N14
{
    /// <summary>
    /// Each instance is bound to one record address and one ID for its lifetime.
    /// INotifyPropertyChanged lets WPF or Forms bindings refresh after an edit.
    /// </summary>
    public class Kokujin : INotifyPropertyChanged
    {
        #region プロパティ

        /// <summary>
        /// Buf is the shared state behind every property. Only SetData replaces it, but the setters
        /// modify it in place, so it always holds the last read plus this object's own edits.
        /// </summary>
        public byte[] Buf { get; private set; }

        /// <summary>
        ///     国人ID
        /// </summary>
        public int ID { get; private set; }

        /// <summary>
        ///     国人データのアドレス
        /// </summary>
        public int Address { get; private set; }

        /// <summary>
        ///     MAGIC
        /// </summary>
        public string Magic
        {
            // BitConverter.ToString renders the first four bytes as hyphen-separated hex. For
            // example, bytes 01 02 03 04 give "01-02-03-04".
            get { return BitConverter.ToString(Buf, 0, 4); }
        }

        /// <summary>
        ///     ？兵数
        /// </summary>
        public int Heisuu
        {
            // Reads a 32-bit integer at 0x18 in the machine's byte order, which is little-endian
            // on x86 and x64.
            get { return BitConverter.ToInt32(Buf, 0x018); }
            set
            {
                // Returning early on an unchanged value avoids a process write and a notification
                // whenever a binding pushes back the same value.
                if (value == Heisuu) return;

                // The buffer is patched before WriteData because WriteData sends Buf as a whole;
                // patching afterwards would leave the game unchanged until the next write.
                BitConverter.GetBytes(value).CopyTo(Buf, 0x018);

                WriteData();

                OnPropertyChanged("Heisuu");
            }
        }

        /// <summary>
        /// The record has several pointer/count pairs: the pointer at 0x1C has its count at 0x20,
        /// and the pointer at 0x30 has its count at 0x34. These are read-only here.
        /// </summary>
        public int Ptr2_01C
        {
            get { return BitConverter.ToInt32(Buf, 0x01C); }
        }

        public int Ptr2_01CCount
        {
            get { return BitConverter.ToInt32(Buf, 0x020); }
        }

        public int Ptr2_030
        {
            get { return BitConverter.ToInt32(Buf, 0x030); }
        }

        public int Ptr2_030Count
        {
            get { return BitConverter.ToInt32(Buf, 0x034); }
        }

        public string Magic_03C
        {
            // Second four-byte block at 0x3C, shown as hyphenated hex in the same format as Magic.
            get { return BitConverter.ToString(Buf, 0x03C, 0x004); }
        }

        /// <summary>
        ///     特能ID
        /// </summary>
        public int TokunouID
        {
            // 32-bit ID at 0x94. TokunouName looks it up in Reference.KokujinTokunouNameTbl.
            get { return BitConverter.ToInt32(Buf, 0x094); }
            set
            {
                if (value == TokunouID) return;

                BitConverter.GetBytes(value).CopyTo(Buf, 0x094);

                WriteData();

                // Both notifications are raised because TokunouName is derived from this ID and
                // has no storage of its own.
                OnPropertyChanged("TokunouID");
                OnPropertyChanged("TokunouName");
            }
        }

        /// <summary>
        ///
        /// 部隊が参照するポインタ
        /// </summary>
        public int Ptr2_098_Butai
        {
            // Pointer at 0x98, with its count at 0x9C. StrPtr2_098_Butai resolves the entries of
            // this list to names.
            get { return BitConverter.ToInt32(Buf, 0x098); }
        }

        public int Ptr2_098_ButaiCount
        {
            get { return BitConverter.ToInt32(Buf, 0x09C); }
        }

        /// <summary>
        ///     名前
        /// </summary>
        public string Name
        {
            // The name field spans 0x0B bytes, from 0xA4 to 0xAE. Text.BytesToString decodes it,
            // and Yomi begins right after at 0xAF.
            get { return Text.BytesToString(Buf, 0x0A4, 0x00B); }
            set
            {
                if (value == Name) return;

                // Null or empty input is refused rather than clearing the field. The notification
                // still fires so a bound text box reverts to the stored name.
                if (string.IsNullOrEmpty(value))
                {
                    OnPropertyChanged("Name");
                    return;
                }

                // 0x0B is passed as the field width. The copy into Buf writes the returned bytes
                // starting at 0xA4.
                byte[] bytes = Text.StringToBytes(value, 0x00B);

                bytes.CopyTo(Buf, 0x0A4);

                WriteData();

                OnPropertyChanged("Name");
            }
        }


        /// <summary>
        ///     読み
        /// </summary>
        public string Yomi
        {
            // The reading field spans 0x1D bytes, from 0xAF to 0xCB, and ends just before the
            // first support slot at 0xCC.
            get { return Text.BytesToString(Buf, 0x0AF, 0x01D); }
            set
            {
                // Same rules as Name: an unchanged value returns, and empty input is refused with
                // a notification so the view reverts.
                if (value == Yomi) return;

                if (string.IsNullOrEmpty(value))
                {
                    OnPropertyChanged("Yomi");
                    return;
                }

                byte[] bytes = Text.StringToBytes(value, 0x01D);

                bytes.CopyTo(Buf, 0x0AF);

                WriteData();

                OnPropertyChanged("Yomi");
            }
        }


        /// <summary>
        /// The six support slots are 8 bytes apart, starting at 0xCC. Each slot has a faction
        /// address at +0, an unnamed byte at +4, and a signed rate at +6. For example, slot 3 is
        /// 0xCC+0x10=0xDC (address), 0xE0 (byte), 0xE2 (rate).
        /// </summary>
        public int ShijiSeiryokuAddress1
        {
            get { return BitConverter.ToInt32(Buf, 0x0CC); }
            set
            {
                if (value == ShijiSeiryokuAddress1) return;

                BitConverter.GetBytes(value).CopyTo(Buf, 0x0CC);

                WriteData();

                OnPropertyChanged("ShijiSeiryokuAddress1");
            }
        }


        /// <summary>
        ///     不明
        /// </summary>
        public byte Byte0D0
        {
            // The unnamed byte at +4 of slot 1 is written as a whole byte.
            get { return Buf[0x0D0]; }
            set
            {
                if (value == Byte0D0) return;

                Buf[0x0D0] = value;

                WriteData();

                OnPropertyChanged("Byte0D0");
            }
        }


        /// <summary>
        ///     指示率１
        /// </summary>
        public sbyte Shijiritsu1
        {
            // Casting to sbyte makes stored bytes 0x80–0xFF read as -128 to -1. For example, 0xFF
            // reads as -1. The setter casts back, so -1 is stored as 0xFF.
            get { return (sbyte) Buf[0x0D2]; }
            set
            {
                if (value == Shijiritsu1) return;

                Buf[0x0D2] = (byte) value;

                WriteData();

                OnPropertyChanged("Shijiritsu1");
            }
        }


        public int ShijiSeiryokuAddress2
        {
            // Slot 2 faction address, at 0xCC+8.
            get { return BitConverter.ToInt32(Buf, 0x0D4); }
            set
            {
                if (value == ShijiSeiryokuAddress2) return;

                BitConverter.GetBytes(value).CopyTo(Buf, 0x0D4);

                WriteData();

                OnPropertyChanged("ShijiSeiryokuAddress2");
            }
        }


        /// <summary>
        ///     不明
        /// </summary>
        public byte Byte0D8
        {
            get { return Buf[0x0D8]; }
            set
            {
                if (value == Byte0D8) return;

                Buf[0x0D8] = value;

                WriteData();

                OnPropertyChanged("Byte0D8");
            }
        }


        /// <summary>
        ///     指示率２
        /// </summary>
        public sbyte Shijiritsu2
        {
            get { return (sbyte) Buf[0x0DA]; }
            set
            {
                if (value == Shijiritsu2) return;

                Buf[0x0DA] = (byte) value;

                WriteData();

                OnPropertyChanged("Shijiritsu2");
            }
        }


        public int ShijiSeiryokuAddress3
        {
            // Slot 3 faction address, at 0xCC+0x10.
            get { return BitConverter.ToInt32(Buf, 0x0DC); }
            set
            {
                if (value == ShijiSeiryokuAddress3) return;

                BitConverter.GetBytes(value).CopyTo(Buf, 0x0DC);

                WriteData();

                OnPropertyChanged("ShijiSeiryokuAddress3");
            }
        }


        /// <summary>
        ///     不明
        /// </summary>
        public byte Byte0E0
        {
            get { return Buf[0x0E0]; }
            set
            {
                if (value == Byte0E0) return;

                Buf[0x0E0] = value;

                WriteData();

                OnPropertyChanged("Byte0E0");
            }
        }


        /// <summary>
        ///     指示率３
        /// </summary>
        public sbyte Shijiritsu3
        {
            get { return (sbyte) Buf[0x0E2]; }
            set
            {
                if (value == Shijiritsu3) return;

                Buf[0x0E2] = (byte) value;

                WriteData();

                OnPropertyChanged("Shijiritsu3");
            }
        }


        public int ShijiSeiryokuAddress4
        {
            // Slot 4 faction address, at 0xCC+0x18.
            get { return BitConverter.ToInt32(Buf, 0x0E4); }
            set
            {
                if (value == ShijiSeiryokuAddress4) return;

                BitConverter.GetBytes(value).CopyTo(Buf, 0x0E4);

                WriteData();

                OnPropertyChanged("ShijiSeiryokuAddress4");
            }
        }


        /// <summary>
        ///     不明
        /// </summary>
        public byte Byte0E8
        {
            get { return Buf[0x0E8]; }
            set
            {
                if (value == Byte0E8) return;

                Buf[0x0E8] = value;

                WriteData();

                OnPropertyChanged("Byte0E8");
            }
        }


        /// <summary>
        ///     指示率４
        /// </summary>
        public sbyte Shijiritsu4
        {
            get { return (sbyte) Buf[0x0EA]; }
            set
            {
                if (value == Shijiritsu4) return;

                Buf[0x0EA] = (byte) value;

                WriteData();

                OnPropertyChanged("Shijiritsu4");
            }
        }


        public int ShijiSeiryokuAddress5
        {
            // Slot 5 faction address, at 0xCC+0x20.
            get { return BitConverter.ToInt32(Buf, 0x0EC); }
            set
            {
                if (value == ShijiSeiryokuAddress5) return;

                BitConverter.GetBytes(value).CopyTo(Buf, 0x0EC);

                WriteData();

                OnPropertyChanged("ShijiSeiryokuAddress5");
            }
        }


        /// <summary>
        ///     不明
        /// </summary>
        public byte Byte0F0
        {
            get { return Buf[0x0F0]; }
            set
            {
                if (value == Byte0F0) return;

                Buf[0x0F0] = value;

                WriteData();

                OnPropertyChanged("Byte0F0");
            }
        }


        /// <summary>
        ///     指示率５
        /// </summary>
        public sbyte Shijiritsu5
        {
            get { return (sbyte) Buf[0x0F2]; }
            set
            {
                if (value == Shijiritsu5) return;

                Buf[0x0F2] = (byte) value;

                WriteData();

                OnPropertyChanged("Shijiritsu5");
            }
        }


        public int ShijiSeiryokuAddress6
        {
            // Slot 6 faction address, at 0xCC+0x28. The rate for this slot is at 0xFA.
            get { return BitConverter.ToInt32(Buf, 0x0F4); }
            set
            {
                if (value == ShijiSeiryokuAddress6) return;

                BitConverter.GetBytes(value).CopyTo(Buf, 0x0F4);

                WriteData();

                OnPropertyChanged("ShijiSeiryokuAddress6");
            }
        }


        /// <summary>
        ///     不明
        /// </summary>
        public byte Byte0F8
        {
            get { return Buf[0x0F8]; }
            set
            {
                if (value == Byte0F8) return;

                Buf[0x0F8] = value;

                WriteData();

                OnPropertyChanged("Byte0F8");
            }
        }


        /// <summary>
        ///     指示率６
        /// </summary>
        public sbyte Shijiritsu6
        {
            get { return (sbyte) Buf[0x0FA]; }
            set
            {
                if (value == Shijiritsu6) return;

                Buf[0x0FA] = (byte) value;

                WriteData();

                OnPropertyChanged("Shijiritsu6");
            }
        }


        public int TouryouAddress
        {
            // 32-bit address at 0x2CC. TouryouName resolves it through Reference.BusyouNameTbl.
            get { return BitConverter.ToInt32(Buf, 0x2CC); }
            set
            {
                if (value == TouryouAddress) return;

                BitConverter.GetBytes(value).CopyTo(Buf, 0x2CC);

                WriteData();

                OnPropertyChanged("TouryouAddress");
            }
        }


        public int SyozokuSeiryokuAddress
        {
            // 32-bit faction address at 0x2D0. SyozokuSeiryokuName resolves it through
            // Reference.SeiryokuTbl.
            get { return BitConverter.ToInt32(Buf, 0x2D0); }
            set
            {
                if (value == SyozokuSeiryokuAddress) return;

                BitConverter.GetBytes(value).CopyTo(Buf, 0x2D0);

                WriteData();

                OnPropertyChanged("SyozokuSeiryokuAddress");
            }
        }

        /// <summary>
        /// Read-only pointer at 0x2D4. It is only shown as hex in Ptr_2D4h and in the export.
        /// </summary>
        public int Ptr_2D4
        {
            get { return BitConverter.ToInt32(Buf, 0x2D4); }
        }


        public int NamedTouryouAddress
        {
            // Second leader address at 0x2D8. It has the same layout as TouryouAddress and is
            // resolved the same way by NamedTouryouName.
            get { return BitConverter.ToInt32(Buf, 0x2D8); }
            set
            {
                if (value == NamedTouryouAddress) return;

                BitConverter.GetBytes(value).CopyTo(Buf, 0x2D8);

                WriteData();

                OnPropertyChanged("NamedTouryouAddress");
            }
        }

        public short Short2DC
        {
            // 16-bit signed field at 0x2DC, so values are limited to -32768..32767.
            get { return BitConverter.ToInt16(Buf, 0x2DC); }
            set
            {
                if (value == Short2DC) return;

                BitConverter.GetBytes(value).CopyTo(Buf, 0x2DC);

                WriteData();

                OnPropertyChanged("Short2DC");
            }
        }


        public short HeisuuMax
        {
            // 16-bit signed field at 0x2DE. Unlike the 32-bit Heisuu at 0x18, it holds at most
            // 32767.
            get { return BitConverter.ToInt16(Buf, 0x2DE); }
            set
            {
                if (value == HeisuuMax) return;

                BitConverter.GetBytes(value).CopyTo(Buf, 0x2DE);

                WriteData();

                OnPropertyChanged("HeisuuMax");
            }
        }


        /// <summary>
        ///     国人征服後に無法地帯になる
        /// 国人征服後に異民族になる
        /// 国人への臣従／敵対が変化しない場合も
        /// - は板突骨古(番外４)で確認
        /// </summary>
        public bool B0_2E0
        {
            // The flags B0_2E0 through B7_2E0 map bits 0–7 of the byte at 0x2E0, and B0_2E1
            // through B7_2E1 map bits 0–7 of 0x2E1. Each flag reads and writes one bit via
            // MyBitConverter.
            get { return MyBitConverter.ToBool(Buf, 0x2E0, 0x0); }
            set
            {
                if (value.Equals(B0_2E0)) return;

                // The bool becomes 1 or 0 and is written with a width of 1 at the flag's bit
                // position within the byte.
                MyBitConverter.IntoBytes((value ? 1 : 0), Buf, 0x2E0, 0x00, 1);

                WriteData();

                OnPropertyChanged("B0_2E0");
            }
        }

        public bool B1_2E0
        {
            get { return MyBitConverter.ToBool(Buf, 0x2E0, 0x1); }
            set
            {
                if (value.Equals(B1_2E0)) return;

                MyBitConverter.IntoBytes((value ? 1 : 0), Buf, 0x2E0, 0x01, 1);

                WriteData();

                OnPropertyChanged("B1_2E0");
            }
        }

        public bool B2_2E0
        {
            get { return MyBitConverter.ToBool(Buf, 0x2E0, 0x2); }
            set
            {
                if (value.Equals(B2_2E0)) return;

                MyBitConverter.IntoBytes((value ? 1 : 0), Buf, 0x2E0, 0x02, 1);

                WriteData();

                OnPropertyChanged("B2_2E0");
            }
        }

        public bool B3_2E0
        {
            get { return MyBitConverter.ToBool(Buf, 0x2E0, 0x3); }
            set
            {
                if (value.Equals(B3_2E0)) return;

                MyBitConverter.IntoBytes((value ? 1 : 0), Buf, 0x2E0, 0x03, 1);

                WriteData();

                OnPropertyChanged("B3_2E0");
            }
        }

        public bool B4_2E0
        {
            get { return MyBitConverter.ToBool(Buf, 0x2E0, 0x4); }
            set
            {
                if (value.Equals(B4_2E0)) return;

                MyBitConverter.IntoBytes((value ? 1 : 0), Buf, 0x2E0, 0x04, 1);

                WriteData();

                OnPropertyChanged("B4_2E0");
            }
        }

        public bool B5_2E0
        {
            get { return MyBitConverter.ToBool(Buf, 0x2E0, 0x5); }
            set
            {
                if (value.Equals(B5_2E0)) return;

                MyBitConverter.IntoBytes((value ? 1 : 0), Buf, 0x2E0, 0x05, 1);

                WriteData();

                OnPropertyChanged("B5_2E0");
            }
        }

        public bool B6_2E0
        {
            get { return MyBitConverter.ToBool(Buf, 0x2E0, 0x6); }
            set
            {
                if (value.Equals(B6_2E0)) return;

                MyBitConverter.IntoBytes((value ? 1 : 0), Buf, 0x2E0, 0x06, 1);

                WriteData();

                OnPropertyChanged("B6_2E0");
            }
        }

        public bool B7_2E0
        {
            get { return MyBitConverter.ToBool(Buf, 0x2E0, 0x7); }
            set
            {
                if (value.Equals(B7_2E0)) return;

                MyBitConverter.IntoBytes((value ? 1 : 0), Buf, 0x2E0, 0x07, 1);

                WriteData();

                OnPropertyChanged("B7_2E0");
            }
        }

        /// <summary>
        /// 兵数が武力＊77に変動する？
        /// 兵2VIT（1レベ512 2レベ[1320 3レベ1834]
        /// </summary>
        public bool B0_2E1
        {
            // First flag of the second flag byte, at 0x2E1, bit 0.
            get { return MyBitConverter.ToBool(Buf, 0x2E1, 0x0); }
            set
            {
                if (value.Equals(B0_2E1)) return;

                MyBitConverter.IntoBytes((value ? 1 : 0), Buf, 0x2E1, 0x00, 1);

                WriteData();

                OnPropertyChanged("B0_2E1");
            }
        }

        /// <summary>
        /// 造船増え難さ
        /// 制圧・内応の可能性
        /// </summary>
        public bool B1_2E1
        {
            get { return MyBitConverter.ToBool(Buf, 0x2E1, 0x1); }
            set
            {
                if (value.Equals(B1_2E1)) return;

                MyBitConverter.IntoBytes((value ? 1 : 0), Buf, 0x2E1, 0x01, 1);

                WriteData();

                OnPropertyChanged("B1_2E1");
            }
        }

        /// <summary>
        /// 内政増え難さ
        /// </summary>
        public bool B2_2E1
        {
            get { return MyBitConverter.ToBool(Buf, 0x2E1, 0x2); }
            set
            {
                if (value.Equals(B2_2E1)) return;

                MyBitConverter.IntoBytes((value ? 1 : 0), Buf, 0x2E1, 0x02, 1);

                WriteData();

                OnPropertyChanged("B2_2E1");
            }
        }

        /// <summary>
        /// 兵増え難さ
        /// </summary>
        public bool B3_2E1
        {
            get { return MyBitConverter.ToBool(Buf, 0x2E1, 0x3); }
            set
            {
                if (value.Equals(B3_2E1)) return;

                MyBitConverter.IntoBytes((value ? 1 : 0), Buf, 0x2E1, 0x03, 1);

                WriteData();

                OnPropertyChanged("B3_2E1");
            }
        }

        /// <summary>
        /// 統治増え難さ
        /// </summary>
        public bool B4_2E1
        {
            get { return MyBitConverter.ToBool(Buf, 0x2E1, 0x4); }
            set
            {
                if (value.Equals(B4_2E1)) return;

                MyBitConverter.IntoBytes((value ? 1 : 0), Buf, 0x2E1, 0x04, 1);

                WriteData();

                OnPropertyChanged("B4_2E1");
            }
        }

        /// <summary>
        /// 内応・制圧
        /// </summary>
        public bool B5_2E1
        {
            get { return MyBitConverter.ToBool(Buf, 0x2E1, 0x5); }
            set
            {
                if (value.Equals(B5_2E1)) return;

                MyBitConverter.IntoBytes((value ? 1 : 0), Buf, 0x2E1, 0x05, 1);

                WriteData();

                OnPropertyChanged("B5_2E1");
            }
        }

        /// <summary>
        /// 国人征服しても異民族になることがある？
        /// </summary>
        public bool B6_2E1
        {
            get { return MyBitConverter.ToBool(Buf, 0x2E1, 0x6); }
            set
            {
                if (value.Equals(B6_2E1)) return;

                MyBitConverter.IntoBytes((value ? 1 : 0), Buf, 0x2E1, 0x06, 1);

                WriteData();

                OnPropertyChanged("B6_2E1");
            }
        }

        /// <summary>
        ///     国人征服後に兵数が武力＊のVITに変動
        /// 国人征服後に改名
        /// 国人征服後に兵増え難さ増加
        /// 国人征服後に統治増え難さ増加
        /// </summary>
        public bool B7_2E1
        {
            get { return MyBitConverter.ToBool(Buf, 0x2E1, 0x7); }
            set
            {
                if (value.Equals(B7_2E1)) return;

                MyBitConverter.IntoBytes((value ? 1 : 0), Buf, 0x2E1, 0x07, 1);

                WriteData();

                OnPropertyChanged("B7_2E1");
            }
        }


        /// <summary>
        ///     適性
        /// byte_2EC    天候適性??
        /// </summary>
        public byte Byte2EC
        {
            // Bytes 0x2EC through 0x2F3 are eight consecutive one-byte values. Each is replaced as
            // a whole byte, and no range check is applied.
            get { return Buf[0x2EC]; }
            set
            {
                if (value == Byte2EC) return;

                Buf[0x2EC] = value;

                WriteData();

                OnPropertyChanged("Byte2EC");
            }
        }

        /// <summary>
        ///     適性
        /// byte_2ED    形勢適性??
        /// </summary>
        public byte Byte2ED
        {
            get { return Buf[0x2ED]; }
            set
            {
                if (value == Byte2ED) return;

                Buf[0x2ED] = value;

                WriteData();

                OnPropertyChanged("Byte2ED");
            }
        }

        /// <summary>
        ///     適性
        /// byte_2EE    文城適性??
        /// </summary>
        public byte Byte2EE
        {
            get { return Buf[0x2EE]; }
            set
            {
                if (value == Byte2EE) return;

                Buf[0x2EE] = value;

                WriteData();

                OnPropertyChanged("Byte2EE");
            }
        }

        /// <summary>
        ///     適性
        /// byte_2EF    武具適性??
        /// </summary>
        public byte Byte2EF
        {
            get { return Buf[0x2EF]; }
            set
            {
                if (value == Byte2EF) return;

                Buf[0x2EF] = value;

                WriteData();

                OnPropertyChanged("Byte2EF");
            }
        }

        /// <summary>
        ///     適性
        /// byte_2F0    過戦適性??
        /// </summary>
        public byte Byte2F0
        {
            get { return Buf[0x2F0]; }
            set
            {
                if (value == Byte2F0) return;

                Buf[0x2F0] = value;

                WriteData();

                OnPropertyChanged("Byte2F0");
            }
        }

        /// <summary>
        ///     適性
        /// byte_2F1    過難適性??
        /// </summary>
        public byte Byte2F1
        {
            get { return Buf[0x2F1]; }
            set
            {
                if (value == Byte2F1) return;

                Buf[0x2F1] = value;

                WriteData();

                OnPropertyChanged("Byte2F1");
            }
        }

        /// <summary>
        ///     適性
        /// byte_2F2    街道適性??
        /// </summary>
        public byte Byte2F2
        {
            get { return Buf[0x2F2]; }
            set
            {
                if (value == Byte2F2) return;

                Buf[0x2F2] = value;

                WriteData();

                OnPropertyChanged("Byte2F2");
            }
        }

        /// <summary>
        ///     適性
        /// byte_2F3    筏隊適性??
        /// </summary>
        public byte Byte2F3
        {
            get { return Buf[0x2F3]; }
            set
            {
                if (value == Byte2F3) return;

                Buf[0x2F3] = value;

                WriteData();

                OnPropertyChanged("Byte2F3");
            }
        }

        public int Ptr_2F4
        {
            // Read-only pointer at 0x2F4, exposed as hex through Ptr_2F4h.
            get { return BitConverter.ToInt32(Buf, 0x2F4); }
        }

        /// <summary>
        /// 兵数
        /// </summary>
        public int Int2F8
        {
            // 32-bit signed value at 0x2F8. It is separate from the 32-bit value at 0x18 and the
            // 16-bit value at 0x2DE.
            get { return BitConverter.ToInt32(Buf, 0x2F8); }
            set
            {
                if (value == Int2F8) return;

                BitConverter.GetBytes(value).CopyTo(Buf, 0x2F8);

                WriteData();

                OnPropertyChanged("Int2F8");
            }
        }


        /// <summary>
        /// Pointer at 0x2FC with its count at 0x300, and pointer at 0x30C with its count at 0x310.
        /// Both are read-only.
        /// </summary>
        public int Ptr2_2FC
        {
            get { return BitConverter.ToInt32(Buf, 0x2FC); }
        }

        public int Ptr2_2FCCount
        {
            get { return BitConverter.ToInt32(Buf, 0x300); }
        }


        public int TatemonoAddress
        {
            // Read-only 32-bit address at 0x308. TatemonoAddressh formats it as hex.
            get { return BitConverter.ToInt32(Buf, 0x308); }
        }


        public int Ptr2_30C
        {
            get { return BitConverter.ToInt32(Buf, 0x30C); }
        }

        public int Ptr2_30CCount
        {
            get { return BitConverter.ToInt32(Buf, 0x310); }
        }


        /// <summary>
        ///     配下拠点リスト
        /// </summary>
        public int Ptr2_318_Kyoten
        {
            // Pointer at 0x318 with its count at 0x31C. IndexType2_318 is the only list built with
            // the extra 0x10 argument.
            get { return BitConverter.ToInt32(Buf, 0x318); }
        }

        public int Ptr2_318_KyotenCount
        {
            get { return BitConverter.ToInt32(Buf, 0x31C); }
        }


        /// <summary>
        ///     16進数のアドレス
        /// </summary>
        public string AddressHex
        {
            // "X8" pads to eight uppercase hex digits. For example, 0x1A2B becomes "00001A2B".
            get { return Address.ToString("X8"); }
        }

        /// <summary>
        ///     その国人の存在国名(砦は葦北とする)
        /// </summary>
        public string KuniName
        {
            // The lookup is keyed by this record's own Address, not by a field read from Buf.
            get { return Reference.YousyoTbl.GetKuniNameByKyotenAddress(Address); }
        }

        /// <summary>
        ///     特能名
        /// </summary>
        public string TokunouName
        {
            // The stored ID indexes the name table directly.
            get { return Reference.KokujinTokunouNameTbl[TokunouID]; }
            set
            {
                if (value == TokunouName) return;

                // Assigning TokunouID reuses its setter, so the write, the process update and both
                // notifications happen there.
                TokunouID = Reference.KokujinTokunouNameTbl.GetIDByName(value);
            }
        }

        public IndexType2Pointer IndexType2_01C
        {
            // Built from the pointer value alone. The count at 0x20 is not passed to Create.
            get { return IndexType2Pointer.Create(Ptr2_01C); }
        }

        public IndexType2Pointer IndexType2_030
        {
            get { return IndexType2Pointer.Create(Ptr2_030); }
        }


        public IndexType2Pointer IndexType2_098
        {
            get { return IndexType2Pointer.Create(Ptr2_098_Butai); }
        }

        /// <summary>
        ///     所属勢力名
        /// </summary>
        public string SyozokuSeiryokuName
        {
            // The address at 0x2D0 is converted to a name through Reference.SeiryokuTbl. The
            // setter maps the name back to an address.
            get { return Reference.SeiryokuTbl.GetNameByAddress(SyozokuSeiryokuAddress); }
            set
            {
                if (value == SyozokuSeiryokuName) return;

                // Going through the address property's setter is what writes the buffer and the
                // process. This setter only converts the name.
                SyozokuSeiryokuAddress = Reference.SeiryokuTbl.GetAddressByName(value);

                OnPropertyChanged("SyozokuSeiryokuName");
            }
        }

        /// <summary>
        ///     指示勢力名１
        /// </summary>
        public string ShijiSeiryokuName1
        {
            // Each ShijiSeiryokuNameN wraps the matching slot address the same way. The setter
            // converts the name to an address and relies on the address setter to write.
            get { return Reference.SeiryokuTbl.GetNameByAddress(ShijiSeiryokuAddress1); }
            set
            {
                if (value == ShijiSeiryokuName1) return;

                ShijiSeiryokuAddress1 = Reference.SeiryokuTbl.GetAddressByName(value);

                OnPropertyChanged("ShijiSeiryokuName1");
            }
        }

        /// <summary>
        ///     指示勢力名２
        /// </summary>
        public string ShijiSeiryokuName2
        {
            get { return Reference.SeiryokuTbl.GetNameByAddress(ShijiSeiryokuAddress2); }
            set
            {
                if (value == ShijiSeiryokuName2) return;

                ShijiSeiryokuAddress2 = Reference.SeiryokuTbl.GetAddressByName(value);

                OnPropertyChanged("ShijiSeiryokuName2");
            }
        }


        /// <summary>
        ///     指示勢力名３
        /// </summary>
        public string ShijiSeiryokuName3
        {
            get { return Reference.SeiryokuTbl.GetNameByAddress(ShijiSeiryokuAddress3); }
            set
            {
                if (value == ShijiSeiryokuName3) return;

                ShijiSeiryokuAddress3 = Reference.SeiryokuTbl.GetAddressByName(value);

                OnPropertyChanged("ShijiSeiryokuName3");
            }
        }


        /// <summary>
        ///     指示勢力名４
        /// </summary>
        public string ShijiSeiryokuName4
        {
            get { return Reference.SeiryokuTbl.GetNameByAddress(ShijiSeiryokuAddress4); }
            set
            {
                if (value == ShijiSeiryokuName4) return;

                ShijiSeiryokuAddress4 = Reference.SeiryokuTbl.GetAddressByName(value);

                OnPropertyChanged("ShijiSeiryokuName4");
            }
        }


        /// <summary>
        ///     指示勢力名５
        /// </summary>
        public string ShijiSeiryokuName5
        {
            get { return Reference.SeiryokuTbl.GetNameByAddress(ShijiSeiryokuAddress5); }
            set
            {
                if (value == ShijiSeiryokuName5) return;

                ShijiSeiryokuAddress5 = Reference.SeiryokuTbl.GetAddressByName(value);

                OnPropertyChanged("ShijiSeiryokuName5");
            }
        }


        /// <summary>
        ///     指示勢力名６
        /// </summary>
        public string ShijiSeiryokuName6
        {
            get { return Reference.SeiryokuTbl.GetNameByAddress(ShijiSeiryokuAddress6); }
            set
            {
                if (value == ShijiSeiryokuName6) return;

                ShijiSeiryokuAddress6 = Reference.SeiryokuTbl.GetAddressByName(value);

                OnPropertyChanged("ShijiSeiryokuName6");
            }
        }

        /// <summary>
        ///     最高指示勢力
        /// </summary>
        public int SaikouShijiSeiryokuID
        {
            // Scans the six slots, keeping the highest rate and that slot's faction address. The
            // strict "<" means ties keep the earlier slot. For example, rates 10, 30, 30, 5, 0, -2
            // select slot 2.
            get
            {
                // 支持率
                sbyte shijiritsu = Shijiritsu1;

                // 支持勢力
                int seiryokuAddress = ShijiSeiryokuAddress1;

                if (shijiritsu < Shijiritsu2)
                {
                    shijiritsu = Shijiritsu2;
                    seiryokuAddress = ShijiSeiryokuAddress2;
                }

                if (shijiritsu < Shijiritsu3)
                {
                    shijiritsu = Shijiritsu3;
                    seiryokuAddress = ShijiSeiryokuAddress3;
                }

                if (shijiritsu < Shijiritsu4)
                {
                    shijiritsu = Shijiritsu4;
                    seiryokuAddress = ShijiSeiryokuAddress4;
                }

                if (shijiritsu < Shijiritsu5)
                {
                    shijiritsu = Shijiritsu5;
                    seiryokuAddress = ShijiSeiryokuAddress5;
                }

                if (shijiritsu < Shijiritsu6)
                {
                    shijiritsu = Shijiritsu6;
                    seiryokuAddress = ShijiSeiryokuAddress6;
                }

                // -1 means the winning slot has no faction. This also happens when all six rates
                // are equal and slot 1's address is 0, because slot 1 is then kept.
                if (seiryokuAddress == 0) return -1;

                return Reference.SeiryokuTbl.GetIDByAddress(seiryokuAddress);
            }
        }

        /// <summary>
        ///     頭領名
        /// </summary>
        public string TouryouName
        {
            // Converts between the address at 0x2CC and a surname-plus-given-name string via
            // Reference.BusyouNameTbl.
            get { return Reference.BusyouNameTbl.GetSeiAndHonmyou(TouryouAddress); }
            set
            {
                if (value == TouryouName) return;

                TouryouAddress = Reference.BusyouNameTbl.GetAddressBySeiAndHonmyou(value);

                OnPropertyChanged("TouryouName");
            }
        }

        /// <summary>
        ///     匿名頭領名
        /// </summary>
        public string NamedTouryouName
        {
            // Same conversion as TouryouName, applied to the address at 0x2D8.
            get { return Reference.BusyouNameTbl.GetSeiAndHonmyou(NamedTouryouAddress); }
            set
            {
                if (value == NamedTouryouName) return;

                NamedTouryouAddress = Reference.BusyouNameTbl.GetAddressBySeiAndHonmyou(value);

                OnPropertyChanged("NamedTouryouName");
            }
        }

        /// <summary>
        ///     武将ポインタのポインタアドレス
        /// （ステータス武将リスト）
        /// int 0x2FC番地の値からが武将ポインタリスト２
        /// 地形番号による国番号リストを示している番号のポインタ
        /// </summary>
        public IndexType2Pointer IndexType2_2FC
        {
            // List view over the pointer at 0x2FC. StrPtr2_2FC formats its addresses.
            get { return IndexType2Pointer.Create(Ptr2_2FC); }
        }


        public IndexType2Pointer IndexType2_30C
        {
            get { return IndexType2Pointer.Create(Ptr2_30C); }
        }

        /// <summary>
        ///     16進数のアドレス
        /// </summary>
        public string TatemonoAddressh
        {
            get { return TatemonoAddress.ToString("X8"); }
        }


        /// <summary>
        /// 獲得時以前の勢力拠点れすと 86164 = 2 * 32 * 32 * 21
        /// </summary>
        public IndexType2Pointer IndexType2_318
        {
            // The only list created with a second argument (0x10). The other IndexType2 properties
            // pass the pointer alone.
            get { return IndexType2Pointer.Create(Ptr2_318_Kyoten, 0x10); }
        }


        /// <summary>
        ///     最初からな兵士の名称（？）
        /// </summary>
        public string Ptr2_01Ch
        {
            get { return Ptr2_01C.ToString("X8"); }
        }

        public string StrPtr2_01C
        {
            // Formatting of the list's addresses is left entirely to
            // IndexType2Pointer.GetAddresListString.
            get { return IndexType2_01C.GetAddresListString(); }
        }

        /// <summary>
        ///     最初からな侍大将の名称（？）
        /// </summary>
        public string Ptr2_030h
        {
            get { return Ptr2_030.ToString("X8"); }
        }

        public string StrPtr2_030
        {
            get { return IndexType2_030.GetAddresListString(); }
        }


        /// <summary>
        /// Resolves each list entry's DataAddress to a unit name through Reference.ButaiTbl and
        /// joins the names with commas. It returns an empty string when the list is null.
        /// </summary>
        public string StrPtr2_098_Butai
        {
            get
            {
                string ret = string.Empty;

                if (IndexType2_098.IndexDataList == null) return ret;

                // IndexType2_098 is read again here rather than kept in a local.
                foreach (var indexDataType2Pointer in IndexType2_098.IndexDataList)
                {
                    ret += Reference.ButaiTbl.GetNameByAddress(indexDataType2Pointer.DataAddress) + ",";
                }

                // Drops the comma the loop leaves after the last name. For example, "A,B," becomes
                // "A,B".
                ret = ret.Remove(ret.Length - 1);

                return ret;
            }
        }


        /// <summary>
        ///     肩書みポインタ
        /// </summary>
        public string Ptr_2D4h
        {
            // Hex views of raw pointer fields, for display only.
            get { return Ptr_2D4.ToString("X8"); }
        }


        /// <summary>
        ///     ＭＡＸ兵数
        /// </summary>
        public string Ptr_2F4h
        {
            get { return Ptr_2F4.ToString("X8"); }
        }

        /// <summary>
        ///     武将ポインタのポインタアドレス
        /// （ステータス武将リスト）
        /// </summary>
        public string Ptr2_2FCh
        {
            get { return Ptr2_2FC.ToString("X8"); }
        }


        public string StrPtr2_2FC
        {
            get { return IndexType2_2FC.GetAddresListString(); }
        }


        public string Ptr2_30Ch
        {
            get { return Ptr2_30C.ToString("X8"); }
        }

        public string StrPtr2_30C
        {
            get { return IndexType2_30C.GetAddresListString(); }
        }

        /// <summary>
        /// byte_318    支配拠点リストへのポインタ
        /// 獲得時以前の勢力拠点れすと 86164 = 2 * 32 * 32 * 21
        /// </summary>
        public string StrPtr2_318_Kyoten
        {
            // Same joining as StrPtr2_098_Butai, but names come from Reference.KyotenTbl and the
            // list is built with the 0x10 argument.
            get
            {
                string ret = string.Empty;

                if (IndexType2_318.IndexDataList == null) return ret;

                foreach (var indexDataType2Pointer in IndexType2_318.IndexDataList)
                {
                    ret += Reference.KyotenTbl.GetNameByAddress(indexDataType2Pointer.DataAddress) + ",";
                }

                // Drops the trailing comma left by the loop.
                ret = ret.Remove(ret.Length - 1);

                return ret;
            }
        }


        #endregion



        /// <summary>
        /// Fills Buf with KokujinTable.Size bytes read from Address in the game process. It is only
        /// called by the constructor, so later reads never refresh from the game.
        /// </summary>
        private void SetData()
        {
            Buf = Debug.ReadProcessMemory(Process.Handle, Address, KokujinTable.Size);
        }

        /// <summary>
        /// Writes all of Buf back to Address, not just the changed bytes.
        /// </summary>
        private void WriteData()
        {
            // When Process.Open returns IntPtr.Zero the write is skipped silently. The setter has
            // already patched Buf, so the getters show the new value while the game keeps the old
            // one.
            if (Process.Open() == IntPtr.Zero) return;

            Debug.WriteProcessMemory(Process.Handle, Address, Buf);
        }

        #region コンストラクタ

        /// <summary>
        /// ID and Address are assigned before SetData because SetData reads at Address.
        /// </summary>
        public Kokujin(int address, int id)
        {
            ID = id;

            Address = address;

            SetData();
        }

        #endregion

        #region プロパティの変更通知

        /// <summary>
        ///     プロパティの変更通知ハンドラ
        /// </summary>
        public static void OnPropertyChanged(object sender
                                             ,
                                             PropertyChangedEventArgs e)
        {
        }


        /// <summary>
        /// Raised by every setter after WriteData. Consumers see the change only after the process
        /// write has been attempted.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        ///     プロパティの変更通知イベントを発生させる
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            // Copying the delegate to a local keeps the null check and the invocation on the same
            // handler list, even if a handler unsubscribes in between.
            PropertyChangedEventHandler ev = PropertyChanged;

            if (ev != null)
            {
                ev(this, new PropertyChangedEventArgs(propertyName));
            }
        }


        #endregion

        #region 文字列化

        /// <summary>
        /// Builds the header row that matches ToString column for column. Named fields get labels,
        /// and every other byte gets its unpadded hex offset. For example, offset 0x4 gives "4" and
        /// 0x2E0 gives "2E0".
        /// </summary>
        public static string GetTitle()
        {
            string ret = string.Empty;

            char TAB = '\t';

            ret += "ID" + TAB;
            ret += "アドレス" + TAB;
            ret += "MAGIC" + TAB;

            // Each loop covers the unnamed bytes between two named fields, one column per byte.
            for (int i = 0x4; i < 0x18; i++)
                ret += i.ToString("X") + TAB;

            ret += "Int_18" + TAB;
            ret += "Ptr_1C" + TAB;

            for (int i = 0x20; i < 0x30; i++)
                ret += i.ToString("X") + TAB;

            ret += "Ptr_30" + TAB;

            for (int i = 0x34; i < 0x94; i++)
                ret += i.ToString("X") + TAB;

            ret += "Int_94" + TAB;
            ret += "Ptr_98" + TAB;

            for (int i = 0x9C; i < 0xA4; i++)
                ret += i.ToString("X") + TAB;

            ret += "名称" + TAB;
            ret += "読み" + TAB;
            ret += "Ptr_CC" + TAB;

            for (int i = 0xD0; i < 0xD2; i++)
                ret += i.ToString("X") + TAB;

            ret += "I1_D2" + TAB;
            // Labels the byte after each slot's rate. The two bytes at +4 and +5 of each slot get
            // plain offset columns.
            ret += "D3" + TAB;
            ret += "Ptr_D4" + TAB;

            for (int i = 0xD8; i < 0xDA; i++)
                ret += i.ToString("X") + TAB;

            ret += "I1_DA" + TAB;
            ret += "DB" + TAB;
            ret += "Ptr_DC" + TAB;

            for (int i = 0xE0; i < 0xE2; i++)
                ret += i.ToString("X") + TAB;

            ret += "I1_E2" + TAB;
            ret += "E3" + TAB;
            ret += "Ptr_E4" + TAB;

            for (int i = 0xE8; i < 0xEA; i++)
                ret += i.ToString("X") + TAB;

            ret += "I1_EA" + TAB;
            ret += "EB" + TAB;
            ret += "Ptr_EC" + TAB;

            for (int i = 0xF0; i < 0xF2; i++)
                ret += i.ToString("X") + TAB;

            ret += "I1_F2" + TAB;
            ret += "F3" + TAB;

            // Slot 6 (0xF4–0xFB) has no named columns. Its bytes fall into this per-byte range,
            // which runs up to 0x2CC.
            for (int i = 0xF4; i < 0x2CC; i++)
                ret += i.ToString("X") + TAB;

            ret += "Ptr_2CC" + TAB;
            ret += "Ptr_2D0" + TAB;
            ret += "Ptr_2D4" + TAB;
            ret += "Ptr_2D8" + TAB;
            ret += "Int16_2DC" + TAB;
            ret += "Int16_2DE" + TAB;

            for (int i = 0x2E0; i < 0x2F4; i++)
                ret += i.ToString("X") + TAB;

            ret += "Ptr_2F4" + TAB;

            for (int i = 0x2F8; i < 0x2FC; i++)
                ret += i.ToString("X") + TAB;

            ret += "Ptr_2FC" + TAB;

            for (int i = 0x300; i < 0x308; i++)
                ret += i.ToString("X") + TAB;

            ret += "Ptr_308" + TAB;
            ret += "Ptr_30C" + TAB;

            for (int i = 0x310; i < 0x318; i++)
                ret += i.ToString("X") + TAB;

            ret += "Ptr_318" + TAB;

            // Runs to KokujinTable.Size, while ToString runs to Buf.Length. The columns line up
            // when the buffer holds KokujinTable.Size bytes.
            for (int i = 0x31C; i < KokujinTable.Size; i++)
                ret += i.ToString("X") + TAB;

            // Removes the tab after the last column.
            ret = ret.Remove(ret.Length - 1);

            return ret;
        }

        /// <summary>
        /// Produces one tab-separated row aligned with GetTitle. Zero values become empty cells but
        /// still emit their tab, so later columns never shift. Pointers appear as X8 hex, and
        /// faction and leader addresses are replaced by names.
        /// </summary>
        public override string ToString()
        {
            string ret = string.Empty;

            string TAB = "\t";

            ret += ID + TAB;
            ret += string.Format("{0:X8}", Address) + TAB;
            ret += Magic + TAB;

            for (int i = 0x4; i < 0x18; i++)
                ret += Buf[i] != 0 ? Buf[i].ToString("X2") + TAB : TAB;

            // Numeric fields are written in decimal. Pointer fields are written as eight-digit
            // hex.
            ret += Heisuu != 0 ? Heisuu + TAB : TAB;
            ret += Ptr2_01C != 0 ? Ptr2_01C.ToString("X8") + TAB : TAB;

            for (int i = 0x20; i < 0x30; i++)
                ret += Buf[i] != 0 ? Buf[i].ToString("X2") + TAB : TAB;

            ret += Ptr2_030 != 0 ? Ptr2_030.ToString("X8") + TAB : TAB;

            for (int i = 0x34; i < 0x94; i++)
                ret += Buf[i] != 0 ? Buf[i].ToString("X2") + TAB : TAB;

            ret += TokunouID != 0 ? TokunouID + TAB : TAB;
            ret += Ptr2_098_Butai != 0 ? Ptr2_098_Butai.ToString("X8") + TAB : TAB;

            for (int i = 0x9C; i < 0xA4; i++)
                ret += Buf[i] != 0 ? Buf[i].ToString("X2") + TAB : TAB;

            // Name and reading are written even when empty. Each still closes with a tab.
            ret += Name + TAB;
            ret += Yomi + TAB;

            // The SeiryokuTbl indexer is used only for non-zero addresses, and its Name fills the
            // column.
            ret += ShijiSeiryokuAddress1 != 0 ? Reference.SeiryokuTbl[ShijiSeiryokuAddress1].Name + TAB : TAB;

            for (int i = 0xD0; i < 0xD2; i++)
                ret += Buf[i] != 0 ? Buf[i].ToString("X2") + TAB : TAB;

            // A negative rate is written with its sign, for example "-2".
            ret += Shijiritsu1 != 0 ? Shijiritsu1 + TAB : TAB;
            ret += Buf[0xD3] != 0 ? Buf[0xD3].ToString("X2") + TAB : TAB;


            ret += ShijiSeiryokuAddress2 != 0 ? Reference.SeiryokuTbl[ShijiSeiryokuAddress2].Name + TAB : TAB;

            for (int i = 0xD8; i < 0xDA; i++)
                ret += Buf[i] != 0 ? Buf[i].ToString("X2") + TAB : TAB;

            ret += Shijiritsu2 != 0 ? Shijiritsu2 + TAB : TAB;
            ret += Buf[0xDB] != 0 ? Buf[0xDB].ToString("X2") + TAB : TAB;

            ret += ShijiSeiryokuAddress3 != 0 ? Reference.SeiryokuTbl[ShijiSeiryokuAddress3].Name + TAB : TAB;

            for (int i = 0xE0; i < 0xE2; i++)
                ret += Buf[i] != 0 ? Buf[i].ToString("X2") + TAB : TAB;

            ret += Shijiritsu3 != 0 ? Shijiritsu3 + TAB : TAB;
            ret += Buf[0xE3] != 0 ? Buf[0xE3].ToString("X2") + TAB : TAB;

            ret += ShijiSeiryokuAddress4 != 0 ? Reference.SeiryokuTbl[ShijiSeiryokuAddress4].Name + TAB : TAB;

            for (int i = 0xE8; i < 0xEA; i++)
                ret += Buf[i] != 0 ? Buf[i].ToString("X2") + TAB : TAB;

            ret += Shijiritsu4 != 0 ? Shijiritsu4 + TAB : TAB;
            ret += Buf[0xEB] != 0 ? Buf[0xEB].ToString("X2") + TAB : TAB;


            ret += ShijiSeiryokuAddress5 != 0 ? Reference.SeiryokuTbl[ShijiSeiryokuAddress5].Name + TAB : TAB;

            for (int i = 0xF0; i < 0xF2; i++)
                ret += Buf[i] != 0 ? Buf[i].ToString("X2") + TAB : TAB;

            ret += Shijiritsu5 != 0 ? Shijiritsu5 + TAB : TAB;
            ret += Buf[0xF3] != 0 ? Buf[0xF3].ToString("X2") + TAB : TAB;



            for (int i = 0xF4; i < 0x2CC; i++)
                ret += Buf[i] != 0 ? Buf[i].ToString("X2") + TAB : TAB;

            // Unlike the faction columns, the leader name is looked up without a zero check. The
            // table's result for address 0 is written as is.
            ret += Reference.BusyouNameTbl.GetSeiAndHonmyou(TouryouAddress) + TAB;
            ret += SyozokuSeiryokuAddress != 0 ? Reference.SeiryokuTbl[SyozokuSeiryokuAddress].Name + TAB : TAB;
            ret += Ptr_2D4 != 0 ? Ptr_2D4.ToString("X8") + TAB : TAB;


            ret += Reference.BusyouNameTbl.GetSeiAndHonmyou(NamedTouryouAddress) + TAB;
            ret += Short2DC != 0 ? Short2DC + TAB : TAB;
            ret += HeisuuMax != 0 ? HeisuuMax + TAB : TAB;


            for (int i = 0x2E0; i < 0x2F4; i++)
                ret += Buf[i] != 0 ? Buf[i].ToString("X2") + TAB : TAB;

            ret += Ptr_2F4 != 0 ? Ptr_2F4.ToString("X8") + TAB : TAB;

            for (int i = 0x2F8; i < 0x2FC; i++)
                ret += Buf[i] != 0 ? Buf[i].ToString("X2") + TAB : TAB;

            ret += Ptr2_2FC != 0 ? Ptr2_2FC.ToString("X8") + TAB : TAB;

            for (int i = 0x300; i < 0x308; i++)
                ret += Buf[i] != 0 ? Buf[i].ToString("X2") + TAB : TAB;

            // TatemonoAddress and the pointer at 0x30C each fill one hex column, matching the
            // Ptr_308 and Ptr_30C labels.
            ret += TatemonoAddress != 0 ? TatemonoAddress.ToString("X8") + TAB : TAB;

            ret += Ptr2_30C != 0 ? Ptr2_30C.ToString("X8") + TAB : TAB;

            for (int i = 0x310; i < 0x318; i++)
                ret += Buf[i] != 0 ? Buf[i].ToString("X2") + TAB : TAB;

            ret += Ptr2_318_Kyoten != 0 ? Ptr2_318_Kyoten.ToString("X8") + TAB : TAB;

            // The tail runs to Buf.Length. GetTitle runs to KokujinTable.Size for the same
            // columns.
            for (int i = 0x31C; i < Buf.Length; i++)
                ret += Buf[i] != 0 ? Buf[i].ToString("X2") + TAB : TAB;

            // Removes the trailing tab so the row has the same column count as the header.
            ret = ret.Remove(ret.Length - 1);

            return ret;
        }


        /// <summary>
        /// Dumps ID, the address as X8 hex, then every byte of Buf. When type is 1 each byte is
        /// written as two hex digits; any other value writes decimal. For example, 0xFF gives "FF"
        /// or "255".
        /// </summary>
        public string BufToString(int type)
        {
            string ret = string.Empty;

            char TAB = '\t';

            ret += ID.ToString() + TAB;
            ret += string.Format("{0:X8}", Address) + TAB;

            foreach (var b in Buf)
            {
                if (type == 1)
                    ret += string.Format("{0:X2}", b) + TAB;
                else
                    ret += b.ToString() + TAB;
            }

            // Removes the trailing tab after the last byte.
            ret = ret.Remove(ret.Length - 1);

            return ret;
        }

        #endregion
    }
}
