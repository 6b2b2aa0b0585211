/*
 * Treats one district of a stronghold as a view over the stronghold's byte buffer. Every field is
 * read from and written to that buffer at 0x2118 + 0x140 × district index plus a field offset.
 * Each setter copies the whole stronghold block back into the game process at once and then raises
 * PropertyChanged for data binding. Adjacency flags are kept symmetric: setting a flag here sets
 * the matching flag on the other district, and then bonus ranks are recomputed for every district
 * of the stronghold from the facility table. Changing the base value or a base rank recomputes
 * this district's three maxima, and each maximum's setter adds its difference to the stronghold's
 * totals.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace N14
{
    /// <summary>
    /// 区画から起動できる施設
    /// </summary>
    public class Kukaku : System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// Byte offsets within one 0x140-byte district record, not within the stronghold buffer.
        /// GetKyotenBufIndex adds the district's start to each of them before any read or write.
        /// </summary>
        private const int KOFF_00 = 0x00, KOFF_04 = 0x04, KOFF_08 = 0x08, KOFF_0C = 0x0C, KOFF_10 = 0x10;
        private const int KOFF_1A = 0x1A, KOFF_1B = 0x1B, KOFF_1C = 0x1C, KOFF_1D = 0x1D, KOFF_1E = 0x1E, KOFF_20 = 0x20;
        private const int KOFF_24 = 0x24, KOFF_28 = 0x28, KOFF_2C = 0x2C, KOFF_30 = 0x30, KOFF_34 = 0x34, KOFF_38 = 0x38, KOFF_3C = 0x3C, KOFF_40 = 0x40;
        private const int KOFF_44 = 0x44, KOFF_48 = 0x48, KOFF_4C = 0x4C, KOFF_50 = 0x50, KOFF_54 = 0x54, KOFF_58 = 0x58, KOFF_5C = 0x5C, KOFF_60 = 0x60;
        private const int KOFF_64 = 0x64, KOFF_68 = 0x68, KOFF_6C = 0x6C, KOFF_70 = 0x70, KOFF_74 = 0x74, KOFF_78 = 0x78, KOFF_7C = 0x7C, KOFF_80 = 0x80;
        private const int KOFF_84 = 0x84, KOFF_88 = 0x88, KOFF_8C = 0x8C, KOFF_90 = 0x90, KOFF_94 = 0x94, KOFF_98 = 0x98, KOFF_9C = 0x9C, KOFF_A0 = 0xA0;
        private const int KOFF_A4 = 0xA4, KOFF_A8 = 0xA8, KOFF_AC = 0xAC, KOFF_B0 = 0xB0, KOFF_B4 = 0xB4, KOFF_B8 = 0xB8, KOFF_BC = 0xBC, KOFF_C0 = 0xC0;
        private const int KOFF_C4 = 0xC4, KOFF_C8 = 0xC8, KOFF_CC = 0xCC, KOFF_D0 = 0xD0, KOFF_D4 = 0xD4, KOFF_D8 = 0xD8, KOFF_DC = 0xDC, KOFF_E0 = 0xE0;
        private const int KOFF_E4 = 0xE4, KOFF_E8 = 0xE8, KOFF_EC = 0xEC, KOFF_F0 = 0xF0, KOFF_F4 = 0xF4, KOFF_F8 = 0xF8, KOFF_FC = 0xFC, KOFF_100 = 0x100;
        private const int KOFF_104 = 0x104, KOFF_108 = 0x108, KOFF_10C = 0x10C, KOFF_110 = 0x110, KOFF_114 = 0x114, KOFF_118 = 0x118, KOFF_11C = 0x11C, KOFF_120 = 0x120;
        private const int KOFF_124 = 0x124, KOFF_126 = 0x126, KOFF_128 = 0x128, KOFF_132 = 0x132, KOFF_134 = 0x134, KOFF_135 = 0x135;
        private const int KOFF_136 = 0x136, KOFF_138 = 0x138, KOFF_13C = 0x13C, KOFF_13F = 0x13F;
        /// <summary>
        /// Highest combined rank that still counts as is. When base rank plus bonus rank is greater
        /// than 18, CheckMaxValue uses 19 as the multiplier.
        /// </summary>
        private const int MAX_RANK = 18;
        /// <summary>
        /// Width in bits of each rank field packed from KOFF_13C, so each rank holds 0 to 31.
        /// </summary>
        private const int RANK_SIZE = 5;
        /// <summary>
        /// Same step as RANK_SIZE. It places the three bonus ranks after the three base ranks, at
        /// bit offsets 15, 20 and 25.
        /// </summary>
        private const int RSP = 5;
        /// <summary>
        /// Value of the byte at 0x138 that IsKensetsuKanou reads as true; any other value reads as
        /// false.
        /// </summary>
        private const sbyte KENSETSU_KANOU_TRUE = 100;

        /// <summary>
        /// The very array held by the owning Kyoten, assigned in the constructor. A write here is
        /// therefore seen at once by the stronghold and by every other district of it.
        /// </summary>
        byte[] Buf { get; set; }
        /// <summary>
        /// Stronghold ID times ten plus the zero-based district index. For example, stronghold 12
        /// with index 3 gives 123.
        /// </summary>
        public int ID { get; private set; }
        /// <summary>
        /// Absolute address of this district's record in the game process, used for display.
        /// WriteData writes from Kyoten.Address, not from this value.
        /// </summary>
        public int Address { get; set; }
        public string Magic1
        {
            // The 32-bit value at the start of the record, shown as eight hex digits.
            get { return BitConverter.ToInt32(Buf, GetKyotenBufIndex(KOFF_00)).ToString("X8"); }
        }
        public int KyotenAddress1
        {
            // Address of a stronghold stored in the record. The max setters, SeiryokuID and
            // KyotenName1 look up their Kyoten by this address, and it need not be the owning
            // stronghold.
            get { return BitConverter.ToInt32(Buf, GetKyotenBufIndex(KOFF_04)); }
        }
        public string Magic2
        {
            get { return BitConverter.ToInt32(Buf, GetKyotenBufIndex(KOFF_08)).ToString("X8"); }
        }
        public int KyotenAddress2
        {
            get { return BitConverter.ToInt32(Buf, GetKyotenBufIndex(KOFF_0C)); }
        }
        public short KukakuID
        {
            // Stored zero-based and shown one-based: a stored 0 reads as 1, and setting 1 writes
            // 0. The Rinsetsu setters compare against this value to stop a district from
            // neighbouring itself.
            get { return (short)(BitConverter.ToInt16(Buf, GetKyotenBufIndex(KOFF_10)) + 1); }
            set
            {
                // An unchanged value returns before anything is written or notified, so rebinding
                // the same value never touches the game.
                if (value == KukakuID) return;
                BitConverter.GetBytes((short)(value - 1)).CopyTo(Buf, GetKyotenBufIndex(KOFF_10));
                WriteData();
                OnPropertyChanged("KukakuID");
            }
        }
        /// <summary>
        /// Changing the built facility also raises ShisetsuName and reruns CheckHosei, because
        /// bonus ranks in this district and its neighbours depend on this facility.
        /// </summary>
        public sbyte ShisetsuID
        {
            get { return (sbyte)Buf[GetKyotenBufIndex(KOFF_1A)]; }
            set
            {
                if (value == ShisetsuID) return;
                Buf[GetKyotenBufIndex(KOFF_1A)] = (byte)value; WriteData();
                OnPropertyChanged("ShisetsuID");
                OnPropertyChanged("ShisetsuName");
                CheckHosei();
            }
        }
        /// <summary>
        /// Unlike ShisetsuID, changing the facility under construction triggers no bonus or maximum
        /// recalculation.
        /// </summary>
        public sbyte KensetsuchuuShisetsuID
        {
            get { return (sbyte)Buf[GetKyotenBufIndex(KOFF_1B)]; }
            set
            {
                if (value == KensetsuchuuShisetsuID) return;
                Buf[GetKyotenBufIndex(KOFF_1B)] = (byte)value; WriteData();
                OnPropertyChanged("KensetsuchuuShisetsuID");
                OnPropertyChanged("KensetsuchuuShisetsuName");
            }
        }
        /// <summary>
        /// The plain scalar properties that follow all keep one order: return on an unchanged
        /// value, patch the shared buffer, write the whole stronghold block back, then notify.
        /// </summary>
        public sbyte sb01C { get { return (sbyte)Buf[GetKyotenBufIndex(KOFF_1C)]; }
            set { if (value == sb01C) return; Buf[GetKyotenBufIndex(KOFF_1C)] = (byte)value; WriteData(); OnPropertyChanged("sb01C"); } }
        public byte bt01D { get { return Buf[GetKyotenBufIndex(KOFF_1D)]; }
            set { if (value == bt01D) return; Buf[GetKyotenBufIndex(KOFF_1D)] = value; WriteData(); OnPropertyChanged("bt01D"); } }
        /// <summary>
        /// The map coordinates are unsigned 16-bit values at offsets 0x1E and 0x20.
        /// </summary>
        public ushort PointX { get { return BitConverter.ToUInt16(Buf, GetKyotenBufIndex(KOFF_1E)); }
            set { if (value == PointX) return; BitConverter.GetBytes(value).CopyTo(Buf, GetKyotenBufIndex(KOFF_1E)); WriteData(); OnPropertyChanged("PointX"); } }
        public ushort PointY { get { return BitConverter.ToUInt16(Buf, GetKyotenBufIndex(KOFF_20)); }
            set { if (value == PointY) return; BitConverter.GetBytes(value).CopyTo(Buf, GetKyotenBufIndex(KOFF_20)); WriteData(); OnPropertyChanged("PointY"); } }
        /// <summary>
        /// Sixty-four consecutive 32-bit fields run from 0x24 to 0x120, four bytes apart. The
        /// number after the underscore is their ordinal.
        /// </summary>
        public int i024_01 { get { return BitConverter.ToInt32(Buf, GetKyotenBufIndex(KOFF_24)); }
            set { if (value == i024_01) return; BitConverter.GetBytes(value).CopyTo(Buf, GetKyotenBufIndex(KOFF_24)); WriteData(); OnPropertyChanged("i024_01"); } }
        public int i028_02 { get { return BitConverter.ToInt32(Buf, GetKyotenBufIndex(KOFF_28)); }
            set { if (value == i028_02) return; BitConverter.GetBytes(value).CopyTo(Buf, GetKyotenBufIndex(KOFF_28)); WriteData(); OnPropertyChanged("i028_02"); } }
        public int i02C_03 { get { return BitConverter.ToInt32(Buf, GetKyotenBufIndex(KOFF_2C)); }
            set { if (value == i02C_03) return; BitConverter.GetBytes(value).CopyTo(Buf, GetKyotenBufIndex(KOFF_2C)); WriteData(); OnPropertyChanged("i02C_03"); } }
        public int i030_04 { get { return BitConverter.ToInt32(Buf, GetKyotenBufIndex(KOFF_30)); }
            set { if (value == i030_04) return; BitConverter.GetBytes(value).CopyTo(Buf, GetKyotenBufIndex(KOFF_30)); WriteData(); OnPropertyChanged("i030_04"); } }
        public int i034_05 { get { return BitConverter.ToInt32(Buf, GetKyotenBufIndex(KOFF_34)); }
            set { if (value == i034_05) return; BitConverter.GetBytes(value).CopyTo(Buf, GetKyotenBufIndex(KOFF_34)); WriteData(); OnPropertyChanged("i034_05"); } }
        public int i038_06 { get { return BitConverter.ToInt32(Buf, GetKyotenBufIndex(KOFF_38)); }
            set { if (value == i038_06) return; BitConverter.GetBytes(value).CopyTo(Buf, GetKyotenBufIndex(KOFF_38)); WriteData(); OnPropertyChanged("i038_06"); } }
        public int i03C_07 { get { return BitConverter.ToInt32(Buf, GetKyotenBufIndex(KOFF_3C)); }
            set { if (value == i03C_07) return; BitConverter.GetBytes(value).CopyTo(Buf, GetKyotenBufIndex(KOFF_3C)); WriteData(); OnPropertyChanged("i03C_07"); } }
        public int i040_08 { get { return BitConverter.ToInt32(Buf, GetKyotenBufIndex(KOFF_40)); }
            set { if (value == i040_08) return; BitConverter.GetBytes(value).CopyTo(Buf, GetKyotenBufIndex(KOFF_40)); WriteData(); OnPropertyChanged("i040_08"); } }
        public int i044_09 { get { return BitConverter.ToInt32(Buf, GetKyotenBufIndex(KOFF_44)); }
            set { if (value == i044_09) return; BitConverter.GetBytes(value).CopyTo(Buf, GetKyotenBufIndex(KOFF_44)); WriteData(); OnPropertyChanged("i044_09"); } }
        public int i048_10 { get { return BitConverter.ToInt32(Buf, GetKyotenBufIndex(KOFF_48)); }
            set { if (value == i048_10) return; BitConverter.GetBytes(value).CopyTo(Buf, GetKyotenBufIndex(KOFF_48)); WriteData(); OnPropertyChanged("i048_10"); } }
        public int i04C_11 { get { return BitConverter.ToInt32(Buf, GetKyotenBufIndex(KOFF_4C)); }
            set { if (value == i04C_11) return; BitConverter.GetBytes(value).CopyTo(Buf, GetKyotenBufIndex(KOFF_4C)); WriteData(); OnPropertyChanged("i04C_11"); } }
        public int i050_12 { get { return BitConverter.ToInt32(Buf, GetKyotenBufIndex(KOFF_50)); }
            set { if (value == i050_12) return; BitConverter.GetBytes(value).CopyTo(Buf, GetKyotenBufIndex(KOFF_50)); WriteData(); OnPropertyChanged("i050_12"); } }
        public int i054_13 { get { return BitConverter.ToInt32(Buf, GetKyotenBufIndex(KOFF_54)); }
            set { if (value == i054_13) return; BitConverter.GetBytes(value).CopyTo(Buf, GetKyotenBufIndex(KOFF_54)); WriteData(); OnPropertyChanged("i054_13"); } }
        public int i058_14 { get { return BitConverter.ToInt32(Buf, GetKyotenBufIndex(KOFF_58)); }
            set { if (value == i058_14) return; BitConverter.GetBytes(value).CopyTo(Buf, GetKyotenBufIndex(KOFF_58)); WriteData(); OnPropertyChanged("i058_14"); } }
        public int i05C_15 { get { return BitConverter.ToInt32(Buf, GetKyotenBufIndex(KOFF_5C)); }
            set { if (value == i05C_15) return; BitConverter.GetBytes(value).CopyTo(Buf, GetKyotenBufIndex(KOFF_5C)); WriteData(); OnPropertyChanged("i05C_15"); } }
        public int i060_16 { get { return BitConverter.ToInt32(Buf, GetKyotenBufIndex(KOFF_60)); }
            set { if (value == i060_16) return; BitConverter.GetBytes(value).CopyTo(Buf, GetKyotenBufIndex(KOFF_60)); WriteData(); OnPropertyChanged("i060_16"); } }
        public int i064_17 { get { return BitConverter.ToInt32(Buf, GetKyotenBufIndex(KOFF_64)); }
            set { if (value == i064_17) return; BitConverter.GetBytes(value).CopyTo(Buf, GetKyotenBufIndex(KOFF_64)); WriteData(); OnPropertyChanged("i064_17"); } }
        public int i068_18 { get { return BitConverter.ToInt32(Buf, GetKyotenBufIndex(KOFF_68)); }
            set { if (value == i068_18) return; BitConverter.GetBytes(value).CopyTo(Buf, GetKyotenBufIndex(KOFF_68)); WriteData(); OnPropertyChanged("i068_18"); } }
        public int i06C_19 { get { return BitConverter.ToInt32(Buf, GetKyotenBufIndex(KOFF_6C)); }
            set { if (value == i06C_19) return; BitConverter.GetBytes(value).CopyTo(Buf, GetKyotenBufIndex(KOFF_6C)); WriteData(); OnPropertyChanged("i06C_19"); } }
        public int i070_20 { get { return BitConverter.ToInt32(Buf, GetKyotenBufIndex(KOFF_70)); }
            set { if (value == i070_20) return; BitConverter.GetBytes(value).CopyTo(Buf, GetKyotenBufIndex(KOFF_70)); WriteData(); OnPropertyChanged("i070_20"); } }
        public int i074_21 { get { return BitConverter.ToInt32(Buf, GetKyotenBufIndex(KOFF_74)); }
            set { if (value == i074_21) return; BitConverter.GetBytes(value).CopyTo(Buf, GetKyotenBufIndex(KOFF_74)); WriteData(); OnPropertyChanged("i074_21"); } }
        public int i078_22 { get { return BitConverter.ToInt32(Buf, GetKyotenBufIndex(KOFF_78)); }
            set { if (value == i078_22) return; BitConverter.GetBytes(value).CopyTo(Buf, GetKyotenBufIndex(KOFF_78)); WriteData(); OnPropertyChanged("i078_22"); } }
        public int i07C_23 { get { return BitConverter.ToInt32(Buf, GetKyotenBufIndex(KOFF_7C)); }
            set { if (value == i07C_23) return; BitConverter.GetBytes(value).CopyTo(Buf, GetKyotenBufIndex(KOFF_7C)); WriteData(); OnPropertyChanged("i07C_23"); } }
        public int i080_24 { get { return BitConverter.ToInt32(Buf, GetKyotenBufIndex(KOFF_80)); }
            set { if (value == i080_24) return; BitConverter.GetBytes(value).CopyTo(Buf, GetKyotenBufIndex(KOFF_80)); WriteData(); OnPropertyChanged("i080_24"); } }
        public int i084_25 { get { return BitConverter.ToInt32(Buf, GetKyotenBufIndex(KOFF_84)); }
            set { if (value == i084_25) return; BitConverter.GetBytes(value).CopyTo(Buf, GetKyotenBufIndex(KOFF_84)); WriteData(); OnPropertyChanged("i084_25"); } }
        public int i088_26 { get { return BitConverter.ToInt32(Buf, GetKyotenBufIndex(KOFF_88)); }
            set { if (value == i088_26) return; BitConverter.GetBytes(value).CopyTo(Buf, GetKyotenBufIndex(KOFF_88)); WriteData(); OnPropertyChanged("i088_26"); } }
        public int i08C_27 { get { return BitConverter.ToInt32(Buf, GetKyotenBufIndex(KOFF_8C)); }
            set { if (value == i08C_27) return; BitConverter.GetBytes(value).CopyTo(Buf, GetKyotenBufIndex(KOFF_8C)); WriteData(); OnPropertyChanged("i08C_27"); } }
        public int i090_28 { get { return BitConverter.ToInt32(Buf, GetKyotenBufIndex(KOFF_90)); }
            set { if (value == i090_28) return; BitConverter.GetBytes(value).CopyTo(Buf, GetKyotenBufIndex(KOFF_90)); WriteData(); OnPropertyChanged("i090_28"); } }
        public int i094_29 { get { return BitConverter.ToInt32(Buf, GetKyotenBufIndex(KOFF_94)); }
            set { if (value == i094_29) return; BitConverter.GetBytes(value).CopyTo(Buf, GetKyotenBufIndex(KOFF_94)); WriteData(); OnPropertyChanged("i094_29"); } }
        public int i098_30 { get { return BitConverter.ToInt32(Buf, GetKyotenBufIndex(KOFF_98)); }
            set { if (value == i098_30) return; BitConverter.GetBytes(value).CopyTo(Buf, GetKyotenBufIndex(KOFF_98)); WriteData(); OnPropertyChanged("i098_30"); } }
        public int i09C_31 { get { return BitConverter.ToInt32(Buf, GetKyotenBufIndex(KOFF_9C)); }
            set { if (value == i09C_31) return; BitConverter.GetBytes(value).CopyTo(Buf, GetKyotenBufIndex(KOFF_9C)); WriteData(); OnPropertyChanged("i09C_31"); } }
        public int i0A0_32 { get { return BitConverter.ToInt32(Buf, GetKyotenBufIndex(KOFF_A0)); }
            set { if (value == i0A0_32) return; BitConverter.GetBytes(value).CopyTo(Buf, GetKyotenBufIndex(KOFF_A0)); WriteData(); OnPropertyChanged("i0A0_32"); } }
        public int i0A4_33 { get { return BitConverter.ToInt32(Buf, GetKyotenBufIndex(KOFF_A4)); }
            set { if (value == i0A4_33) return; BitConverter.GetBytes(value).CopyTo(Buf, GetKyotenBufIndex(KOFF_A4)); WriteData(); OnPropertyChanged("i0A4_33"); } }
        public int i0A8_34 { get { return BitConverter.ToInt32(Buf, GetKyotenBufIndex(KOFF_A8)); }
            set { if (value == i0A8_34) return; BitConverter.GetBytes(value).CopyTo(Buf, GetKyotenBufIndex(KOFF_A8)); WriteData(); OnPropertyChanged("i0A8_34"); } }
        public int i0AC_35 { get { return BitConverter.ToInt32(Buf, GetKyotenBufIndex(KOFF_AC)); }
            set { if (value == i0AC_35) return; BitConverter.GetBytes(value).CopyTo(Buf, GetKyotenBufIndex(KOFF_AC)); WriteData(); OnPropertyChanged("i0AC_35"); } }
        public int i0B0_36 { get { return BitConverter.ToInt32(Buf, GetKyotenBufIndex(KOFF_B0)); }
            set { if (value == i0B0_36) return; BitConverter.GetBytes(value).CopyTo(Buf, GetKyotenBufIndex(KOFF_B0)); WriteData(); OnPropertyChanged("i0B0_36"); } }
        public int i0B4_37 { get { return BitConverter.ToInt32(Buf, GetKyotenBufIndex(KOFF_B4)); }
            set { if (value == i0B4_37) return; BitConverter.GetBytes(value).CopyTo(Buf, GetKyotenBufIndex(KOFF_B4)); WriteData(); OnPropertyChanged("i0B4_37"); } }
        public int i0B8_38 { get { return BitConverter.ToInt32(Buf, GetKyotenBufIndex(KOFF_B8)); }
            set { if (value == i0B8_38) return; BitConverter.GetBytes(value).CopyTo(Buf, GetKyotenBufIndex(KOFF_B8)); WriteData(); OnPropertyChanged("i0B8_38"); } }
        public int i0BC_39 { get { return BitConverter.ToInt32(Buf, GetKyotenBufIndex(KOFF_BC)); }
            set { if (value == i0BC_39) return; BitConverter.GetBytes(value).CopyTo(Buf, GetKyotenBufIndex(KOFF_BC)); WriteData(); OnPropertyChanged("i0BC_39"); } }
        public int i0C0_40 { get { return BitConverter.ToInt32(Buf, GetKyotenBufIndex(KOFF_C0)); }
            set { if (value == i0C0_40) return; BitConverter.GetBytes(value).CopyTo(Buf, GetKyotenBufIndex(KOFF_C0)); WriteData(); OnPropertyChanged("i0C0_40"); } }
        public int i0C4_41 { get { return BitConverter.ToInt32(Buf, GetKyotenBufIndex(KOFF_C4)); }
            set { if (value == i0C4_41) return; BitConverter.GetBytes(value).CopyTo(Buf, GetKyotenBufIndex(KOFF_C4)); WriteData(); OnPropertyChanged("i0C4_41"); } }
        public int i0C8_42 { get { return BitConverter.ToInt32(Buf, GetKyotenBufIndex(KOFF_C8)); }
            set { if (value == i0C8_42) return; BitConverter.GetBytes(value).CopyTo(Buf, GetKyotenBufIndex(KOFF_C8)); WriteData(); OnPropertyChanged("i0C8_42"); } }
        public int i0CC_43 { get { return BitConverter.ToInt32(Buf, GetKyotenBufIndex(KOFF_CC)); }
            set { if (value == i0CC_43) return; BitConverter.GetBytes(value).CopyTo(Buf, GetKyotenBufIndex(KOFF_CC)); WriteData(); OnPropertyChanged("i0CC_43"); } }
        public int i0D0_44 { get { return BitConverter.ToInt32(Buf, GetKyotenBufIndex(KOFF_D0)); }
            set { if (value == i0D0_44) return; BitConverter.GetBytes(value).CopyTo(Buf, GetKyotenBufIndex(KOFF_D0)); WriteData(); OnPropertyChanged("i0D0_44"); } }
        public int i0D4_45 { get { return BitConverter.ToInt32(Buf, GetKyotenBufIndex(KOFF_D4)); }
            set { if (value == i0D4_45) return; BitConverter.GetBytes(value).CopyTo(Buf, GetKyotenBufIndex(KOFF_D4)); WriteData(); OnPropertyChanged("i0D4_45"); } }
        public int i0D8_46 { get { return BitConverter.ToInt32(Buf, GetKyotenBufIndex(KOFF_D8)); }
            set { if (value == i0D8_46) return; BitConverter.GetBytes(value).CopyTo(Buf, GetKyotenBufIndex(KOFF_D8)); WriteData(); OnPropertyChanged("i0D8_46"); } }
        public int i0DC_47 { get { return BitConverter.ToInt32(Buf, GetKyotenBufIndex(KOFF_DC)); }
            set { if (value == i0DC_47) return; BitConverter.GetBytes(value).CopyTo(Buf, GetKyotenBufIndex(KOFF_DC)); WriteData(); OnPropertyChanged("i0DC_47"); } }
        public int i0E0_48 { get { return BitConverter.ToInt32(Buf, GetKyotenBufIndex(KOFF_E0)); }
            set { if (value == i0E0_48) return; BitConverter.GetBytes(value).CopyTo(Buf, GetKyotenBufIndex(KOFF_E0)); WriteData(); OnPropertyChanged("i0E0_48"); } }
        public int i0E4_49 { get { return BitConverter.ToInt32(Buf, GetKyotenBufIndex(KOFF_E4)); }
            set { if (value == i0E4_49) return; BitConverter.GetBytes(value).CopyTo(Buf, GetKyotenBufIndex(KOFF_E4)); WriteData(); OnPropertyChanged("i0E4_49"); } }
        public int i0E8_50 { get { return BitConverter.ToInt32(Buf, GetKyotenBufIndex(KOFF_E8)); }
            set { if (value == i0E8_50) return; BitConverter.GetBytes(value).CopyTo(Buf, GetKyotenBufIndex(KOFF_E8)); WriteData(); OnPropertyChanged("i0E8_50"); } }
        public int i0EC_51 { get { return BitConverter.ToInt32(Buf, GetKyotenBufIndex(KOFF_EC)); }
            set { if (value == i0EC_51) return; BitConverter.GetBytes(value).CopyTo(Buf, GetKyotenBufIndex(KOFF_EC)); WriteData(); OnPropertyChanged("i0EC_51"); } }
        public int i0F0_52 { get { return BitConverter.ToInt32(Buf, GetKyotenBufIndex(KOFF_F0)); }
            set { if (value == i0F0_52) return; BitConverter.GetBytes(value).CopyTo(Buf, GetKyotenBufIndex(KOFF_F0)); WriteData(); OnPropertyChanged("i0F0_52"); } }
        public int i0F4_53 { get { return BitConverter.ToInt32(Buf, GetKyotenBufIndex(KOFF_F4)); }
            set { if (value == i0F4_53) return; BitConverter.GetBytes(value).CopyTo(Buf, GetKyotenBufIndex(KOFF_F4)); WriteData(); OnPropertyChanged("i0F4_53"); } }
        public int i0F8_54 { get { return BitConverter.ToInt32(Buf, GetKyotenBufIndex(KOFF_F8)); }
            set { if (value == i0F8_54) return; BitConverter.GetBytes(value).CopyTo(Buf, GetKyotenBufIndex(KOFF_F8)); WriteData(); OnPropertyChanged("i0F8_54"); } }
        public int i0FC_55 { get { return BitConverter.ToInt32(Buf, GetKyotenBufIndex(KOFF_FC)); }
            set { if (value == i0FC_55) return; BitConverter.GetBytes(value).CopyTo(Buf, GetKyotenBufIndex(KOFF_FC)); WriteData(); OnPropertyChanged("i0FC_55"); } }
        public int i100_56 { get { return BitConverter.ToInt32(Buf, GetKyotenBufIndex(KOFF_100)); }
            set { if (value == i100_56) return; BitConverter.GetBytes(value).CopyTo(Buf, GetKyotenBufIndex(KOFF_100)); WriteData(); OnPropertyChanged("i100_56"); } }
        public int i104_57 { get { return BitConverter.ToInt32(Buf, GetKyotenBufIndex(KOFF_104)); }
            set { if (value == i104_57) return; BitConverter.GetBytes(value).CopyTo(Buf, GetKyotenBufIndex(KOFF_104)); WriteData(); OnPropertyChanged("i104_57"); } }
        public int i108_58 { get { return BitConverter.ToInt32(Buf, GetKyotenBufIndex(KOFF_108)); }
            set { if (value == i108_58) return; BitConverter.GetBytes(value).CopyTo(Buf, GetKyotenBufIndex(KOFF_108)); WriteData(); OnPropertyChanged("i108_58"); } }
        public int i10C_59 { get { return BitConverter.ToInt32(Buf, GetKyotenBufIndex(KOFF_10C)); }
            set { if (value == i10C_59) return; BitConverter.GetBytes(value).CopyTo(Buf, GetKyotenBufIndex(KOFF_10C)); WriteData(); OnPropertyChanged("i10C_59"); } }
        public int i110_60 { get { return BitConverter.ToInt32(Buf, GetKyotenBufIndex(KOFF_110)); }
            set { if (value == i110_60) return; BitConverter.GetBytes(value).CopyTo(Buf, GetKyotenBufIndex(KOFF_110)); WriteData(); OnPropertyChanged("i110_60"); } }
        public int i114_61 { get { return BitConverter.ToInt32(Buf, GetKyotenBufIndex(KOFF_114)); }
            set { if (value == i114_61) return; BitConverter.GetBytes(value).CopyTo(Buf, GetKyotenBufIndex(KOFF_114)); WriteData(); OnPropertyChanged("i114_61"); } }
        public int i118_62 { get { return BitConverter.ToInt32(Buf, GetKyotenBufIndex(KOFF_118)); }
            set { if (value == i118_62) return; BitConverter.GetBytes(value).CopyTo(Buf, GetKyotenBufIndex(KOFF_118)); WriteData(); OnPropertyChanged("i118_62"); } }
        public int i11C_63 { get { return BitConverter.ToInt32(Buf, GetKyotenBufIndex(KOFF_11C)); }
            set { if (value == i11C_63) return; BitConverter.GetBytes(value).CopyTo(Buf, GetKyotenBufIndex(KOFF_11C)); WriteData(); OnPropertyChanged("i11C_63"); } }
        public int i120_64 { get { return BitConverter.ToInt32(Buf, GetKyotenBufIndex(KOFF_120)); }
            set { if (value == i120_64) return; BitConverter.GetBytes(value).CopyTo(Buf, GetKyotenBufIndex(KOFF_120)); WriteData(); OnPropertyChanged("i120_64"); } }
        /// <summary>
        /// 施設の耐穀
        /// </summary>
        public short KokudakaMax
        {
            get { return BitConverter.ToInt16(Buf, GetKyotenBufIndex(KOFF_124)); }
            set
            {
                if (value == KokudakaMax) return;
                // The difference is taken before the write so the stronghold total can move by
                // exactly that amount. For example, going from 200 to 260 adds 60 to the
                // stronghold's KokudakaMax.
                int delta = value - KokudakaMax;
                BitConverter.GetBytes(value).CopyTo(Buf, GetKyotenBufIndex(KOFF_124));
                WriteData();
                OnPropertyChanged("KokudakaMax");

                // If the table has no stronghold for the address at 0x04, the district value still
                // changes but no total is adjusted.
                Kyoten k = Reference.KyotenTbl[KyotenAddress1];
                if (k != null) k.KokudakaMax += (short)delta;
            }
        }
        /// <summary>
        /// 施設の商業値
        /// </summary>
        public short SyougyouMax
        {
            get { return BitConverter.ToInt16(Buf, GetKyotenBufIndex(KOFF_126)); }
            set
            {
                if (value == SyougyouMax) return;
                // Same delta scheme as KokudakaMax, applied to the stronghold's SyougyouMax.
                int delta = value - SyougyouMax;
                BitConverter.GetBytes(value).CopyTo(Buf, GetKyotenBufIndex(KOFF_126));
                WriteData();
                OnPropertyChanged("SyougyouMax");

                Kyoten k = Reference.KyotenTbl[KyotenAddress1];
                if (k != null) k.SyougyouMax += (short)delta;
            }
        }
        /// <summary>
        /// 施設の兵舎値
        /// </summary>
        public short HeisyaMax
        {
            get { return BitConverter.ToInt16(Buf, GetKyotenBufIndex(KOFF_128)); }
            set
            {
                if (value == HeisyaMax) return;
                // Same delta scheme as KokudakaMax, applied to the stronghold's HeisyaMax.
                int delta = value - HeisyaMax;
                BitConverter.GetBytes(value).CopyTo(Buf, GetKyotenBufIndex(KOFF_128));
                WriteData();
                OnPropertyChanged("HeisyaMax");

                Kyoten k = Reference.KyotenTbl[KyotenAddress1];
                if (k != null) k.HeisyaMax += (short)delta;
            }
        }
        /// <summary>
        /// Base value that is multiplied into all three maxima. Changing it recomputes them through
        /// CheckMaxValue.
        /// </summary>
        public short KukakuBase { get { return BitConverter.ToInt16(Buf, GetKyotenBufIndex(KOFF_132)); }
            set { if (value == KukakuBase) return; BitConverter.GetBytes(value).CopyTo(Buf, GetKyotenBufIndex(KOFF_132)); WriteData(); OnPropertyChanged("KukakuBase"); CheckMaxValue(); } }
        /// <summary>
        /// 隣接区画0
        /// </summary>
        public bool Rinsetsu1
        {
            // Neighbour flags 1 to 8 are bits 0 to 7 of the byte at 0x134. Flags 9 and 10 are bits
            // 0 and 1 of the byte at 0x135.
            get { return Tool.MyBitConverter.ToBool(Buf, GetKyotenBufIndex(KOFF_134), 0); }
            set
            {
                if (value.Equals(Rinsetsu1)) return;          // 同じなら無視
                // When the flag names this district itself, the change is dropped. The
                // notification makes bound controls reread the stored value that did not change.
                if (1 == KukakuID)
                {
                    // 自分自身ならUIに
                    OnPropertyChanged("Rinsetsu1"); return;
                }
                // The flag is stored before the other district is updated. When that district's
                // setter calls back into this one, it then finds this flag already equal and
                // stops.
                Tool.MyBitConverter.IntoBytes(value ? 1 : 0, Buf, GetKyotenBufIndex(KOFF_134), 0, 1);
                WriteData();
                OnPropertyChanged("Rinsetsu1");

                // 隣の区画も補正を適用する
                CheckRinsetsuKukaku(value, 1);
            }
        }
        /// <summary>
        /// 隣接区画1
        /// </summary>
        public bool Rinsetsu2
        {
            // Rinsetsu2 to Rinsetsu10 repeat the same steps as Rinsetsu1. Only the bit position
            // and the district number checked against KukakuID differ.
            get { return Tool.MyBitConverter.ToBool(Buf, GetKyotenBufIndex(KOFF_134), 1); }
            set
            {
                if (value.Equals(Rinsetsu2)) return;          // 同じなら無視
                if (2 == KukakuID)
                {
                    // 自分自身ならUIに
                    OnPropertyChanged("Rinsetsu2"); return;
                }
                Tool.MyBitConverter.IntoBytes(value ? 1 : 0, Buf, GetKyotenBufIndex(KOFF_134), 1, 1);
                WriteData();
                OnPropertyChanged("Rinsetsu2");

                // 隣の区画も補正を適用する
                CheckRinsetsuKukaku(value, 2);
            }
        }
        /// <summary>
        /// 隣接区画2
        /// </summary>
        public bool Rinsetsu3
        {
            get { return Tool.MyBitConverter.ToBool(Buf, GetKyotenBufIndex(KOFF_134), 2); }
            set
            {
                if (value.Equals(Rinsetsu3)) return;          // 同じなら無視
                if (3 == KukakuID)
                {
                    // 自分自身ならUIに
                    OnPropertyChanged("Rinsetsu3"); return;
                }
                Tool.MyBitConverter.IntoBytes(value ? 1 : 0, Buf, GetKyotenBufIndex(KOFF_134), 2, 1);
                WriteData();
                OnPropertyChanged("Rinsetsu3");

                // 隣の区画も補正を適用する
                CheckRinsetsuKukaku(value, 3);
            }
        }
        /// <summary>
        /// 隣接区画3
        /// </summary>
        public bool Rinsetsu4
        {
            get { return Tool.MyBitConverter.ToBool(Buf, GetKyotenBufIndex(KOFF_134), 3); }
            set
            {
                if (value.Equals(Rinsetsu4)) return;          // 同じなら無視
                if (4 == KukakuID)
                {
                    // 自分自身ならUIに
                    OnPropertyChanged("Rinsetsu4"); return;
                }
                Tool.MyBitConverter.IntoBytes(value ? 1 : 0, Buf, GetKyotenBufIndex(KOFF_134), 3, 1);
                WriteData();
                OnPropertyChanged("Rinsetsu4");

                // 隣の区画も補正を適用する
                CheckRinsetsuKukaku(value, 4);
            }
        }
        /// <summary>
        /// 隣接区画4
        /// </summary>
        public bool Rinsetsu5
        {
            get { return Tool.MyBitConverter.ToBool(Buf, GetKyotenBufIndex(KOFF_134), 4); }
            set
            {
                if (value.Equals(Rinsetsu5)) return;          // 同じなら無視
                if (5 == KukakuID)
                {
                    // 自分自身ならUIに
                    OnPropertyChanged("Rinsetsu5"); return;
                }
                Tool.MyBitConverter.IntoBytes(value ? 1 : 0, Buf, GetKyotenBufIndex(KOFF_134), 4, 1);
                WriteData();
                OnPropertyChanged("Rinsetsu5");

                // 隣の区画も補正を適用する
                CheckRinsetsuKukaku(value, 5);
            }
        }
        /// <summary>
        /// 隣接区画5
        /// </summary>
        public bool Rinsetsu6
        {
            get { return Tool.MyBitConverter.ToBool(Buf, GetKyotenBufIndex(KOFF_134), 5); }
            set
            {
                if (value.Equals(Rinsetsu6)) return;          // 同じなら無視
                if (6 == KukakuID)
                {
                    // 自分自身ならUIに
                    OnPropertyChanged("Rinsetsu6"); return;
                }
                Tool.MyBitConverter.IntoBytes(value ? 1 : 0, Buf, GetKyotenBufIndex(KOFF_134), 5, 1);
                WriteData();
                OnPropertyChanged("Rinsetsu6");

                // 隣の区画も補正を適用する
                CheckRinsetsuKukaku(value, 6);
            }
        }
        /// <summary>
        /// 隣接区画6
        /// </summary>
        public bool Rinsetsu7
        {
            get { return Tool.MyBitConverter.ToBool(Buf, GetKyotenBufIndex(KOFF_134), 6); }
            set
            {
                if (value.Equals(Rinsetsu7)) return;          // 同じなら無視
                if (7 == KukakuID)
                {
                    // 自分自身ならUIに
                    OnPropertyChanged("Rinsetsu7"); return;
                }
                Tool.MyBitConverter.IntoBytes(value ? 1 : 0, Buf, GetKyotenBufIndex(KOFF_134), 6, 1);
                WriteData();
                OnPropertyChanged("Rinsetsu7");

                // 隣の区画も補正を適用する
                CheckRinsetsuKukaku(value, 7);
            }
        }
        /// <summary>
        /// 隣接区画7
        /// </summary>
        public bool Rinsetsu8
        {
            get { return Tool.MyBitConverter.ToBool(Buf, GetKyotenBufIndex(KOFF_134), 7); }
            set
            {
                if (value.Equals(Rinsetsu8)) return;          // 同じなら無視
                if (8 == KukakuID)
                {
                    // 自分自身ならUIに
                    OnPropertyChanged("Rinsetsu8"); return;
                }
                Tool.MyBitConverter.IntoBytes(value ? 1 : 0, Buf, GetKyotenBufIndex(KOFF_134), 7, 1);
                WriteData();
                OnPropertyChanged("Rinsetsu8");

                // 隣の区画も補正を適用する
                CheckRinsetsuKukaku(value, 8);
            }
        }
        /// <summary>
        /// 隣接区画8
        /// </summary>
        public bool Rinsetsu9
        {
            get { return Tool.MyBitConverter.ToBool(Buf, GetKyotenBufIndex(KOFF_135), 0); }
            set
            {
                if (value.Equals(Rinsetsu9)) return;          // 同じなら無視
                if (9 == KukakuID)
                {
                    // 自分自身ならUIに
                    OnPropertyChanged("Rinsetsu9"); return;
                }
                Tool.MyBitConverter.IntoBytes(value ? 1 : 0, Buf, GetKyotenBufIndex(KOFF_135), 0, 1);
                WriteData();
                OnPropertyChanged("Rinsetsu9");

                // 隣の区画も補正を適用する
                CheckRinsetsuKukaku(value, 9);
            }
        }
        /// <summary>
        /// 隣接区画9
        /// </summary>
        public bool Rinsetsu10
        {
            get { return Tool.MyBitConverter.ToBool(Buf, GetKyotenBufIndex(KOFF_135), 1); }
            set
            {
                if (value.Equals(Rinsetsu10)) return;          // 同じなら無視
                if (10 == KukakuID)
                {
                    // 自分自身ならUIに
                    OnPropertyChanged("Rinsetsu10"); return;
                }
                Tool.MyBitConverter.IntoBytes(value ? 1 : 0, Buf, GetKyotenBufIndex(KOFF_135), 1, 1);
                WriteData();
                OnPropertyChanged("Rinsetsu10");

                // 隣の区画も補正を適用する
                CheckRinsetsuKukaku(value, 10);
            }
        }
        public bool[] RinsetsuArray
        {
            get
            {
                // A new array is built on every read, in district order, so element j is the flag
                // for district j + 1. CheckHosei reads it once per neighbour check.
                return new bool[] {Rinsetsu1, Rinsetsu2, Rinsetsu3, Rinsetsu4, Rinsetsu5, Rinsetsu6, Rinsetsu7, Rinsetsu8, Rinsetsu9, Rinsetsu10 };
            }
        }
        /// <summary>
        /// Bits 2 to 7 of the byte at 0x135, just after the two neighbour flags. They are written
        /// without any recalculation.
        /// </summary>
        public bool bit10 { get { return Tool.MyBitConverter.ToBool(Buf, GetKyotenBufIndex(KOFF_135), 2); }
            set { if (value.Equals(bit10)) return; Tool.MyBitConverter.IntoBytes(value ? 1 : 0, Buf, GetKyotenBufIndex(KOFF_135), 2, 1); WriteData(); OnPropertyChanged("bit10"); } }
        public bool bit11 { get { return Tool.MyBitConverter.ToBool(Buf, GetKyotenBufIndex(KOFF_135), 3); }
            set { if (value.Equals(bit11)) return; Tool.MyBitConverter.IntoBytes(value ? 1 : 0, Buf, GetKyotenBufIndex(KOFF_135), 3, 1); WriteData(); OnPropertyChanged("bit11"); } }
        public bool bit12 { get { return Tool.MyBitConverter.ToBool(Buf, GetKyotenBufIndex(KOFF_135), 4); }
            set { if (value.Equals(bit12)) return; Tool.MyBitConverter.IntoBytes(value ? 1 : 0, Buf, GetKyotenBufIndex(KOFF_135), 4, 1); WriteData(); OnPropertyChanged("bit12"); } }
        public bool bit13 { get { return Tool.MyBitConverter.ToBool(Buf, GetKyotenBufIndex(KOFF_135), 5); }
            set { if (value.Equals(bit13)) return; Tool.MyBitConverter.IntoBytes(value ? 1 : 0, Buf, GetKyotenBufIndex(KOFF_135), 5, 1); WriteData(); OnPropertyChanged("bit13"); } }
        public bool bit14 { get { return Tool.MyBitConverter.ToBool(Buf, GetKyotenBufIndex(KOFF_135), 6); }
            set { if (value.Equals(bit14)) return; Tool.MyBitConverter.IntoBytes(value ? 1 : 0, Buf, GetKyotenBufIndex(KOFF_135), 6, 1); WriteData(); OnPropertyChanged("bit14"); } }
        public bool bit15 { get { return Tool.MyBitConverter.ToBool(Buf, GetKyotenBufIndex(KOFF_135), 7); }
            set { if (value.Equals(bit15)) return; Tool.MyBitConverter.IntoBytes(value ? 1 : 0, Buf, GetKyotenBufIndex(KOFF_135), 7, 1); WriteData(); OnPropertyChanged("bit15"); } }
        /// <summary>
        /// Mirrors an adjacency change onto the other district. changedKukakuID is the one-based
        /// number of the district whose flag changed, and this district's zero-based KukakuIndex
        /// chooses which flag to set on it. For example, index 0 setting Rinsetsu3 sets Rinsetsu1
        /// on district 3. District 3's setter then calls back with id 1, finds Rinsetsu3 of
        /// district 1 already equal, and the exchange ends after one round trip.
        /// </summary>
        private void CheckRinsetsuKukaku(bool isChecked, int changedKukakuID)
        {
            // Converts the one-based district number to an array index. The Rinsetsu setters pass
            // only 1 to 10.
            Kukaku kukaku = Kyoten.KukakuArray[changedKukakuID - 1];

            switch (KukakuIndex)
            {
                case 0:
                    if (!isChecked.Equals(kukaku.Rinsetsu1)) kukaku.Rinsetsu1 = isChecked; break;
                case 1:
                    if (!isChecked.Equals(kukaku.Rinsetsu2)) kukaku.Rinsetsu2 = isChecked; break;
                case 2:
                    if (!isChecked.Equals(kukaku.Rinsetsu3)) kukaku.Rinsetsu3 = isChecked; break;
                case 3:
                    if (!isChecked.Equals(kukaku.Rinsetsu4)) kukaku.Rinsetsu4 = isChecked; break;
                case 4:
                    if (!isChecked.Equals(kukaku.Rinsetsu5)) kukaku.Rinsetsu5 = isChecked; break;
                case 5:
                    if (!isChecked.Equals(kukaku.Rinsetsu6)) kukaku.Rinsetsu6 = isChecked; break;
                case 6:
                    if (!isChecked.Equals(kukaku.Rinsetsu7)) kukaku.Rinsetsu7 = isChecked; break;
                case 7:
                    if (!isChecked.Equals(kukaku.Rinsetsu8)) kukaku.Rinsetsu8 = isChecked; break;
                case 8:
                    if (!isChecked.Equals(kukaku.Rinsetsu9)) kukaku.Rinsetsu9 = isChecked; break;
                case 9:
                    if (!isChecked.Equals(kukaku.Rinsetsu10)) kukaku.Rinsetsu10 = isChecked; break;
            }

            // 補正付きの最大石高を更新
            CheckHosei();
        }
        /// <summary>
        /// 補正付きの最大石高を更新
        /// </summary>
        private void CheckHosei()
        {
            // 自分と隣接区画の施設の補正(≒レベル)を加算する
            for (int i = 0; i < Kyoten.KukakuArray.Length; i++)
            {

                // Each district starts from its own facility's bytes E2, E3 and E4. When no
                // facility is found for the ID, all three start at zero.
                byte ud = 0, uc = 0, ue = 0;
                Shisetsu stu = Reference.ShisetsuTbl.GetDataByID(Kyoten.KukakuArray[i].ShisetsuID);
                if (stu != null)
                {
                    ud = stu.Byte_E2;
                    uc = stu.Byte_E3;
                    ue = stu.Byte_E4;
                }
                // 隣接区画の計算
                for (int j = 0; j < RinsetsuArray.Length; j++)
                {
                    // Adjacency is read from district i's own flags, so a flag set on one side
                    // only counts only for that side. Each adjacent facility adds its bytes E8, E9
                    // and EA. For example, an own E2 of 2 and two neighbours with E8 = 1 give a
                    // Kokudaka bonus rank of 4.
                    if (Kyoten.KukakuArray[i].RinsetsuArray[j])
                    {
                        // 自分と隣接区画の施設のレベルを加算する
                        stu = Reference.ShisetsuTbl.GetDataByID(Kyoten.KukakuArray[i].Kyoten.KukakuArray[j].ShisetsuID);
                        if (stu != null)
                        {
                            ud += stu.Byte_E8;
                            uc += stu.Byte_E9;
                            ue += stu.Byte_EA;
                        }
                    }
                }
                // The bonus ranks of every district are rewritten, but those setters do not
                // recompute maxima, so each district's maxima are recomputed right after.
                Kyoten.KukakuArray[i].KokudakaRankHosei = ud;
                Kyoten.KukakuArray[i].SyougyouRankHosei = uc;
                Kyoten.KukakuArray[i].HeisyaRankHosei = ue;
                Kyoten.KukakuArray[i].CheckMaxValue();
            }
            CheckMaxValue();
        }
        /// <summary>
        /// Recomputes this district's three maxima as base × 3 × (rank + 1) for the one kind its
        /// facility type selects, and sets the other two to zero. The rank is base rank plus bonus
        /// rank, with the multiplier capped at 19 once the sum is above 18. For example, base 10
        /// with ranks 4 and 2 gives 10 × 3 × 7 = 210, while ranks 15 and 6 sum to 21 and give 10 ×
        /// 3 × 19 = 570.
        /// </summary>
        private void CheckMaxValue()
        {
            // 補正付きの最大
            int ud = 0, uc = 0, ue = 0;

            // テーブルから施設のタイプを割り出す
            int type = Reference.ShisetsuTbl.GetKukakuTypeByID(ShisetsuID);
            switch (type)
            {
                case 0: // 耐穀施設
                    ud = KukakuBase * 3 * (KokudakaRankBase + KokudakaRankHosei <= MAX_RANK ? KokudakaRankBase + KokudakaRankHosei + 1 : 19);
                    break;
                case 1: // 商
                    uc = KukakuBase * 3 * (SyougyouRankBase + SyougyouRankHosei <= MAX_RANK ? SyougyouRankBase + SyougyouRankHosei + 1 : 19);
                    break;
                case 2: // 兵
                    ue = KukakuBase * 3 * (HeisyaRankBase + HeisyaRankHosei <= MAX_RANK ? HeisyaRankBase + HeisyaRankHosei + 1 : 19);
                    break;
                // For a type outside 0 to 2, the kind comes from whichever current maximum is
                // non-zero, checked in the order Kokudaka, Syougyou, Heisya. If all three are
                // zero, all three stay zero.
                default:
                    if (KokudakaMax != 0) ud = KukakuBase * 3 * (KokudakaRankBase + KokudakaRankHosei <= MAX_RANK ? KokudakaRankBase + KokudakaRankHosei + 1 : 19);
                    else if (SyougyouMax != 0) uc = KukakuBase * 3 * (SyougyouRankBase + SyougyouRankHosei <= MAX_RANK ? SyougyouRankBase + SyougyouRankHosei + 1 : 19);
                    else if (HeisyaMax != 0) ue = KukakuBase * 3 * (HeisyaRankBase + HeisyaRankHosei <= MAX_RANK ? HeisyaRankBase + HeisyaRankHosei + 1 : 19);
                    break;
            }
            // Each assignment goes through its delta setter, so the stronghold totals move by the
            // difference. A maximum that is unchanged causes no write and no notification.
            KokudakaMax = (short)ud;
            SyougyouMax = (short)uc;
            HeisyaMax = (short)ue;
        }

        public sbyte sb136 { get { return (sbyte)Buf[GetKyotenBufIndex(KOFF_136)]; }
            set { if (value == sb136) return; Buf[GetKyotenBufIndex(KOFF_136)] = (byte)value; WriteData(); OnPropertyChanged("sb136"); } }
        public sbyte sb138 { get { return (sbyte)Buf[GetKyotenBufIndex(KOFF_138)]; }
            set { if (value == sb138) return; Buf[GetKyotenBufIndex(KOFF_138)] = (byte)value; WriteData(); OnPropertyChanged("sb138"); } }
        /// <summary>
        /// True only when the byte at 0x138 equals KENSETSU_KANOU_TRUE. Setting the property goes
        /// through sb138, which performs the write and raises sb138 as well; false writes 0.
        /// </summary>
        public bool IsKensetsuKanou { get { return KENSETSU_KANOU_TRUE == sb138 ? true : false; }
            set { if (value.Equals(IsKensetsuKanou)) return; sb138 = value ? KENSETSU_KANOU_TRUE : (sbyte)0; OnPropertyChanged("IsKensetsuKanou"); } }
        /// <summary>
        /// 区画の補正前のランク
        /// </summary>
        public byte KokudakaRankBase
        {
            // The three base ranks are 5-bit fields at bit offsets 0, 5 and 10 counted from 0x13C.
            // Changing any of them recomputes this district's maxima.
            get { return (byte)Tool.MyBitConverter.ToInt32(Buf, GetKyotenBufIndex(KOFF_13C), 0, RANK_SIZE); }
            set { if (value.Equals(KokudakaRankBase)) return; Tool.MyBitConverter.IntoBytes(value, Buf, GetKyotenBufIndex(KOFF_13C), 0, RANK_SIZE); WriteData(); OnPropertyChanged("KokudakaRankBase"); CheckMaxValue(); }
        }
        /// <summary>
        /// 区画の補正前のランク
        /// </summary>
        public byte SyougyouRankBase
        {
            get { return (byte)Tool.MyBitConverter.ToInt32(Buf, GetKyotenBufIndex(KOFF_13C), RANK_SIZE * 1, RANK_SIZE); }
            set { if (value.Equals(SyougyouRankBase)) return; Tool.MyBitConverter.IntoBytes(value, Buf, GetKyotenBufIndex(KOFF_13C), RANK_SIZE * 1, RANK_SIZE); WriteData(); OnPropertyChanged("SyougyouRankBase"); CheckMaxValue(); }
        }
        /// <summary>
        /// 区画の補正前のランク
        /// </summary>
        public byte HeisyaRankBase
        {
            get { return (byte)Tool.MyBitConverter.ToInt32(Buf, GetKyotenBufIndex(KOFF_13C), RANK_SIZE * 2, RANK_SIZE); }
            set { if (value.Equals(HeisyaRankBase)) return; Tool.MyBitConverter.IntoBytes(value, Buf, GetKyotenBufIndex(KOFF_13C), RANK_SIZE * 2, RANK_SIZE); WriteData(); OnPropertyChanged("HeisyaRankBase"); CheckMaxValue(); }
        }
        /// <summary>
        /// 区画の補正後のランク
        /// </summary>
        public byte KokudakaRankHosei
        {
            // The bonus ranks sit at bit offsets 15, 20 and 25 and are normally written by
            // CheckHosei. Setting one directly does not recompute the maxima.
            get { return (byte)Tool.MyBitConverter.ToInt32(Buf, GetKyotenBufIndex(KOFF_13C), RSP * 3, RANK_SIZE); }
            set { if (value.Equals(KokudakaRankHosei)) return; Tool.MyBitConverter.IntoBytes(value, Buf, GetKyotenBufIndex(KOFF_13C), RSP * 3, RANK_SIZE); WriteData(); OnPropertyChanged("KokudakaRankHosei"); }
        }
        /// <summary>
        /// 区画の補正後のランク
        /// </summary>
        public byte SyougyouRankHosei
        {
            get { return (byte)Tool.MyBitConverter.ToInt32(Buf, GetKyotenBufIndex(KOFF_13C), RSP * 4, RANK_SIZE); }
            set { if (value.Equals(SyougyouRankHosei)) return; Tool.MyBitConverter.IntoBytes(value, Buf, GetKyotenBufIndex(KOFF_13C), RSP * 4, RANK_SIZE); WriteData(); OnPropertyChanged("SyougyouRankHosei"); }
        }
        /// <summary>
        /// 区画の補正後のランク
        /// </summary>
        public byte HeisyaRankHosei
        {
            get { return (byte)Tool.MyBitConverter.ToInt32(Buf, GetKyotenBufIndex(KOFF_13C), RSP * 5, RANK_SIZE); }
            set { if (value.Equals(HeisyaRankHosei)) return; Tool.MyBitConverter.IntoBytes(value, Buf, GetKyotenBufIndex(KOFF_13C), RSP * 5, RANK_SIZE); WriteData(); OnPropertyChanged("HeisyaRankHosei"); }
        }
        /// <summary>
        /// Bits 6 and 7 of the byte at 0x13F, written without recalculation.
        /// </summary>
        public bool b6_13F
        {
            get { return Tool.MyBitConverter.ToBool(Buf, GetKyotenBufIndex(KOFF_13F), 6); }
            set { if (value.Equals(b6_13F)) return; Tool.MyBitConverter.IntoBytes(value ? 1 : 0, Buf, GetKyotenBufIndex(KOFF_13F), 6, 1); WriteData(); OnPropertyChanged("b6_13F"); }
        }
        public bool b7_13F
        {
            get { return Tool.MyBitConverter.ToBool(Buf, GetKyotenBufIndex(KOFF_13F), 7); }
            set { if (value.Equals(b7_13F)) return; Tool.MyBitConverter.IntoBytes(value ? 1 : 0, Buf, GetKyotenBufIndex(KOFF_13F), 7, 1); WriteData(); OnPropertyChanged("b7_13F"); }
        }
        /// <summary>
        /// 区画の開始アドレスを文字列に変換したもの
        /// </summary>
        public string AddressHex { get { return Address.ToString("X8"); } }
        /// <summary>
        /// 国ID-区画番号
        /// </summary>
        public string ID2 { get; private set; }
        /// <summary>
        /// Zero-based position in the stronghold. It fixes where the record sits in the buffer and
        /// which neighbour flag CheckRinsetsuKukaku mirrors.
        /// </summary>
        public int KukakuIndex { get; private set; }
        private Kyoten Kyoten { get; set; }
        /// <summary>
        /// Returns -1 when the record holds no stronghold address; otherwise returns what the
        /// stronghold table maps that address to.
        /// </summary>
        public int SeiryokuID
        {
            get
            {
                if (KyotenAddress1 == 0) return -1;
                return Reference.KyotenTbl.GetSeiryokuIDByAddress(KyotenAddress1);
            }
        }
        public string KuniName { get { return Kyoten.KuniName; } }
        /// <summary>
        /// Uses the owning stronghold's address, unlike KyotenName1, which uses the address stored
        /// at 0x04.
        /// </summary>
        public int SortIndex { get { return Reference.YousyoTbl.GetSortIndexByKyotenAddress(Kyoten.Address); } }
        public string KyotenNameYomi { get { return Kyoten.Yomi; } }
        /// <summary>
        /// 地域名（今回作成したデータの元になった地域）
        /// </summary>
        public string KyotenName1 { get { return Reference.KyotenTbl.GetNameByAddress(KyotenAddress1); } }
        /// <summary>
        /// 地域名（今回作成したデータの作成補助に参照した地域）
        /// </summary>
        string KyotenName2 { get { return Reference.KyotenTbl.GetNameByAddress(KyotenAddress2); } }
        /// <summary>
        /// 施設名
        /// </summary>
        public string ShisetsuName { get { return Reference.ShisetsuTbl.GetNameByID(ShisetsuID); }
            // The name is mapped back to an ID and cast to sbyte. The ID setter then writes it,
            // raises both names and reruns CheckHosei.
            set { if (value == ShisetsuName) return; ShisetsuID = (sbyte)Reference.ShisetsuTbl.GetIDByName(value); } }
        /// <summary>
        /// 建設中施設名
        /// </summary>
        public string KensetsuchuuShisetsuName { get { return Reference.ShisetsuTbl.GetNameByID(KensetsuchuuShisetsuID); }
            // Same lookup as ShisetsuName, but it goes through KensetsuchuuShisetsuID, so nothing
            // is recalculated.
            set { if (value == KensetsuchuuShisetsuName) return; KensetsuchuuShisetsuID = (sbyte)Reference.ShisetsuTbl.GetIDByName(value); } }

        /// <summary>
        /// For example, index 2 with offset 0x1A gives 0x2118 + 0x280 + 0x1A = 0x23B2 in the
        /// stronghold buffer.
        /// </summary>
        private int GetKyotenBufIndex(int index)
        {
            // 区画1ブロック分のデータから、いまいる区画の位置を引く
            return 0x2118 + 0x140 * KukakuIndex + index;
        }

        /// <summary>
        /// The stronghold's Buf must already hold its data, because the array reference is shared
        /// rather than copied. ID2 joins the three-digit stronghold ID with the one-based district
        /// number, so stronghold 12 with index 3 gives "012-04".
        /// </summary>
        public Kukaku(Kyoten kyoten, int kukakuIndex)
        {
            Kyoten = kyoten;
            //この区画の開始位置はカーソルの開始位置(8472=0x2118)から1区画分(320=0x140)ずれる
            Address = kyoten.Address + 0x2118 + 0x140 * kukakuIndex;
            KukakuIndex = kukakuIndex;
            ID = Kyoten.ID * 10 + kukakuIndex;
            ID2 = Kyoten.ID.ToString().PadLeft(3, '0') + '-' + (kukakuIndex + 1).ToString().PadLeft(2, '0');
            Buf = Kyoten.Buf;
        }

        public void EditData()
        {
        }

        /// <summary>
        /// Writes the whole stronghold buffer at Kyoten.Address, not only this record, so other
        /// changes already made in the shared buffer go out too.
        /// </summary>
        private void WriteData()
        {
            // When the process cannot be opened, the edit stays in the local buffer only and
            // nothing is written.
            if (Process.Open() == IntPtr.Zero) return;
            Tool.Debug.WriteProcessMemory(Process.Handle, Kyoten.Address, Kyoten.Buf);
        }

        public static void OnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The handler is copied to a local first, so a subscriber removed between the null check
        /// and the call cannot lead to a null invocation.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            System.ComponentModel.PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null) handler(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }
    }
}
