/*
 * Holds one fixed-size record copied out of another process's memory and exposes bytes 4 through
 * 101 as 98 editable named values. The constructor stores the address and ID, then reads the
 * record once into Buf, so every getter works from that snapshot. Each Tokusei getter turns its
 * byte into a signed index into Reference.SeichouTypeJoukenNameTbl. Each setter goes the other way
 * in a fixed order: it converts the chosen name back to a byte, patches Buf, writes the whole
 * buffer to the same address, and raises PropertyChanged. GetTitle, ToString and BufToString turn
 * the record into tab-separated rows for export or inspection.
 */
namespace N14
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Windows;

    /// <summary>
    /// Every instance owns its own Buf and address, so two instances built for the same address
    /// hold separate snapshots; a write through one is not seen by the other until it is rebuilt.
    /// </summary>
    public class SeichouType : INotifyPropertyChanged
    {
        #region プロパティ

        /// <summary>
        /// Bytes 0–3 feed Magic and bytes 4–101 back Tokusei01–Tokusei98, one byte each. The setter
        /// is private, but the array itself is handed out, so outside code can change bytes here
        /// without anything being written to the process or any notice being raised.
        /// </summary>
        public byte[] Buf { get; private set; }

        /// <summary>
        /// The constructor sets this and nothing changes it later; Name uses it as an index into
        /// Reference.SEICHOU_TYPE_NAME, so it must fall within that table's range.
        /// </summary>
        public int ID { get; private set; }

        /// <summary>
        /// Process address where the record starts; SetData reads from it and WriteData writes the
        /// full buffer back to it, so both operations always cover the same span.
        /// </summary>
        public int Address { get; private set; }

        /// <summary>
        /// BitConverter.ToString gives two hex digits per byte joined by hyphens, for example bytes
        /// 0x0A, 0x00, 0xFF, 0x10 become "0A-00-FF-10"; it needs Buf to hold at least four bytes.
        /// </summary>
        public string Magic { get { return BitConverter.ToString(this.Buf, 0, 4); } }

        /// <summary>
        /// Tokusei01 maps to Buf[4], and every later TokuseiN maps to Buf[N + 3]. All 98 properties
        /// follow the same pattern, so adding or changing one means keeping its byte index, the
        /// name in its notice, and its own getter in the equality check in step.
        /// </summary>
        public string Tokusei01
        {
            // The sbyte cast turns bytes 0x00–0x7F into 0–127 and bytes 0x80–0xFF into -128 to -1,
            // so a stored 0xFF is looked up as -1 rather than 255.
            get { return Reference.SeichouTypeJoukenNameTbl[(sbyte)this.Buf[4]]; }

            set
            {
                // If the name already matches what the getter returns, the setter stops here, so
                // no write reaches the process and no notice fires. Assigning the current value
                // again, for example when a binding pushes back an unchanged value, therefore
                // costs nothing.
                if (value == this.Tokusei01)
                {
                    return;
                }
                // GetIDByName's result is narrowed to one byte. In C#'s default unchecked context
                // an ID of -1 is stored as 0xFF, and the getter's sbyte cast turns it back into
                // -1, so negative IDs from -128 to -1 survive the round trip.
                this.Buf[4] = (byte)Reference.SeichouTypeJoukenNameTbl.GetIDByName(value);
                // Buf has to be patched first because WriteData sends Buf as it stands; if the two
                // lines were swapped, the old byte would be written and the new one would stay
                // only in local memory.
                this.WriteData();
                // The notice comes after the write, so a listener that re-reads Tokusei01 gets the
                // patched byte. The string must match the property name exactly, or a binding on
                // this property will not refresh.
                this.OnPropertyChanged("Tokusei01");
            }
        }

        /// <summary>
        /// Tokusei02 reads and writes Buf[5], one byte after Tokusei01; the trait bytes follow each
        /// other with no gaps.
        /// </summary>
        public string Tokusei02
        {
            get { return Reference.SeichouTypeJoukenNameTbl[(sbyte)this.Buf[5]]; }

            set
            {
                if (value == this.Tokusei02)
                {
                    return;
                }
                this.Buf[5] = (byte)Reference.SeichouTypeJoukenNameTbl.GetIDByName(value);
                this.WriteData();
                this.OnPropertyChanged("Tokusei02");
            }
        }
        public string Tokusei03
        {
            get { return Reference.SeichouTypeJoukenNameTbl[(sbyte)this.Buf[6]]; }

            set
            {
                if (value == this.Tokusei03)
                {
                    return;
                }
                this.Buf[6] = (byte)Reference.SeichouTypeJoukenNameTbl.GetIDByName(value);
                this.WriteData();
                this.OnPropertyChanged("Tokusei03");
            }
        }
        public string Tokusei04
        {
            get { return Reference.SeichouTypeJoukenNameTbl[(sbyte)this.Buf[7]]; }

            set
            {
                if (value == this.Tokusei04)
                {
                    return;
                }
                this.Buf[7] = (byte)Reference.SeichouTypeJoukenNameTbl.GetIDByName(value);
                this.WriteData();
                this.OnPropertyChanged("Tokusei04");
            }
        }
        public string Tokusei05
        {
            get { return Reference.SeichouTypeJoukenNameTbl[(sbyte)this.Buf[8]]; }

            set
            {
                if (value == this.Tokusei05)
                {
                    return;
                }
                this.Buf[8] = (byte)Reference.SeichouTypeJoukenNameTbl.GetIDByName(value);
                this.WriteData();
                this.OnPropertyChanged("Tokusei05");
            }
        }

        public string Tokusei06
        {
            get { return Reference.SeichouTypeJoukenNameTbl[(sbyte)this.Buf[9]]; }

            set
            {
                if (value == this.Tokusei06)
                {
                    return;
                }
                this.Buf[9] = (byte)Reference.SeichouTypeJoukenNameTbl.GetIDByName(value);
                this.WriteData();
                this.OnPropertyChanged("Tokusei06");
            }
        }

        public string Tokusei07
        {
            get { return Reference.SeichouTypeJoukenNameTbl[(sbyte)this.Buf[10]]; }

            set
            {
                if (value == this.Tokusei07)
                {
                    return;
                }
                this.Buf[10] = (byte)Reference.SeichouTypeJoukenNameTbl.GetIDByName(value);
                this.WriteData();
                this.OnPropertyChanged("Tokusei07");
            }
        }

        public string Tokusei08
        {
            get { return Reference.SeichouTypeJoukenNameTbl[(sbyte)this.Buf[11]]; }

            set
            {
                if (value == this.Tokusei08)
                {
                    return;
                }
                this.Buf[11] = (byte)Reference.SeichouTypeJoukenNameTbl.GetIDByName(value);
                this.WriteData();
                this.OnPropertyChanged("Tokusei08");
            }
        }

        public string Tokusei09
        {
            get { return Reference.SeichouTypeJoukenNameTbl[(sbyte)this.Buf[12]]; }

            set
            {
                if (value == this.Tokusei09)
                {
                    return;
                }
                this.Buf[12] = (byte)Reference.SeichouTypeJoukenNameTbl.GetIDByName(value);
                this.WriteData();
                this.OnPropertyChanged("Tokusei09");
            }
        }

        /// <summary>
        /// Tokusei10 uses Buf[13]. In GetTitle its column is headed "0D" (13 in hex), and in
        /// ToString it is the 13th tab-separated cell, because that row has three leading cells and
        /// then starts with Buf[4] as cell 4.
        /// </summary>
        public string Tokusei10
        {
            get { return Reference.SeichouTypeJoukenNameTbl[(sbyte)this.Buf[13]]; }

            set
            {
                if (value == this.Tokusei10)
                {
                    return;
                }
                this.Buf[13] = (byte)Reference.SeichouTypeJoukenNameTbl.GetIDByName(value);
                this.WriteData();
                this.OnPropertyChanged("Tokusei10");
            }
        }

        public string Tokusei11
        {
            get { return Reference.SeichouTypeJoukenNameTbl[(sbyte)this.Buf[14]]; }

            set
            {
                if (value == this.Tokusei11)
                {
                    return;
                }
                this.Buf[14] = (byte)Reference.SeichouTypeJoukenNameTbl.GetIDByName(value);
                this.WriteData();
                this.OnPropertyChanged("Tokusei11");
            }
        }
        public string Tokusei12
        {
            get { return Reference.SeichouTypeJoukenNameTbl[(sbyte)this.Buf[15]]; }

            set
            {
                if (value == this.Tokusei12)
                {
                    return;
                }
                this.Buf[15] = (byte)Reference.SeichouTypeJoukenNameTbl.GetIDByName(value);
                this.WriteData();
                this.OnPropertyChanged("Tokusei12");
            }
        }
        public string Tokusei13
        {
            get { return Reference.SeichouTypeJoukenNameTbl[(sbyte)this.Buf[16]]; }

            set
            {
                if (value == this.Tokusei13)
                {
                    return;
                }
                this.Buf[16] = (byte)Reference.SeichouTypeJoukenNameTbl.GetIDByName(value);
                this.WriteData();
                this.OnPropertyChanged("Tokusei13");
            }
        }
        public string Tokusei14
        {
            get { return Reference.SeichouTypeJoukenNameTbl[(sbyte)this.Buf[17]]; }

            set
            {
                if (value == this.Tokusei14)
                {
                    return;
                }
                this.Buf[17] = (byte)Reference.SeichouTypeJoukenNameTbl.GetIDByName(value);
                this.WriteData();
                this.OnPropertyChanged("Tokusei14");
            }
        }
        public string Tokusei15
        {
            get { return Reference.SeichouTypeJoukenNameTbl[(sbyte)this.Buf[18]]; }

            set
            {
                if (value == this.Tokusei15)
                {
                    return;
                }
                this.Buf[18] = (byte)Reference.SeichouTypeJoukenNameTbl.GetIDByName(value);
                this.WriteData();
                this.OnPropertyChanged("Tokusei15");
            }
        }
        public string Tokusei16
        {
            get { return Reference.SeichouTypeJoukenNameTbl[(sbyte)this.Buf[19]]; }

            set
            {
                if (value == this.Tokusei16)
                {
                    return;
                }
                this.Buf[19] = (byte)Reference.SeichouTypeJoukenNameTbl.GetIDByName(value);
                this.WriteData();
                this.OnPropertyChanged("Tokusei16");
            }
        }
        public string Tokusei17
        {
            get { return Reference.SeichouTypeJoukenNameTbl[(sbyte)this.Buf[20]]; }

            set
            {
                if (value == this.Tokusei17)
                {
                    return;
                }
                this.Buf[20] = (byte)Reference.SeichouTypeJoukenNameTbl.GetIDByName(value);
                this.WriteData();
                this.OnPropertyChanged("Tokusei17");
            }
        }
        public string Tokusei18
        {
            get { return Reference.SeichouTypeJoukenNameTbl[(sbyte)this.Buf[21]]; }

            set
            {
                if (value == this.Tokusei18)
                {
                    return;
                }
                this.Buf[21] = (byte)Reference.SeichouTypeJoukenNameTbl.GetIDByName(value);
                this.WriteData();
                this.OnPropertyChanged("Tokusei18");
            }
        }
        public string Tokusei19
        {
            get { return Reference.SeichouTypeJoukenNameTbl[(sbyte)this.Buf[22]]; }

            set
            {
                if (value == this.Tokusei19)
                {
                    return;
                }
                this.Buf[22] = (byte)Reference.SeichouTypeJoukenNameTbl.GetIDByName(value);
                this.WriteData();
                this.OnPropertyChanged("Tokusei19");
            }
        }
        /// <summary>
        /// Tokusei20 uses Buf[23], shown under header "17". Setting it sends the whole buffer to
        /// the process, so every byte the process holds at this address becomes whatever Buf holds,
        /// not only byte 23.
        /// </summary>
        public string Tokusei20
        {
            get { return Reference.SeichouTypeJoukenNameTbl[(sbyte)this.Buf[23]]; }

            set
            {
                if (value == this.Tokusei20)
                {
                    return;
                }
                this.Buf[23] = (byte)Reference.SeichouTypeJoukenNameTbl.GetIDByName(value);
                this.WriteData();
                this.OnPropertyChanged("Tokusei20");
            }
        }
        public string Tokusei21
        {
            get { return Reference.SeichouTypeJoukenNameTbl[(sbyte)this.Buf[24]]; }

            set
            {
                if (value == this.Tokusei21)
                {
                    return;
                }
                this.Buf[24] = (byte)Reference.SeichouTypeJoukenNameTbl.GetIDByName(value);
                this.WriteData();
                this.OnPropertyChanged("Tokusei21");
            }
        }
        public string Tokusei22
        {
            get { return Reference.SeichouTypeJoukenNameTbl[(sbyte)this.Buf[25]]; }

            set
            {
                if (value == this.Tokusei22)
                {
                    return;
                }
                this.Buf[25] = (byte)Reference.SeichouTypeJoukenNameTbl.GetIDByName(value);
                this.WriteData();
                this.OnPropertyChanged("Tokusei22");
            }
        }
        public string Tokusei23
        {
            get { return Reference.SeichouTypeJoukenNameTbl[(sbyte)this.Buf[26]]; }

            set
            {
                if (value == this.Tokusei23)
                {
                    return;
                }
                this.Buf[26] = (byte)Reference.SeichouTypeJoukenNameTbl.GetIDByName(value);
                this.WriteData();
                this.OnPropertyChanged("Tokusei23");
            }
        }
        public string Tokusei24
        {
            get { return Reference.SeichouTypeJoukenNameTbl[(sbyte)this.Buf[27]]; }

            set
            {
                if (value == this.Tokusei24)
                {
                    return;
                }
                this.Buf[27] = (byte)Reference.SeichouTypeJoukenNameTbl.GetIDByName(value);
                this.WriteData();
                this.OnPropertyChanged("Tokusei24");
            }
        }
        public string Tokusei25
        {
            get { return Reference.SeichouTypeJoukenNameTbl[(sbyte)this.Buf[28]]; }

            set
            {
                if (value == this.Tokusei25)
                {
                    return;
                }
                this.Buf[28] = (byte)Reference.SeichouTypeJoukenNameTbl.GetIDByName(value);
                this.WriteData();
                this.OnPropertyChanged("Tokusei25");
            }
        }
        public string Tokusei26
        {
            get { return Reference.SeichouTypeJoukenNameTbl[(sbyte)this.Buf[29]]; }

            set
            {
                if (value == this.Tokusei26)
                {
                    return;
                }
                this.Buf[29] = (byte)Reference.SeichouTypeJoukenNameTbl.GetIDByName(value);
                this.WriteData();
                this.OnPropertyChanged("Tokusei26");
            }
        }
        public string Tokusei27
        {
            get { return Reference.SeichouTypeJoukenNameTbl[(sbyte)this.Buf[30]]; }

            set
            {
                if (value == this.Tokusei27)
                {
                    return;
                }
                this.Buf[30] = (byte)Reference.SeichouTypeJoukenNameTbl.GetIDByName(value);
                this.WriteData();
                this.OnPropertyChanged("Tokusei27");
            }
        }
        public string Tokusei28
        {
            get { return Reference.SeichouTypeJoukenNameTbl[(sbyte)this.Buf[31]]; }

            set
            {
                if (value == this.Tokusei28)
                {
                    return;
                }
                this.Buf[31] = (byte)Reference.SeichouTypeJoukenNameTbl.GetIDByName(value);
                this.WriteData();
                this.OnPropertyChanged("Tokusei28");
            }
        }
        public string Tokusei29
        {
            get { return Reference.SeichouTypeJoukenNameTbl[(sbyte)this.Buf[32]]; }

            set
            {
                if (value == this.Tokusei29)
                {
                    return;
                }
                this.Buf[32] = (byte)Reference.SeichouTypeJoukenNameTbl.GetIDByName(value);
                this.WriteData();
                this.OnPropertyChanged("Tokusei29");
            }
        }
        /// <summary>
        /// Tokusei30 uses Buf[33], under header "21". When adding a similar property, the index in
        /// the getter, the index in the setter and the notice name all have to change together; the
        /// compiler does not check that they agree.
        /// </summary>
        public string Tokusei30
        {
            get { return Reference.SeichouTypeJoukenNameTbl[(sbyte)this.Buf[33]]; }

            set
            {
                if (value == this.Tokusei30)
                {
                    return;
                }
                this.Buf[33] = (byte)Reference.SeichouTypeJoukenNameTbl.GetIDByName(value);
                this.WriteData();
                this.OnPropertyChanged("Tokusei30");
            }
        }
        public string Tokusei31
        {
            get { return Reference.SeichouTypeJoukenNameTbl[(sbyte)this.Buf[34]]; }

            set
            {
                if (value == this.Tokusei31)
                {
                    return;
                }
                this.Buf[34] = (byte)Reference.SeichouTypeJoukenNameTbl.GetIDByName(value);
                this.WriteData();
                this.OnPropertyChanged("Tokusei31");
            }
        }
        public string Tokusei32
        {
            get { return Reference.SeichouTypeJoukenNameTbl[(sbyte)this.Buf[35]]; }

            set
            {
                if (value == this.Tokusei32)
                {
                    return;
                }
                this.Buf[35] = (byte)Reference.SeichouTypeJoukenNameTbl.GetIDByName(value);
                this.WriteData();
                this.OnPropertyChanged("Tokusei32");
            }
        }
        public string Tokusei33
        {
            get { return Reference.SeichouTypeJoukenNameTbl[(sbyte)this.Buf[36]]; }

            set
            {
                if (value == this.Tokusei33)
                {
                    return;
                }
                this.Buf[36] = (byte)Reference.SeichouTypeJoukenNameTbl.GetIDByName(value);
                this.WriteData();
                this.OnPropertyChanged("Tokusei33");
            }
        }
        public string Tokusei34
        {
            get { return Reference.SeichouTypeJoukenNameTbl[(sbyte)this.Buf[37]]; }

            set
            {
                if (value == this.Tokusei34)
                {
                    return;
                }
                this.Buf[37] = (byte)Reference.SeichouTypeJoukenNameTbl.GetIDByName(value);
                this.WriteData();
                this.OnPropertyChanged("Tokusei34");
            }
        }
        public string Tokusei35
        {
            get { return Reference.SeichouTypeJoukenNameTbl[(sbyte)this.Buf[38]]; }

            set
            {
                if (value == this.Tokusei35)
                {
                    return;
                }
                this.Buf[38] = (byte)Reference.SeichouTypeJoukenNameTbl.GetIDByName(value);
                this.WriteData();
                this.OnPropertyChanged("Tokusei35");
            }
        }
        public string Tokusei36
        {
            get { return Reference.SeichouTypeJoukenNameTbl[(sbyte)this.Buf[39]]; }

            set
            {
                if (value == this.Tokusei36)
                {
                    return;
                }
                this.Buf[39] = (byte)Reference.SeichouTypeJoukenNameTbl.GetIDByName(value);
                this.WriteData();
                this.OnPropertyChanged("Tokusei36");
            }
        }
        public string Tokusei37
        {
            get { return Reference.SeichouTypeJoukenNameTbl[(sbyte)this.Buf[40]]; }

            set
            {
                if (value == this.Tokusei37)
                {
                    return;
                }
                this.Buf[40] = (byte)Reference.SeichouTypeJoukenNameTbl.GetIDByName(value);
                this.WriteData();
                this.OnPropertyChanged("Tokusei37");
            }
        }
        public string Tokusei38
        {
            get { return Reference.SeichouTypeJoukenNameTbl[(sbyte)this.Buf[41]]; }

            set
            {
                if (value == this.Tokusei38)
                {
                    return;
                }
                this.Buf[41] = (byte)Reference.SeichouTypeJoukenNameTbl.GetIDByName(value);
                this.WriteData();
                this.OnPropertyChanged("Tokusei38");
            }
        }
        public string Tokusei39
        {
            get { return Reference.SeichouTypeJoukenNameTbl[(sbyte)this.Buf[42]]; }

            set
            {
                if (value == this.Tokusei39)
                {
                    return;
                }
                this.Buf[42] = (byte)Reference.SeichouTypeJoukenNameTbl.GetIDByName(value);
                this.WriteData();
                this.OnPropertyChanged("Tokusei39");
            }
        }
        /// <summary>
        /// Tokusei40 uses Buf[43], under header "2B". If that byte is zero, its ToString cell is
        /// empty, while the getter still looks up index 0 in the name table.
        /// </summary>
        public string Tokusei40
        {
            get { return Reference.SeichouTypeJoukenNameTbl[(sbyte)this.Buf[43]]; }

            set
            {
                if (value == this.Tokusei40)
                {
                    return;
                }
                this.Buf[43] = (byte)Reference.SeichouTypeJoukenNameTbl.GetIDByName(value);
                this.WriteData();
                this.OnPropertyChanged("Tokusei40");
            }
        }
        public string Tokusei41
        {
            get { return Reference.SeichouTypeJoukenNameTbl[(sbyte)this.Buf[44]]; }

            set
            {
                if (value == this.Tokusei41)
                {
                    return;
                }
                this.Buf[44] = (byte)Reference.SeichouTypeJoukenNameTbl.GetIDByName(value);
                this.WriteData();
                this.OnPropertyChanged("Tokusei41");
            }
        }
        public string Tokusei42
        {
            get { return Reference.SeichouTypeJoukenNameTbl[(sbyte)this.Buf[45]]; }

            set
            {
                if (value == this.Tokusei42)
                {
                    return;
                }
                this.Buf[45] = (byte)Reference.SeichouTypeJoukenNameTbl.GetIDByName(value);
                this.WriteData();
                this.OnPropertyChanged("Tokusei42");
            }
        }
        public string Tokusei43
        {
            get { return Reference.SeichouTypeJoukenNameTbl[(sbyte)this.Buf[46]]; }

            set
            {
                if (value == this.Tokusei43)
                {
                    return;
                }
                this.Buf[46] = (byte)Reference.SeichouTypeJoukenNameTbl.GetIDByName(value);
                this.WriteData();
                this.OnPropertyChanged("Tokusei43");
            }
        }
        public string Tokusei44
        {
            get { return Reference.SeichouTypeJoukenNameTbl[(sbyte)this.Buf[47]]; }

            set
            {
                if (value == this.Tokusei44)
                {
                    return;
                }
                this.Buf[47] = (byte)Reference.SeichouTypeJoukenNameTbl.GetIDByName(value);
                this.WriteData();
                this.OnPropertyChanged("Tokusei44");
            }
        }
        public string Tokusei45
        {
            get { return Reference.SeichouTypeJoukenNameTbl[(sbyte)this.Buf[48]]; }

            set
            {
                if (value == this.Tokusei45)
                {
                    return;
                }
                this.Buf[48] = (byte)Reference.SeichouTypeJoukenNameTbl.GetIDByName(value);
                this.WriteData();
                this.OnPropertyChanged("Tokusei45");
            }
        }
        public string Tokusei46
        {
            get { return Reference.SeichouTypeJoukenNameTbl[(sbyte)this.Buf[49]]; }

            set
            {
                if (value == this.Tokusei46)
                {
                    return;
                }
                this.Buf[49] = (byte)Reference.SeichouTypeJoukenNameTbl.GetIDByName(value);
                this.WriteData();
                this.OnPropertyChanged("Tokusei46");
            }
        }
        public string Tokusei47
        {
            get { return Reference.SeichouTypeJoukenNameTbl[(sbyte)this.Buf[50]]; }

            set
            {
                if (value == this.Tokusei47)
                {
                    return;
                }
                this.Buf[50] = (byte)Reference.SeichouTypeJoukenNameTbl.GetIDByName(value);
                this.WriteData();
                this.OnPropertyChanged("Tokusei47");
            }
        }
        public string Tokusei48
        {
            get { return Reference.SeichouTypeJoukenNameTbl[(sbyte)this.Buf[51]]; }

            set
            {
                if (value == this.Tokusei48)
                {
                    return;
                }
                this.Buf[51] = (byte)Reference.SeichouTypeJoukenNameTbl.GetIDByName(value);
                this.WriteData();
                this.OnPropertyChanged("Tokusei48");
            }
        }
        public string Tokusei49
        {
            get { return Reference.SeichouTypeJoukenNameTbl[(sbyte)this.Buf[52]]; }

            set
            {
                if (value == this.Tokusei49)
                {
                    return;
                }
                this.Buf[52] = (byte)Reference.SeichouTypeJoukenNameTbl.GetIDByName(value);
                this.WriteData();
                this.OnPropertyChanged("Tokusei49");
            }
        }

        /// <summary>
        /// Tokusei50 uses Buf[53], under header "35". In BufToString the same byte is the 56th
        /// cell, because that row puts ID and address before Buf[0] and has no Magic cell.
        /// </summary>
        public string Tokusei50
        {
            get { return Reference.SeichouTypeJoukenNameTbl[(sbyte)this.Buf[53]]; }

            set
            {
                if (value == this.Tokusei50)
                {
                    return;
                }
                this.Buf[53] = (byte)Reference.SeichouTypeJoukenNameTbl.GetIDByName(value);
                this.WriteData();
                this.OnPropertyChanged("Tokusei50");
            }
        }
        public string Tokusei51
        {
            get { return Reference.SeichouTypeJoukenNameTbl[(sbyte)this.Buf[54]]; }

            set
            {
                if (value == this.Tokusei51)
                {
                    return;
                }
                this.Buf[54] = (byte)Reference.SeichouTypeJoukenNameTbl.GetIDByName(value);
                this.WriteData();
                this.OnPropertyChanged("Tokusei51");
            }
        }
        public string Tokusei52
        {
            get { return Reference.SeichouTypeJoukenNameTbl[(sbyte)this.Buf[55]]; }

            set
            {
                if (value == this.Tokusei52)
                {
                    return;
                }
                this.Buf[55] = (byte)Reference.SeichouTypeJoukenNameTbl.GetIDByName(value);
                this.WriteData();
                this.OnPropertyChanged("Tokusei52");
            }
        }
        public string Tokusei53
        {
            get { return Reference.SeichouTypeJoukenNameTbl[(sbyte)this.Buf[56]]; }

            set
            {
                if (value == this.Tokusei53)
                {
                    return;
                }
                this.Buf[56] = (byte)Reference.SeichouTypeJoukenNameTbl.GetIDByName(value);
                this.WriteData();
                this.OnPropertyChanged("Tokusei53");
            }
        }
        public string Tokusei54
        {
            get { return Reference.SeichouTypeJoukenNameTbl[(sbyte)this.Buf[57]]; }

            set
            {
                if (value == this.Tokusei54)
                {
                    return;
                }
                this.Buf[57] = (byte)Reference.SeichouTypeJoukenNameTbl.GetIDByName(value);
                this.WriteData();
                this.OnPropertyChanged("Tokusei54");
            }
        }
        public string Tokusei55
        {
            get { return Reference.SeichouTypeJoukenNameTbl[(sbyte)this.Buf[58]]; }

            set
            {
                if (value == this.Tokusei55)
                {
                    return;
                }
                this.Buf[58] = (byte)Reference.SeichouTypeJoukenNameTbl.GetIDByName(value);
                this.WriteData();
                this.OnPropertyChanged("Tokusei55");
            }
        }
        public string Tokusei56
        {
            get { return Reference.SeichouTypeJoukenNameTbl[(sbyte)this.Buf[59]]; }

            set
            {
                if (value == this.Tokusei56)
                {
                    return;
                }
                this.Buf[59] = (byte)Reference.SeichouTypeJoukenNameTbl.GetIDByName(value);
                this.WriteData();
                this.OnPropertyChanged("Tokusei56");
            }
        }
        public string Tokusei57
        {
            get { return Reference.SeichouTypeJoukenNameTbl[(sbyte)this.Buf[60]]; }

            set
            {
                if (value == this.Tokusei57)
                {
                    return;
                }
                this.Buf[60] = (byte)Reference.SeichouTypeJoukenNameTbl.GetIDByName(value);
                this.WriteData();
                this.OnPropertyChanged("Tokusei57");
            }
        }
        public string Tokusei58
        {
            get { return Reference.SeichouTypeJoukenNameTbl[(sbyte)this.Buf[61]]; }

            set
            {
                if (value == this.Tokusei58)
                {
                    return;
                }
                this.Buf[61] = (byte)Reference.SeichouTypeJoukenNameTbl.GetIDByName(value);
                this.WriteData();
                this.OnPropertyChanged("Tokusei58");
            }
        }
        public string Tokusei59
        {
            get { return Reference.SeichouTypeJoukenNameTbl[(sbyte)this.Buf[62]]; }

            set
            {
                if (value == this.Tokusei59)
                {
                    return;
                }
                this.Buf[62] = (byte)Reference.SeichouTypeJoukenNameTbl.GetIDByName(value);
                this.WriteData();
                this.OnPropertyChanged("Tokusei59");
            }
        }
        /// <summary>
        /// Tokusei60 uses Buf[63], under header "3F". Its setter reaches the process only if
        /// Process.Open returns a non-zero handle when WriteData runs.
        /// </summary>
        public string Tokusei60
        {
            get { return Reference.SeichouTypeJoukenNameTbl[(sbyte)this.Buf[63]]; }

            set
            {
                if (value == this.Tokusei60)
                {
                    return;
                }
                this.Buf[63] = (byte)Reference.SeichouTypeJoukenNameTbl.GetIDByName(value);
                this.WriteData();
                this.OnPropertyChanged("Tokusei60");
            }
        }
        public string Tokusei61
        {
            get { return Reference.SeichouTypeJoukenNameTbl[(sbyte)this.Buf[64]]; }

            set
            {
                if (value == this.Tokusei61)
                {
                    return;
                }
                this.Buf[64] = (byte)Reference.SeichouTypeJoukenNameTbl.GetIDByName(value);
                this.WriteData();
                this.OnPropertyChanged("Tokusei61");
            }
        }
        public string Tokusei62
        {
            get { return Reference.SeichouTypeJoukenNameTbl[(sbyte)this.Buf[65]]; }

            set
            {
                if (value == this.Tokusei62)
                {
                    return;
                }
                this.Buf[65] = (byte)Reference.SeichouTypeJoukenNameTbl.GetIDByName(value);
                this.WriteData();
                this.OnPropertyChanged("Tokusei62");
            }
        }
        public string Tokusei63
        {
            get { return Reference.SeichouTypeJoukenNameTbl[(sbyte)this.Buf[66]]; }

            set
            {
                if (value == this.Tokusei63)
                {
                    return;
                }
                this.Buf[66] = (byte)Reference.SeichouTypeJoukenNameTbl.GetIDByName(value);
                this.WriteData();
                this.OnPropertyChanged("Tokusei63");
            }
        }
        public string Tokusei64
        {
            get { return Reference.SeichouTypeJoukenNameTbl[(sbyte)this.Buf[67]]; }

            set
            {
                if (value == this.Tokusei64)
                {
                    return;
                }
                this.Buf[67] = (byte)Reference.SeichouTypeJoukenNameTbl.GetIDByName(value);
                this.WriteData();
                this.OnPropertyChanged("Tokusei64");
            }
        }
        public string Tokusei65
        {
            get { return Reference.SeichouTypeJoukenNameTbl[(sbyte)this.Buf[68]]; }

            set
            {
                if (value == this.Tokusei65)
                {
                    return;
                }
                this.Buf[68] = (byte)Reference.SeichouTypeJoukenNameTbl.GetIDByName(value);
                this.WriteData();
                this.OnPropertyChanged("Tokusei65");
            }
        }
        public string Tokusei66
        {
            get { return Reference.SeichouTypeJoukenNameTbl[(sbyte)this.Buf[69]]; }

            set
            {
                if (value == this.Tokusei66)
                {
                    return;
                }
                this.Buf[69] = (byte)Reference.SeichouTypeJoukenNameTbl.GetIDByName(value);
                this.WriteData();
                this.OnPropertyChanged("Tokusei66");
            }
        }
        public string Tokusei67
        {
            get { return Reference.SeichouTypeJoukenNameTbl[(sbyte)this.Buf[70]]; }

            set
            {
                if (value == this.Tokusei67)
                {
                    return;
                }
                this.Buf[70] = (byte)Reference.SeichouTypeJoukenNameTbl.GetIDByName(value);
                this.WriteData();
                this.OnPropertyChanged("Tokusei67");
            }
        }
        public string Tokusei68
        {
            get { return Reference.SeichouTypeJoukenNameTbl[(sbyte)this.Buf[71]]; }

            set
            {
                if (value == this.Tokusei68)
                {
                    return;
                }
                this.Buf[71] = (byte)Reference.SeichouTypeJoukenNameTbl.GetIDByName(value);
                this.WriteData();
                this.OnPropertyChanged("Tokusei68");
            }
        }
        public string Tokusei69
        {
            get { return Reference.SeichouTypeJoukenNameTbl[(sbyte)this.Buf[72]]; }

            set
            {
                if (value == this.Tokusei69)
                {
                    return;
                }
                this.Buf[72] = (byte)Reference.SeichouTypeJoukenNameTbl.GetIDByName(value);
                this.WriteData();
                this.OnPropertyChanged("Tokusei69");
            }
        }

        /// <summary>
        /// Tokusei70 uses Buf[73], under header "49"; the sbyte cast in the getter applies here
        /// just as it does for Tokusei01.
        /// </summary>
        public string Tokusei70
        {
            get { return Reference.SeichouTypeJoukenNameTbl[(sbyte)this.Buf[73]]; }

            set
            {
                if (value == this.Tokusei70)
                {
                    return;
                }
                this.Buf[73] = (byte)Reference.SeichouTypeJoukenNameTbl.GetIDByName(value);
                this.WriteData();
                this.OnPropertyChanged("Tokusei70");
            }
        }
        public string Tokusei71
        {
            get { return Reference.SeichouTypeJoukenNameTbl[(sbyte)this.Buf[74]]; }

            set
            {
                if (value == this.Tokusei71)
                {
                    return;
                }
                this.Buf[74] = (byte)Reference.SeichouTypeJoukenNameTbl.GetIDByName(value);
                this.WriteData();
                this.OnPropertyChanged("Tokusei71");
            }
        }
        public string Tokusei72
        {
            get { return Reference.SeichouTypeJoukenNameTbl[(sbyte)this.Buf[75]]; }

            set
            {
                if (value == this.Tokusei72)
                {
                    return;
                }
                this.Buf[75] = (byte)Reference.SeichouTypeJoukenNameTbl.GetIDByName(value);
                this.WriteData();
                this.OnPropertyChanged("Tokusei72");
            }
        }
        public string Tokusei73
        {
            get { return Reference.SeichouTypeJoukenNameTbl[(sbyte)this.Buf[76]]; }

            set
            {
                if (value == this.Tokusei73)
                {
                    return;
                }
                this.Buf[76] = (byte)Reference.SeichouTypeJoukenNameTbl.GetIDByName(value);
                this.WriteData();
                this.OnPropertyChanged("Tokusei73");
            }
        }
        public string Tokusei74
        {
            get { return Reference.SeichouTypeJoukenNameTbl[(sbyte)this.Buf[77]]; }

            set
            {
                if (value == this.Tokusei74)
                {
                    return;
                }
                this.Buf[77] = (byte)Reference.SeichouTypeJoukenNameTbl.GetIDByName(value);
                this.WriteData();
                this.OnPropertyChanged("Tokusei74");
            }
        }
        public string Tokusei75
        {
            get { return Reference.SeichouTypeJoukenNameTbl[(sbyte)this.Buf[78]]; }

            set
            {
                if (value == this.Tokusei75)
                {
                    return;
                }
                this.Buf[78] = (byte)Reference.SeichouTypeJoukenNameTbl.GetIDByName(value);
                this.WriteData();
                this.OnPropertyChanged("Tokusei75");
            }
        }
        public string Tokusei76
        {
            get { return Reference.SeichouTypeJoukenNameTbl[(sbyte)this.Buf[79]]; }

            set
            {
                if (value == this.Tokusei76)
                {
                    return;
                }
                this.Buf[79] = (byte)Reference.SeichouTypeJoukenNameTbl.GetIDByName(value);
                this.WriteData();
                this.OnPropertyChanged("Tokusei76");
            }
        }
        public string Tokusei77
        {
            get { return Reference.SeichouTypeJoukenNameTbl[(sbyte)this.Buf[80]]; }

            set
            {
                if (value == this.Tokusei77)
                {
                    return;
                }
                this.Buf[80] = (byte)Reference.SeichouTypeJoukenNameTbl.GetIDByName(value);
                this.WriteData();
                this.OnPropertyChanged("Tokusei77");
            }
        }
        public string Tokusei78
        {
            get { return Reference.SeichouTypeJoukenNameTbl[(sbyte)this.Buf[81]]; }

            set
            {
                if (value == this.Tokusei78)
                {
                    return;
                }
                this.Buf[81] = (byte)Reference.SeichouTypeJoukenNameTbl.GetIDByName(value);
                this.WriteData();
                this.OnPropertyChanged("Tokusei78");
            }
        }
        public string Tokusei79
        {
            get { return Reference.SeichouTypeJoukenNameTbl[(sbyte)this.Buf[82]]; }

            set
            {
                if (value == this.Tokusei79)
                {
                    return;
                }
                this.Buf[82] = (byte)Reference.SeichouTypeJoukenNameTbl.GetIDByName(value);
                this.WriteData();
                this.OnPropertyChanged("Tokusei79");
            }
        }
        /// <summary>
        /// Tokusei80 uses Buf[83], under header "53". Like every other TokuseiN it raises
        /// PropertyChanged only with its own name, so a listener never learns from that event about
        /// bytes changed another way.
        /// </summary>
        public string Tokusei80
        {
            get { return Reference.SeichouTypeJoukenNameTbl[(sbyte)this.Buf[83]]; }

            set
            {
                if (value == this.Tokusei80)
                {
                    return;
                }
                this.Buf[83] = (byte)Reference.SeichouTypeJoukenNameTbl.GetIDByName(value);
                this.WriteData();
                this.OnPropertyChanged("Tokusei80");
            }
        }
        public string Tokusei81
        {
            get { return Reference.SeichouTypeJoukenNameTbl[(sbyte)this.Buf[84]]; }

            set
            {
                if (value == this.Tokusei81)
                {
                    return;
                }
                this.Buf[84] = (byte)Reference.SeichouTypeJoukenNameTbl.GetIDByName(value);
                this.WriteData();
                this.OnPropertyChanged("Tokusei81");
            }
        }
        public string Tokusei82
        {
            get { return Reference.SeichouTypeJoukenNameTbl[(sbyte)this.Buf[85]]; }

            set
            {
                if (value == this.Tokusei82)
                {
                    return;
                }
                this.Buf[85] = (byte)Reference.SeichouTypeJoukenNameTbl.GetIDByName(value);
                this.WriteData();
                this.OnPropertyChanged("Tokusei82");
            }
        }
        public string Tokusei83
        {
            get { return Reference.SeichouTypeJoukenNameTbl[(sbyte)this.Buf[86]]; }

            set
            {
                if (value == this.Tokusei83)
                {
                    return;
                }
                this.Buf[86] = (byte)Reference.SeichouTypeJoukenNameTbl.GetIDByName(value);
                this.WriteData();
                this.OnPropertyChanged("Tokusei83");
            }
        }
        public string Tokusei84
        {
            get { return Reference.SeichouTypeJoukenNameTbl[(sbyte)this.Buf[87]]; }

            set
            {
                if (value == this.Tokusei84)
                {
                    return;
                }
                this.Buf[87] = (byte)Reference.SeichouTypeJoukenNameTbl.GetIDByName(value);
                this.WriteData();
                this.OnPropertyChanged("Tokusei84");
            }
        }
        public string Tokusei85
        {
            get { return Reference.SeichouTypeJoukenNameTbl[(sbyte)this.Buf[88]]; }

            set
            {
                if (value == this.Tokusei85)
                {
                    return;
                }
                this.Buf[88] = (byte)Reference.SeichouTypeJoukenNameTbl.GetIDByName(value);
                this.WriteData();
                this.OnPropertyChanged("Tokusei85");
            }
        }

        public string Tokusei86
        {
            get { return Reference.SeichouTypeJoukenNameTbl[(sbyte)this.Buf[89]]; }

            set
            {
                if (value == this.Tokusei86)
                {
                    return;
                }
                this.Buf[89] = (byte)Reference.SeichouTypeJoukenNameTbl.GetIDByName(value);
                this.WriteData();
                this.OnPropertyChanged("Tokusei86");
            }
        }
        public string Tokusei87
        {
            get { return Reference.SeichouTypeJoukenNameTbl[(sbyte)this.Buf[90]]; }

            set
            {
                if (value == this.Tokusei87)
                {
                    return;
                }
                this.Buf[90] = (byte)Reference.SeichouTypeJoukenNameTbl.GetIDByName(value);
                this.WriteData();
                this.OnPropertyChanged("Tokusei87");
            }
        }
        public string Tokusei88
        {
            get { return Reference.SeichouTypeJoukenNameTbl[(sbyte)this.Buf[91]]; }

            set
            {
                if (value == this.Tokusei88)
                {
                    return;
                }
                this.Buf[91] = (byte)Reference.SeichouTypeJoukenNameTbl.GetIDByName(value);
                this.WriteData();
                this.OnPropertyChanged("Tokusei88");
            }
        }
        public string Tokusei89
        {
            get { return Reference.SeichouTypeJoukenNameTbl[(sbyte)this.Buf[92]]; }

            set
            {
                if (value == this.Tokusei89)
                {
                    return;
                }
                this.Buf[92] = (byte)Reference.SeichouTypeJoukenNameTbl.GetIDByName(value);
                this.WriteData();
                this.OnPropertyChanged("Tokusei89");
            }
        }
        /// <summary>
        /// Tokusei90 uses Buf[93], under header "5D".
        /// </summary>
        public string Tokusei90
        {
            get { return Reference.SeichouTypeJoukenNameTbl[(sbyte)this.Buf[93]]; }

            set
            {
                if (value == this.Tokusei90)
                {
                    return;
                }
                this.Buf[93] = (byte)Reference.SeichouTypeJoukenNameTbl.GetIDByName(value);
                this.WriteData();
                this.OnPropertyChanged("Tokusei90");
            }
        }
        public string Tokusei91
        {
            get { return Reference.SeichouTypeJoukenNameTbl[(sbyte)this.Buf[94]]; }

            set
            {
                if (value == this.Tokusei91)
                {
                    return;
                }
                this.Buf[94] = (byte)Reference.SeichouTypeJoukenNameTbl.GetIDByName(value);
                this.WriteData();
                this.OnPropertyChanged("Tokusei91");
            }
        }
        public string Tokusei92
        {
            get { return Reference.SeichouTypeJoukenNameTbl[(sbyte)this.Buf[95]]; }

            set
            {
                if (value == this.Tokusei92)
                {
                    return;
                }
                this.Buf[95] = (byte)Reference.SeichouTypeJoukenNameTbl.GetIDByName(value);
                this.WriteData();
                this.OnPropertyChanged("Tokusei92");
            }
        }
        public string Tokusei93
        {
            get { return Reference.SeichouTypeJoukenNameTbl[(sbyte)this.Buf[96]]; }

            set
            {
                if (value == this.Tokusei93)
                {
                    return;
                }
                this.Buf[96] = (byte)Reference.SeichouTypeJoukenNameTbl.GetIDByName(value);
                this.WriteData();
                this.OnPropertyChanged("Tokusei93");
            }
        }
        public string Tokusei94
        {
            get { return Reference.SeichouTypeJoukenNameTbl[(sbyte)this.Buf[97]]; }

            set
            {
                if (value == this.Tokusei94)
                {
                    return;
                }
                this.Buf[97] = (byte)Reference.SeichouTypeJoukenNameTbl.GetIDByName(value);
                this.WriteData();
                this.OnPropertyChanged("Tokusei94");
            }
        }
        public string Tokusei95
        {
            get { return Reference.SeichouTypeJoukenNameTbl[(sbyte)this.Buf[98]]; }

            set
            {
                if (value == this.Tokusei95)
                {
                    return;
                }
                this.Buf[98] = (byte)Reference.SeichouTypeJoukenNameTbl.GetIDByName(value);
                this.WriteData();
                this.OnPropertyChanged("Tokusei95");
            }
        }
        public string Tokusei96
        {
            get { return Reference.SeichouTypeJoukenNameTbl[(sbyte)this.Buf[99]]; }

            set
            {
                if (value == this.Tokusei96)
                {
                    return;
                }
                this.Buf[99] = (byte)Reference.SeichouTypeJoukenNameTbl.GetIDByName(value);
                this.WriteData();
                this.OnPropertyChanged("Tokusei96");
            }
        }
        public string Tokusei97
        {
            get { return Reference.SeichouTypeJoukenNameTbl[(sbyte)this.Buf[100]]; }

            set
            {
                if (value == this.Tokusei97)
                {
                    return;
                }
                this.Buf[100] = (byte)Reference.SeichouTypeJoukenNameTbl.GetIDByName(value);
                this.WriteData();
                this.OnPropertyChanged("Tokusei97");
            }
        }
        /// <summary>
        /// Tokusei98 uses Buf[101], under header "65", the highest index any property touches. The
        /// getters therefore need Buf to hold at least 102 bytes, or reading Tokusei98 throws
        /// IndexOutOfRangeException.
        /// </summary>
        public string Tokusei98
        {
            get { return Reference.SeichouTypeJoukenNameTbl[(sbyte)this.Buf[101]]; }

            set
            {
                if (value == this.Tokusei98)
                {
                    return;
                }
                this.Buf[101] = (byte)Reference.SeichouTypeJoukenNameTbl.GetIDByName(value);
                this.WriteData();
                this.OnPropertyChanged("Tokusei98");
            }
        }


        /// <summary>
        /// The "X8" format pads to eight uppercase hex digits, for example 0x1234 becomes
        /// "00001234". This matches the address column that ToString and BufToString write.
        /// </summary>
        public string AddressHex { get { return this.Address.ToString("X8"); } }
        /// <summary>
        /// The name comes from ID alone and never from Buf, so editing trait bytes never changes
        /// it.
        /// </summary>
        public string Name { get { return Reference.SEICHOU_TYPE_NAME[this.ID]; } }
        #endregion
        #region メソッド

        /// <summary>
        /// The address and ID are passed in by the caller and not checked here; the only read of
        /// the process happens during construction.
        /// </summary>
        public SeichouType(int address, int id)
        {
            this.ID = id;
            this.Address = address;
            // This has to come after the Address assignment, because SetData reads from
            // this.Address; called earlier, it would read from address 0.
            this.SetData();
        }

        /// <summary>
        /// Reads SeichouTypeTable.Size bytes starting at Address through Process.Handle and
        /// replaces Buf with them. Only the constructor calls it, so Buf is a snapshot, and changes
        /// the process makes later show up only in a new instance.
        /// </summary>
        private void SetData()
        {
            this.Buf = Tool.Debug.ReadProcessMemory(Process.Handle, this.Address, SeichouTypeTable.Size);
        }

        /// <summary>
        /// Sends the entire Buf to Address in one call, so the bytes written are exactly the ones
        /// SetData read, plus whatever setters or outside code have changed since.
        /// </summary>
        private void WriteData()
        {
            // When Process.Open returns a zero handle, the method returns without writing. By then
            // the calling setter has already patched Buf, and it still raises its notice
            // afterwards.
            if (Process.Open() == IntPtr.Zero)
            {
                return;
            }

            // The write uses Process.Handle, read after the Open call above, rather than the value
            // Open returned.
            Tool.Debug.WriteProcessMemory(Process.Handle, this.Address, this.Buf);
        }
        #endregion

        #region event
        /// <summary>
        /// This static overload has an empty body, so calling it has no effect. It is separate from
        /// the instance OnPropertyChanged(string) that the setters call; the two differ only by
        /// parameter list.
        /// </summary>
        public static void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // do nothing
        }

        /// <summary>
        /// Raised by every Tokusei setter after a successful name change, with the property name as
        /// the argument; the lines above show no other source.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Protected virtual, so a subclass can override it and still receive each notice the
        /// setters raise.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            // Copying the delegate to a local first means the null check and the call use the same
            // value, even if a subscriber detaches in between.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Builds the header row for ToString: "ID", the address label, "MAGIC", then one two-digit
        /// hex offset per byte from 4 to SeichouTypeTable.Size - 1. The headers line up with
        /// ToString's cells whenever Buf holds exactly Size bytes.
        /// </summary>
        public static string GetTitle()
        {
            string str = string.Empty;
            const char delim = '\t';

            str += "ID" + delim;
            str += "アドレス" + delim;
            str += "MAGIC" + delim;

            // The loop starts at 4 because bytes 0–3 already appear as the single MAGIC column;
            // offset 4 is headed "04" and offset 101 is headed "65".
            for (int i = 4; i < SeichouTypeTable.Size; i++)
            {
                str += i.ToString("X2") + delim;
            }

            // Every piece appended ends with a tab, so removing the last character drops only the
            // trailing delimiter. The three fixed headers mean the string is never empty here.
            str = str.Remove(str.Length - 1);

            return str;
        }

        /// <summary>
        /// Builds one data row that matches GetTitle: decimal ID, zero-padded hex address,
        /// hyphenated Magic, then one cell per byte from index 4 to the end of Buf.
        /// </summary>
        public override string ToString()
        {
            string str = string.Empty;
            const string delim = "\t";

            str += this.ID + delim;
            str += string.Format("{0:X8}", this.Address) + delim;
            str += this.Magic + delim;

            // This loop is bounded by Buf.Length rather than SeichouTypeTable.Size, so the cell
            // count follows what was actually read. The columns line up with GetTitle only when
            // the two are equal.
            for (int i = 4; i < this.Buf.Length; i++)
            {
                // A zero byte becomes an empty cell but still adds its tab, so later columns do
                // not shift; for example 0x00 gives "" and 0x1F gives "1F".
                str += this.Buf[i] != 0 ? this.Buf[i].ToString("X2") + delim : delim;
            }

            // Drops the tab after the last cell. Even if Buf held only four bytes, the tab after
            // Magic would be the one removed.
            str = str.Remove(str.Length - 1);

            return str;
        }

        /// <summary>
        /// Dumps the whole buffer, including bytes 0–3, after the ID and address cells and without
        /// a Magic cell, so it does not line up with GetTitle's columns. A type of 1 selects hex;
        /// any other value selects decimal.
        /// </summary>
        public string BufToString(int type)
        {
            string str = string.Empty;
            const string delim = "\t";

            str += this.ID + delim;
            str += string.Format("{0:X8}", this.Address) + delim;

            // Iterates over every byte from index 0, so a 102-byte buffer produces 104 cells in
            // total.
            foreach (var b in this.Buf)
            {
                // Hex output always has two digits, so 0x05 prints as "05". Zero bytes are printed
                // rather than left blank, unlike in ToString.
                if (type == 1)
                {
                    str += string.Format("{0:X2}", b) + delim;
                }
                else
                {
                    // Decimal output has no padding and is unsigned, so 255 prints as "255", not
                    // -1 as the Tokusei getters would index it.
                    str += b + delim;
                }
            }

            // The ID and address cells already end with a tab, so there is always a trailing
            // delimiter to remove, even when Buf is empty.
            str = str.Remove(str.Length - 1);

            return str;
        }
        #endregion
    }
}
