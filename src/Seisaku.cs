/*
 * Holds one fixed-layout record copied from the game's process memory into a byte buffer and
 * presents its fields as bindable properties at fixed offsets. The constructor reads the buffer
 * once, and every getter decodes straight from it, so values change only through this object. Each
 * setter skips an equal value, patches the bytes of its field, sends the whole buffer back to the
 * same address through WriteData, and then raises PropertyChanged. Two name properties translate
 * through lookup tables in Reference, and GetTitle, ToString and BufToString turn the record into
 * tab-separated text.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Tool;
using System.ComponentModel;

namespace N14
{
    /// <summary>
    /// Implements INotifyPropertyChanged so a WPF binding refreshes after each edit. The fields
    /// below tile the buffer without gaps, running from offset 0x00 through 0x153.
    /// </summary>
    public class Seisaku : System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// Raised only through OnPropertyChanged(String). It fires after the buffer has been
        /// changed, or, for a blank text edit, with nothing changed.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raw record bytes, assigned by SetData from the constructor. The getter hands out the
        /// array itself, so a caller that changes its bytes changes what every property returns and
        /// what the next WriteData sends to the game.
        /// </summary>
        public byte[] Buf { get; private set; }
        /// <summary>
        /// Row number supplied by the caller. It only appears as the first export column and is
        /// never checked against the buffer.
        /// </summary>
        public int ID { get; private set; }
        /// <summary>
        /// Location of the record in the game process. The same value is used for the single read
        /// in SetData and for every write in WriteData.
        /// </summary>
        public Int32 Address { get; private set; }

        #region #00
        /// <summary>
        /// Read-only. The first four bytes have no setter, so this class never changes them.
        /// </summary>
        public String Magic
        {
            get
            {
                // BitConverter.ToString renders each byte as two uppercase hex digits joined by
                // hyphens, so bytes 01 AB 00 10 give "01-AB-00-10".
                Byte[] magic = new Byte[4] { Buf[00], Buf[01], Buf[02], Buf[03] };
                return (BitConverter.ToString(magic));
            }
        }
        #endregion

        #region #04
        /// <summary>
        /// Text field of 13 bytes, from 0x04 up to 0x10. Yomi starts directly after it at 0x11.
        /// </summary>
        public String Name
        {
            // Decoding is left to Text.BytesToString, using the same offset and width that the
            // setter writes.
            get { return (Text.BytesToString(Buf, 4, 13)); }
            set
            {
                // Setting the text already stored does nothing: there is no memory write and no
                // event.
                if (value == this.Name)
                    return;
                // Null or empty input is not stored. The event is still raised, so a bound view
                // reads the unchanged text back.
                if (String.IsNullOrEmpty(value))
                {
                    OnPropertyChanged("Name");
                    return;
                }

                // CopyTo copies the whole returned array. The field therefore stays inside 0x04 to
                // 0x10 only while StringToBytes returns no more than 13 bytes; a longer array
                // would run into Yomi.
                Byte[] s = Text.StringToBytes(value, 13);
                s.CopyTo(Buf, 0x04);
                // The buffer is patched first and then written in full, so every other field goes
                // back exactly as it was read.
                WriteData();
                OnPropertyChanged("Name");
            }
        }
        #endregion
        #region #11
        /// <summary>
        /// 25-byte text from 0x11 to 0x29. Its setter follows the same rules as Name, with 25 as
        /// the width passed to StringToBytes.
        /// </summary>
        public String Yomi
        {
            get { return (Text.BytesToString(Buf, 17, 25)); }
            set
            {
                if (value == this.Yomi)
                    return;
                if (String.IsNullOrEmpty(value))
                {
                    OnPropertyChanged("Yomi");
                    return;
                }

                Byte[] s = Text.StringToBytes(value, 25);
                s.CopyTo(Buf, 0x11);
                WriteData();
                OnPropertyChanged("Yomi");
            }
        }

        #endregion
        #region #2A
        /// <summary>
        /// 35-byte text from 0x2A (42) to 0x4C. Riten2 continues at 0x4D, and ToString prints the
        /// two in one cell.
        /// </summary>
        public String Riten1
        {
            get { return (Text.BytesToString(Buf, 42, 35)); }
            set
            {
                if (value == this.Riten1)
                    return;
                if (String.IsNullOrEmpty(value))
                {
                    OnPropertyChanged("Riten1");
                    return;
                }

                Byte[] s = Text.StringToBytes(value, 35);
                s.CopyTo(Buf, 0x2A);
                WriteData();
                OnPropertyChanged("Riten1");
            }
        }
        #endregion
        #region #4D
        /// <summary>
        /// 70 bytes starting at 0x4D (77). Since 77 + 70 = 147 = 0x93, it ends exactly where
        /// Ketten1 begins.
        /// </summary>
        public String Riten2
        {
            get { return (Text.BytesToString(Buf, 77, 70)); }
            set
            {
                if (value == this.Riten2)
                    return;
                if (String.IsNullOrEmpty(value))
                {
                    OnPropertyChanged("Riten2");
                    return;
                }

                Byte[] s = Text.StringToBytes(value, 70);
                s.CopyTo(Buf, 0x4D);
                WriteData();
                OnPropertyChanged("Riten2");
            }
        }
        #endregion
        #region #93
        /// <summary>
        /// 35 bytes from 0x93 (147) to 0xB5. It is paired with Ketten2 in the same way Riten1 is
        /// paired with Riten2.
        /// </summary>
        public String Ketten1
        {
            get { return (Text.BytesToString(Buf, 147, 35)); }
            set
            {
                if (value == this.Ketten1)
                    return;
                if (String.IsNullOrEmpty(value))
                {
                    OnPropertyChanged("Ketten1");
                    return;
                }

                Byte[] s = Text.StringToBytes(value, 35);
                s.CopyTo(Buf, 0x93);
                WriteData();
                OnPropertyChanged("Ketten1");
            }
        }
        #endregion
        #region #B6
        /// <summary>
        /// 70 bytes starting at 0xB6 (182). Since 182 + 70 = 252 = 0xFC, it ends at the offset of
        /// the first numeric field, Hiyou.
        /// </summary>
        public String Ketten2
        {
            get { return (Text.BytesToString(Buf, 182, 70)); }
            set
            {
                if (value == this.Ketten2)
                    return;
                if (String.IsNullOrEmpty(value))
                {
                    OnPropertyChanged("Ketten2");
                    return;
                }

                Byte[] s = Text.StringToBytes(value, 70);
                s.CopyTo(Buf, 0xB6);
                WriteData();
                OnPropertyChanged("Ketten2");
            }
        }
        #endregion
        #region #FC
        /// <summary>
        /// Unsigned 16-bit value in bytes 0xFC and 0xFD. BitConverter uses the machine's byte
        /// order; on a little-endian PC, bytes 2C 01 read as 0x012C = 300. GetBytes in the setter
        /// writes the value back in the same order.
        /// </summary>
        public ushort Hiyou
        {
            get { return BitConverter.ToUInt16(Buf, 0xFC); }
            set
            {
                // The early return keeps an unchanged value from triggering a full memory write
                // and an event.
                if (value == this.Hiyou)
                    return;
                // Byte[]に変換
                Byte[] hiyouByte = BitConverter.GetBytes(value);
                // 書き込み
                hiyouByte.CopyTo(Buf, 0xFC);
                WriteData();
                OnPropertyChanged("Hiyou");
            }
        }
        #endregion
        #region #FE
        /// <summary>
        /// Signed 16-bit value in 0xFE and 0xFF, so a stored FF FF reads as -1 rather than 65535.
        /// </summary>
        public Int16 Souzouseilowerlimit
        {
            get { return BitConverter.ToInt16(Buf, 0xFE); }
            set
            {
                if (value == this.Souzouseilowerlimit)
                    return;
                // Byte[]に変換
                Byte[] hiyouByte = BitConverter.GetBytes(value);
                // 書き込み
                hiyouByte.CopyTo(Buf, 0xFE);
                WriteData();
                OnPropertyChanged("Souzouseilowerlimit");
            }
        }
        #endregion
        #region #100
        /// <summary>
        /// Signed 16-bit value in 0x100 and 0x101. It and Souzouseilowerlimit are stored and set
        /// independently of each other.
        /// </summary>
        public Int16 SouzouseiUpperlimit
        {
            get { return BitConverter.ToInt16(Buf, 0x100); }
            set
            {
                if (value == this.SouzouseiUpperlimit)
                    return;
                // Byte[]に変換
                Byte[] hiyouByte = BitConverter.GetBytes(value);
                // 書き込み
                hiyouByte.CopyTo(Buf, 0x100);
                WriteData();
                OnPropertyChanged("SouzouseiUpperlimit");
            }
        }
        #endregion
        #region #102
        /// <summary>
        /// Single unsigned byte; every value from 0 to 255 is stored as given.
        /// </summary>
        public Byte Byte_102
        {
            get { return Buf[0x102]; }
            set
            {
                if (value == this.Byte_102)
                    return;
                Buf[0x102] = value;
                WriteData();
                OnPropertyChanged("Byte_102");
            }
        }
        #endregion
        #region #103
        public Byte Byte_103
        {
            get { return Buf[0x103]; }
            set
            {
                if (value == this.Byte_103)
                    return;
                Buf[0x103] = value;
                WriteData();
                OnPropertyChanged("Byte_103");
            }

        }
        #endregion
        #region #104
        /// <summary>
        /// 32-bit value in 0x104 to 0x107 that holds an address, not an index. ZenteiSeisakuName
        /// translates it to and from a name through Reference.SeisakuTbl.
        /// </summary>
        public Int32 ZenteiSeisakuAddress
        {
            get { return BitConverter.ToInt32(Buf, 0x104); }
            set
            {
                if (value == this.ZenteiSeisakuAddress)
                    return;
                // Byte[]に変換
                Byte[] hiyouByte = BitConverter.GetBytes(value);
                // 書き込み
                hiyouByte.CopyTo(Buf, 0x104);
                WriteData();
                OnPropertyChanged("ZenteiSeisakuAddress");
            }
        }
        #endregion
        #region #108
        /// <summary>
        /// Offsets 0x108 to 0x10B are four separate unsigned bytes, each with its own property and
        /// event.
        /// </summary>
        public Byte Byte_108
        {
            get { return Buf[0x108]; }
            set
            {
                if (value == this.Byte_108)
                    return;
                Buf[0x108] = value;
                WriteData();
                OnPropertyChanged("Byte_108");
            }
        }
        #endregion
        #region #109
        public Byte Byte_109
        {
            get { return Buf[0x109]; }
            set
            {
                if (value == this.Byte_109)
                    return;
                Buf[0x109] = value;
                WriteData();
                OnPropertyChanged("Byte_109");
            }
        }
        #endregion
        #region #10A
        public Byte Byte_10A
        {
            get { return Buf[0x10A]; }
            set
            {
                if (value == this.Byte_10A)
                    return;
                Buf[0x10A] = value;
                WriteData();
                OnPropertyChanged("Byte_10A");
            }
        }
        #endregion
        #region #10B
        public Byte Byte_10B
        {
            get { return Buf[0x10B]; }
            set
            {
                if (value == this.Byte_10B)
                    return;
                Buf[0x10B] = value;
                WriteData();
                OnPropertyChanged("Byte_10B");
            }
        }
        #endregion
        #region #10C
        /// <summary>
        /// Signed 32-bit value in 0x10C to 0x10F. ToString prints it as a decimal even when it is
        /// zero, unlike the single-byte columns.
        /// </summary>
        public int SenyouKetsuzokuID
        {
            get { return BitConverter.ToInt32(Buf, 0x10C); }
            set
            {
                if (value == this.SenyouKetsuzokuID)
                    return;
                // Byte[]に変換
                Byte[] hiyouByte = BitConverter.GetBytes(value);
                // 書き込み
                hiyouByte.CopyTo(Buf, 0x10C);
                WriteData();
                OnPropertyChanged("SenyouKetsuzokuID");
            }
        }
        #endregion
        #region #110
        /// <summary>
        /// Signed byte at 0x110 that SyugiName uses as its key into Reference.SeisakuSyugiNameTbl.
        /// </summary>
        public SByte SyugiID
        {
            // The cast is unchecked, so a stored byte of 0xFF reads as -1 and 0x80 reads as -128.
            get { return (SByte)Buf[0x110]; }
            set
            {
                if (value == this.SyugiID)
                    return;
                // Casting back keeps the same bits, so -1 is stored as 0xFF.
                Buf[0x110] = (byte)value;
                WriteData();
                OnPropertyChanged("SyugiID");
            }
        }
        #endregion
        #region #111
        /// <summary>
        /// Every byte from 0x111 through 0x153 has its own signed property named after its offset.
        /// Each one uses the same read, compare, write and notify steps as SyugiID.
        /// </summary>
        public SByte SByte_111
        {
            get { return (SByte)Buf[0x111]; }
            set
            {
                if (value == this.SByte_111)
                    return;
                Buf[0x111] = (byte)value;
                WriteData();
                OnPropertyChanged("SByte_111");
            }
        }
        #endregion
        #region #112
        public SByte SByte_112
        {
            get { return (SByte)Buf[0x112]; }
            set
            {
                if (value == this.SByte_112)
                    return;
                Buf[0x112] = (byte)value;
                WriteData();
                OnPropertyChanged("SByte_112");
            }
        }
        #endregion
        #region #113
        public SByte SByte_113
        {
            get { return (SByte)Buf[0x113]; }
            set
            {
                if (value == this.SByte_113)
                    return;
                Buf[0x113] = (byte)value;
                WriteData();
                OnPropertyChanged("SByte_113");
            }
        }
        #endregion
        #region #114
        public SByte SByte_114
        {
            get { return (SByte)Buf[0x114]; }
            set
            {
                if (value == this.SByte_114)
                    return;
                Buf[0x114] = (byte)value;
                WriteData();
                OnPropertyChanged("SByte_114");
            }
        }
        #endregion
        #region #115
        public SByte SByte_115
        {
            get { return (SByte)Buf[0x115]; }
            set
            {
                if (value == this.SByte_115)
                    return;
                Buf[0x115] = (byte)value;
                WriteData();
                OnPropertyChanged("SByte_115");
            }
        }
        #endregion
        #region #116
        public SByte SByte_116
        {
            get { return (SByte)Buf[0x116]; }
            set
            {
                if (value == this.SByte_116)
                    return;
                Buf[0x116] = (byte)value;
                WriteData();
                OnPropertyChanged("SByte_116");
            }
        }
        #endregion
        #region #117
        public SByte SByte_117
        {
            get { return (SByte)Buf[0x117]; }
            set
            {
                if (value == this.SByte_117)
                    return;
                Buf[0x117] = (byte)value;
                WriteData();
                OnPropertyChanged("SByte_117");
            }
        }
        #endregion
        #region #118
        public SByte SByte_118
        {
            get { return (SByte)Buf[0x118]; }
            set
            {
                if (value == this.SByte_118)
                    return;
                Buf[0x118] = (byte)value;
                WriteData();
                OnPropertyChanged("SByte_118");
            }
        }
        #endregion
        #region #119
        public SByte SByte_119
        {
            get { return (SByte)Buf[0x119]; }
            set
            {
                if (value == this.SByte_119)
                    return;
                Buf[0x119] = (byte)value;
                WriteData();
                OnPropertyChanged("SByte_119");
            }
        }
        #endregion
        #region #11A
        public SByte SByte_11A
        {
            get { return (SByte)Buf[0x11A]; }
            set
            {
                if (value == this.SByte_11A)
                    return;
                Buf[0x11A] = (byte)value;
                WriteData();
                OnPropertyChanged("SByte_11A");
            }
        }
        #endregion
        #region #11B
        public SByte SByte_11B
        {
            get { return (SByte)Buf[0x11B]; }
            set
            {
                if (value == this.SByte_11B)
                    return;
                Buf[0x11B] = (byte)value;
                WriteData();
                OnPropertyChanged("SByte_11B");
            }
        }
        #endregion
        #region #11C
        public SByte SByte_11C
        {
            get { return (SByte)Buf[0x11C]; }
            set
            {
                if (value == this.SByte_11C)
                    return;
                Buf[0x11C] = (byte)value;
                WriteData();
                OnPropertyChanged("SByte_11C");
            }
        }
        #endregion
        #region #11D
        public SByte SByte_11D
        {
            get { return (SByte)Buf[0x11D]; }
            set
            {
                if (value == this.SByte_11D)
                    return;
                Buf[0x11D] = (byte)value;
                WriteData();
                OnPropertyChanged("SByte_11D");
            }
        }
        #endregion
        #region #11E
        public SByte SByte_11E
        {
            get { return (SByte)Buf[0x11E]; }
            set
            {
                if (value == this.SByte_11E)
                    return;
                Buf[0x11E] = (byte)value;
                WriteData();
                OnPropertyChanged("SByte_11E");
            }
        }
        #endregion
        #region #11F
        public SByte SByte_11F
        {
            get { return (SByte)Buf[0x11F]; }
            set
            {
                if (value == this.SByte_11F)
                    return;
                Buf[0x11F] = (byte)value;
                WriteData();
                OnPropertyChanged("SByte_11F");
            }
        }
        #endregion
        #region #120
        /// <summary>
        /// The getter recasts on every read and keeps no cached copy, so it reflects any direct
        /// change a caller makes to Buf[0x120].
        /// </summary>
        public SByte SByte_120
        {
            get { return (SByte)Buf[0x120]; }
            set
            {
                if (value == this.SByte_120)
                    return;
                Buf[0x120] = (byte)value;
                WriteData();
                OnPropertyChanged("SByte_120");
            }
        }
        #endregion
        #region #121
        public SByte SByte_121
        {
            get { return (SByte)Buf[0x121]; }
            set
            {
                if (value == this.SByte_121)
                    return;
                Buf[0x121] = (byte)value;
                WriteData();
                OnPropertyChanged("SByte_121");
            }
        }
        #endregion
        #region #122
        public SByte SByte_122
        {
            get { return (SByte)Buf[0x122]; }
            set
            {
                if (value == this.SByte_122)
                    return;
                Buf[0x122] = (byte)value;
                WriteData();
                OnPropertyChanged("SByte_122");
            }
        }
        #endregion
        #region #123
        public SByte SByte_123
        {
            get { return (SByte)Buf[0x123]; }
            set
            {
                if (value == this.SByte_123)
                    return;
                Buf[0x123] = (byte)value;
                WriteData();
                OnPropertyChanged("SByte_123");
            }
        }
        #endregion
        #region #124
        public SByte SByte_124
        {
            get { return (SByte)Buf[0x124]; }
            set
            {
                if (value == this.SByte_124)
                    return;
                Buf[0x124] = (byte)value;
                WriteData();
                OnPropertyChanged("SByte_124");
            }
        }
        #endregion
        #region #125
        public SByte SByte_125
        {
            get { return (SByte)Buf[0x125]; }
            set
            {
                if (value == this.SByte_125)
                    return;
                Buf[0x125] = (byte)value;
                WriteData();
                OnPropertyChanged("SByte_125");
            }
        }
        #endregion
        #region #126
        public SByte SByte_126
        {
            get { return (SByte)Buf[0x126]; }
            set
            {
                if (value == this.SByte_126)
                    return;
                Buf[0x126] = (byte)value;
                WriteData();
                OnPropertyChanged("SByte_126");
            }
        }
        #endregion
        #region #127
        public SByte SByte_127
        {
            get { return (SByte)Buf[0x127]; }
            set
            {
                if (value == this.SByte_127)
                    return;
                Buf[0x127] = (byte)value;
                WriteData();
                OnPropertyChanged("SByte_127");
            }
        }
        #endregion
        #region #128
        public SByte SByte_128
        {
            get { return (SByte)Buf[0x128]; }
            set
            {
                if (value == this.SByte_128)
                    return;
                Buf[0x128] = (byte)value;
                WriteData();
                OnPropertyChanged("SByte_128");
            }
        }
        #endregion
        #region #129
        public SByte SByte_129
        {
            get { return (SByte)Buf[0x129]; }
            set
            {
                if (value == this.SByte_129)
                    return;
                Buf[0x129] = (byte)value;
                WriteData();
                OnPropertyChanged("SByte_129");
            }
        }
        #endregion
        #region #12A
        public SByte SByte_12A
        {
            get { return (SByte)Buf[0x12A]; }
            set
            {
                if (value == this.SByte_12A)
                    return;
                Buf[0x12A] = (byte)value;
                WriteData();
                OnPropertyChanged("SByte_12A");
            }
        }
        #endregion
        #region #12B
        public SByte SByte_12B
        {
            get { return (SByte)Buf[0x12B]; }
            set
            {
                if (value == this.SByte_12B)
                    return;
                Buf[0x12B] = (byte)value;
                WriteData();
                OnPropertyChanged("SByte_12B");
            }
        }
        #endregion
        #region #12C
        public SByte SByte_12C
        {
            get { return (SByte)Buf[0x12C]; }
            set
            {
                if (value == this.SByte_12C)
                    return;
                Buf[0x12C] = (byte)value;
                WriteData();
                OnPropertyChanged("SByte_12C");
            }
        }
        #endregion
        #region #12D
        public SByte SByte_12D
        {
            get { return (SByte)Buf[0x12D]; }
            set
            {
                if (value == this.SByte_12D)
                    return;
                Buf[0x12D] = (byte)value;
                WriteData();
                OnPropertyChanged("SByte_12D");
            }
        }
        #endregion
        #region #12E
        public SByte SByte_12E
        {
            get { return (SByte)Buf[0x12E]; }
            set
            {
                if (value == this.SByte_12E)
                    return;
                Buf[0x12E] = (byte)value;
                WriteData();
                OnPropertyChanged("SByte_12E");
            }
        }
        #endregion
        #region #12F
        public SByte SByte_12F
        {
            get { return (SByte)Buf[0x12F]; }
            set
            {
                if (value == this.SByte_12F)
                    return;
                Buf[0x12F] = (byte)value;
                WriteData();
                OnPropertyChanged("SByte_12F");
            }
        }
        #endregion
        #region #130
        /// <summary>
        /// ToString lists this byte by position only, so renaming the property does not change the
        /// export. GetTitle labels the column "130".
        /// </summary>
        public SByte SByte_130
        {
            get { return (SByte)Buf[0x130]; }
            set
            {
                if (value == this.SByte_130)
                    return;
                Buf[0x130] = (byte)value;
                WriteData();
                OnPropertyChanged("SByte_130");
            }
        }
        #endregion
        #region #131
        public SByte SByte_131
        {
            get { return (SByte)Buf[0x131]; }
            set
            {
                if (value == this.SByte_131)
                    return;
                Buf[0x131] = (byte)value;
                WriteData();
                OnPropertyChanged("SByte_131");
            }
        }
        #endregion
        #region #132
        public SByte SByte_132
        {
            get { return (SByte)Buf[0x132]; }
            set
            {
                if (value == this.SByte_132)
                    return;
                Buf[0x132] = (byte)value;
                WriteData();
                OnPropertyChanged("SByte_132");
            }
        }
        #endregion
        #region #133
        public SByte SByte_133
        {
            get { return (SByte)Buf[0x133]; }
            set
            {
                if (value == this.SByte_133)
                    return;
                Buf[0x133] = (byte)value;
                WriteData();
                OnPropertyChanged("SByte_133");
            }
        }
        #endregion
        #region #134
        public SByte SByte_134
        {
            get { return (SByte)Buf[0x134]; }
            set
            {
                if (value == this.SByte_134)
                    return;
                Buf[0x134] = (byte)value;
                WriteData();
                OnPropertyChanged("SByte_134");
            }
        }
        #endregion
        #region #135
        public SByte SByte_135
        {
            get { return (SByte)Buf[0x135]; }
            set
            {
                if (value == this.SByte_135)
                    return;
                Buf[0x135] = (byte)value;
                WriteData();
                OnPropertyChanged("SByte_135");
            }
        }
        #endregion
        #region #136
        public SByte SByte_136
        {
            get { return (SByte)Buf[0x136]; }
            set
            {
                if (value == this.SByte_136)
                    return;
                Buf[0x136] = (byte)value;
                WriteData();
                OnPropertyChanged("SByte_136");
            }
        }
        #endregion
        #region #137
        public SByte SByte_137
        {
            get { return (SByte)Buf[0x137]; }
            set
            {
                if (value == this.SByte_137)
                    return;
                Buf[0x137] = (byte)value;
                WriteData();
                OnPropertyChanged("SByte_137");
            }
        }
        #endregion
        #region #138
        public SByte SByte_138
        {
            get { return (SByte)Buf[0x138]; }
            set
            {
                if (value == this.SByte_138)
                    return;
                Buf[0x138] = (byte)value;
                WriteData();
                OnPropertyChanged("SByte_138");
            }
        }
        #endregion
        #region #139
        public SByte SByte_139
        {
            get { return (SByte)Buf[0x139]; }
            set
            {
                if (value == this.SByte_139)
                    return;
                Buf[0x139] = (byte)value;
                WriteData();
                OnPropertyChanged("SByte_139");
            }
        }
        #endregion
        #region #13A
        public SByte SByte_13A
        {
            get { return (SByte)Buf[0x13A]; }
            set
            {
                if (value == this.SByte_13A)
                    return;
                Buf[0x13A] = (byte)value;
                WriteData();
                OnPropertyChanged("SByte_13A");
            }
        }
        #endregion
        #region #13B
        public SByte SByte_13B
        {
            get { return (SByte)Buf[0x13B]; }
            set
            {
                if (value == this.SByte_13B)
                    return;
                Buf[0x13B] = (byte)value;
                WriteData();
                OnPropertyChanged("SByte_13B");
            }
        }
        #endregion
        #region #13C
        public SByte SByte_13C
        {
            get { return (SByte)Buf[0x13C]; }
            set
            {
                if (value == this.SByte_13C)
                    return;
                Buf[0x13C] = (byte)value;
                WriteData();
                OnPropertyChanged("SByte_13C");
            }
        }
        #endregion
        #region #13D
        public SByte SByte_13D
        {
            get { return (SByte)Buf[0x13D]; }
            set
            {
                if (value == this.SByte_13D)
                    return;
                Buf[0x13D] = (byte)value;
                WriteData();
                OnPropertyChanged("SByte_13D");
            }
        }
        #endregion
        #region #13E
        public SByte SByte_13E
        {
            get { return (SByte)Buf[0x13E]; }
            set
            {
                if (value == this.SByte_13E)
                    return;
                Buf[0x13E] = (byte)value;
                WriteData();
                OnPropertyChanged("SByte_13E");
            }
        }
        #endregion
        #region #13F
        public SByte SByte_13F
        {
            get { return (SByte)Buf[0x13F]; }
            set
            {
                if (value == this.SByte_13F)
                    return;
                Buf[0x13F] = (byte)value;
                WriteData();
                OnPropertyChanged("SByte_13F");
            }
        }
        #endregion
        #region #140
        /// <summary>
        /// Each of these setters writes the whole record. Setting several bytes in turn therefore
        /// performs one full memory write per change, and each change raises its own event.
        /// </summary>
        public SByte SByte_140
        {
            get { return (SByte)Buf[0x140]; }
            set
            {
                if (value == this.SByte_140)
                    return;
                Buf[0x140] = (byte)value;
                WriteData();
                OnPropertyChanged("SByte_140");
            }
        }
        #endregion
        #region #141
        public SByte SByte_141
        {
            get { return (SByte)Buf[0x141]; }
            set
            {
                if (value == this.SByte_141)
                    return;
                Buf[0x141] = (byte)value;
                WriteData();
                OnPropertyChanged("SByte_141");
            }
        }
        #endregion
        #region #142
        public SByte SByte_142
        {
            get { return (SByte)Buf[0x142]; }
            set
            {
                if (value == this.SByte_142)
                    return;
                Buf[0x142] = (byte)value;
                WriteData();
                OnPropertyChanged("SByte_142");
            }
        }
        #endregion
        #region #143
        public SByte SByte_143
        {
            get { return (SByte)Buf[0x143]; }
            set
            {
                if (value == this.SByte_143)
                    return;
                Buf[0x143] = (byte)value;
                WriteData();
                OnPropertyChanged("SByte_143");
            }
        }
        #endregion
        #region #144
        public SByte SByte_144
        {
            get { return (SByte)Buf[0x144]; }
            set
            {
                if (value == this.SByte_144)
                    return;
                Buf[0x144] = (byte)value;
                WriteData();
                OnPropertyChanged("SByte_144");
            }
        }
        #endregion
        #region #145
        public SByte SByte_145
        {
            get { return (SByte)Buf[0x145]; }
            set
            {
                if (value == this.SByte_145)
                    return;
                Buf[0x145] = (byte)value;
                WriteData();
                OnPropertyChanged("SByte_145");
            }
        }
        #endregion
        #region #146
        public SByte SByte_146
        {
            get { return (SByte)Buf[0x146]; }
            set
            {
                if (value == this.SByte_146)
                    return;
                Buf[0x146] = (byte)value;
                WriteData();
                OnPropertyChanged("SByte_146");
            }
        }
        #endregion
        #region #147
        public SByte SByte_147
        {
            get { return (SByte)Buf[0x147]; }
            set
            {
                if (value == this.SByte_147)
                    return;
                Buf[0x147] = (byte)value;
                WriteData();
                OnPropertyChanged("SByte_147");
            }
        }
        #endregion
        #region #148
        public SByte SByte_148
        {
            get { return (SByte)Buf[0x148]; }
            set
            {
                if (value == this.SByte_148)
                    return;
                Buf[0x148] = (byte)value;
                WriteData();
                OnPropertyChanged("SByte_148");
            }
        }
        #endregion
        #region #149
        public SByte SByte_149
        {
            get { return (SByte)Buf[0x149]; }
            set
            {
                if (value == this.SByte_149)
                    return;
                Buf[0x149] = (byte)value;
                WriteData();
                OnPropertyChanged("SByte_149");
            }
        }
        #endregion
        #region #14A
        public SByte SByte_14A
        {
            get { return (SByte)Buf[0x14A]; }
            set
            {
                if (value == this.SByte_14A)
                    return;
                Buf[0x14A] = (byte)value;
                WriteData();
                OnPropertyChanged("SByte_14A");
            }
        }
        #endregion
        #region #14B
        public SByte SByte_14B
        {
            get { return (SByte)Buf[0x14B]; }
            set
            {
                if (value == this.SByte_14B)
                    return;
                Buf[0x14B] = (byte)value;
                WriteData();
                OnPropertyChanged("SByte_14B");
            }
        }
        #endregion
        #region #14C
        public SByte SByte_14C
        {
            get { return (SByte)Buf[0x14C]; }
            set
            {
                if (value == this.SByte_14C)
                    return;
                Buf[0x14C] = (byte)value;
                WriteData();
                OnPropertyChanged("SByte_14C");
            }
        }
        #endregion
        #region #14D
        public SByte SByte_14D
        {
            get { return (SByte)Buf[0x14D]; }
            set
            {
                if (value == this.SByte_14D)
                    return;
                Buf[0x14D] = (byte)value;
                WriteData();
                OnPropertyChanged("SByte_14D");
            }
        }
        #endregion
        #region #14E
        public SByte SByte_14E
        {
            get { return (SByte)Buf[0x14E]; }
            set
            {
                if (value == this.SByte_14E)
                    return;
                Buf[0x14E] = (byte)value;
                WriteData();
                OnPropertyChanged("SByte_14E");
            }
        }
        #endregion
        #region #14F
        public SByte SByte_14F
        {
            get { return (SByte)Buf[0x14F]; }
            set
            {
                if (value == this.SByte_14F)
                    return;
                Buf[0x14F] = (byte)value;
                WriteData();
                OnPropertyChanged("SByte_14F");
            }
        }
        #endregion

        #region #150
        /// <summary>
        /// The string passed to OnPropertyChanged must match the property name exactly, or a bound
        /// view will not refresh.
        /// </summary>
        public SByte SByte_150
        {
            get { return (SByte)Buf[0x150]; }
            set
            {
                if (value == this.SByte_150)
                    return;
                Buf[0x150] = (byte)value;
                WriteData();
                OnPropertyChanged("SByte_150");
            }
        }
        #endregion
        #region #151
        public SByte SByte_151
        {
            get { return (SByte)Buf[0x151]; }
            set
            {
                if (value == this.SByte_151)
                    return;
                Buf[0x151] = (byte)value;
                WriteData();
                OnPropertyChanged("SByte_151");
            }
        }
        #endregion
        #region #152
        public SByte SByte_152
        {
            get { return (SByte)Buf[0x152]; }
            set
            {
                if (value == this.SByte_152)
                    return;
                Buf[0x152] = (byte)value;
                WriteData();
                OnPropertyChanged("SByte_152");
            }
        }
        #endregion
        #region #153
        /// <summary>
        /// This is the highest offset read by a property, so Buf must hold at least 0x154 bytes for
        /// this getter not to throw IndexOutOfRangeException.
        /// </summary>
        public SByte SByte_153
        {
            get { return (SByte)Buf[0x153]; }
            set
            {
                if (value == this.SByte_153)
                    return;
                Buf[0x153] = (byte)value;
                WriteData();
                OnPropertyChanged("SByte_153");
            }
        }
        #endregion

        #region Add
        /// <summary>
        /// Uses the same eight-digit uppercase hex as the address column of ToString; an address of
        /// 0x500 shows as "00000500".
        /// </summary>
        public String AddressHex
        {
            get { return (Address.ToString("X8")); }
        }
        /// <summary>
        /// Derived from ZenteiSeisakuAddress and not stored anywhere else.
        /// </summary>
        public String ZenteiSeisakuName
        {
            // Recomputed on every read, so it follows any change to ZenteiSeisakuAddress.
            get { return (Reference.SeisakuTbl.GetNameByAddress(ZenteiSeisakuAddress)); }
            set
            {
                if (value == this.ZenteiSeisakuName)
                    return;
                // Goes through the ZenteiSeisakuAddress setter, which writes memory and raises its
                // own event before this property's event is raised. Whatever GetAddressByName
                // returns for the given name is written as it stands.
                ZenteiSeisakuAddress = Reference.SeisakuTbl.GetAddressByName(value);
                OnPropertyChanged("ZenteiSeisakuName");
            }
        }
        /// <summary>
        /// Derived view of SyugiID through Reference.SeisakuSyugiNameTbl, with no storage of its
        /// own.
        /// </summary>
        public String SyugiName
        {
            get { return (Reference.SeisakuSyugiNameTbl[SyugiID]); }
            set
            {
                if (value == this.SyugiName)
                    return;
                // The ID from the table is narrowed to SByte before assignment. The memory write
                // and the change event both come from the SyugiID setter, under the name SyugiID.
                SyugiID = (SByte)Reference.SeisakuSyugiNameTbl.GetIDByName(value);
            }
        }
        #endregion
        /// <summary>
        /// Reads the record immediately, so Process.Handle must be usable when the object is
        /// created. ID and Address cannot change after this point.
        /// </summary>
        public Seisaku(Int32 address, int id)
        {
            ID = id;
            Address = address;
            SetData();
        }
        #region Method
        /// <summary>
        /// The only read from game memory. It is called once from the constructor, so this object
        /// never sees later changes the game makes to the record.
        /// </summary>
        private void SetData()
        {
            // Asks for SeisakuTable.Size bytes. The property offsets above need that length to
            // reach past 0x153.
            this.Buf = Debug.ReadProcessMemory(Process.Handle, Address, SeisakuTable.Size);
        }

        /// <summary>
        /// Sends the entire buffer to Address, not just the field that changed.
        /// </summary>
        private void WriteData()
        {
            // When Process.Open() returns IntPtr.Zero nothing is written. By then the calling
            // setter has already patched Buf, and it still raises its event afterwards.
            if (Process.Open() == IntPtr.Zero)
                return;
            Debug.WriteProcessMemory(Process.Handle, Address, Buf);
        }
        public static void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
        }
        /// <summary>
        /// Checks only for subscribers; with none attached, the call has no effect.
        /// </summary>
        protected virtual void OnPropertyChanged(String propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
        /// <summary>
        /// Builds the header row: fixed labels for the text and named fields, then the hex offset
        /// of each single-byte column. i.ToString("X2") gives at least two digits, so 0x102 prints
        /// as "102".
        /// </summary>
        public static String GetTitle()
        {
            String rtn = String.Empty;
            String tab = "\t";

            rtn += "ID" + tab;
            rtn += "アドレス" + tab;
            rtn += "MAGIC" + tab;
            rtn += "名称" + tab;
            rtn += "読み" + tab;
            rtn += "利点" + tab;
            rtn += "欠点" + tab;
            rtn += "Int16_0FC" + tab;
            rtn += "Int16_0FE" + tab;
            rtn += "Int16_100" + tab;
            for (int i = 0x102; i < 0x104; i++)
                rtn += i.ToString("X2") + tab;
            rtn += "前提政策" + tab;
            for (int i = 0x108; i < 0x10C; i++)
                rtn += i.ToString("X2") + tab;
            rtn += "専用血族ID" + tab;
            // Runs up to SeisakuTable.Size, labelling every byte from 0x110 to the end of the
            // record with its offset.
            for (int i = 0x110; i < SeisakuTable.Size; i++)
                rtn += i.ToString("X2") + tab;
            // Every label was followed by a tab, so removing the last character drops only the
            // trailing separator.
            rtn = rtn.Remove(rtn.Length - 1);
            return rtn;
        }
        /// <summary>
        /// Builds one data row per record: the ID and address, then the decoded fields. Zero bytes
        /// in the numeric byte columns are left as empty cells.
        /// </summary>
        public override String ToString()
        {

            String rtn = String.Empty;
            String tab = "\t";
            // ID is the constructor argument, not a value read from the buffer.
            rtn += ID.ToString() + tab;
            // Eight uppercase hex digits; for example, 0x1234ABCD prints as "1234ABCD".
            rtn += string.Format("{0:X8}", this.Address) + tab;
            rtn += this.Magic + tab;
            rtn += this.Name + tab;
            rtn += this.Yomi + tab;
            // @"\n" is a verbatim string, so it inserts a backslash and an n, not a line break.
            // Both parts stay in one cell and the row stays on one line. When Riten2 is empty,
            // only Riten1 and the tab are added.
            rtn += Riten1 + (String.IsNullOrEmpty(Riten2) ? tab : @"\n" + Riten2 + tab);
            rtn += Ketten1 + (String.IsNullOrEmpty(Ketten2) ? tab : @"\n" + Ketten2 + tab);
            rtn += Hiyou.ToString() + tab;
            rtn += Souzouseilowerlimit.ToString() + tab;
            rtn += SouzouseiUpperlimit.ToString() + tab;
            // Bytes 0x102 and 0x103 are printed as unsigned decimals. A zero becomes an empty cell
            // but still gets its tab, so the column count does not vary.
            for (int i = 0x102; i < 0x104; i++)
                rtn += (Buf[i] != 0 ? Buf[i].ToString() + tab : tab);
            // Shows ZenteiSeisakuAddress through its name lookup instead of as a number.
            rtn += ZenteiSeisakuName + tab;
            for (int i = 0x108; i < 0x10C; i++)
                rtn += (Buf[i] != 0 ? Buf[i].ToString() + tab : tab);
            rtn += SenyouKetsuzokuID.ToString() + tab;
            // The loop is bounded by Buf.Length. Each nonzero byte is cast to sbyte, so 0xFE
            // prints as -2 and 0x05 prints as 5.
            for (int i = 0x110; i < this.Buf.Length; i++)
                rtn += (Buf[i] != 0 ? ((sbyte)Buf[i]).ToString() + tab : tab);
            // The last loop step leaves a tab at the end of the row, and this call removes it.
            rtn = rtn.Remove(rtn.Length - 1);
            return rtn;
        }
        /// <summary>
        /// Dumps every byte of Buf after the ID and address columns. Type 1 selects hex; any other
        /// value selects decimal.
        /// </summary>
        public String BufToString(int type)
        {
            String rtn = String.Empty;
            Char tab = '\t';

            rtn += ID.ToString() + tab;
            rtn += string.Format("{0:X8}", this.Address) + tab;
            // There is one column per byte, so the row has two more columns than Buf has bytes.
            foreach (Byte b in Buf)
            {
                // default is written first, but C# matches case labels regardless of their order,
                // so type 1 still takes the hex branch.
                switch (type)
                {
                    default:
                        rtn += b.ToString() + tab;
                        break;
                    // Two uppercase hex digits: byte 10 prints as "0A" here and as "10" in the
                    // default branch.
                    case 1:
                        rtn += String.Format("{0:X2}", b) + tab;
                        break;
                }
            }
            rtn = rtn.Remove(rtn.Length - 1);    //最後の\t
            return rtn;
        }
        #endregion
    }
}
