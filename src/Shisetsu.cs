/*
 * Wraps one facility record of the game as a byte buffer copied from the game's process memory,
 * and exposes its fields as WPF-bindable properties at fixed offsets. The constructor reads the
 * record once into Buf. Every getter decodes straight from Buf. Every setter patches Buf, writes
 * the whole buffer back to the same address through WriteData, then raises PropertyChanged. The
 * prerequisite-facility name is resolved through Reference.ShisetsuTbl, so that table must exist
 * before ZenteiShisetsuName or ToString is used. GetTitle, ToString and BufToString turn a record
 * into tab-separated text rows for export.
 */
using System;
using System.ComponentModel;
using Tool;

namespace N14
{
	public class Shisetsu : INotifyPropertyChanged
	{
		#region プロパティ

		/// <summary>
		/// Raw copy of the record, ShisetsuTable.Size bytes long. All properties below read and
		/// write it by fixed offset, so it must be at least 0xF4 bytes for Byte_F3 to be in range.
		/// </summary>
		public byte[] Buf { get; private set; }

		/// <summary>
		/// Position of the record in the table, starting at 0; ShisetsuTable passes its loop index
		/// here.
		/// </summary>
		public int ID { get; private set; }

		/// <summary>
		/// Absolute address of the record inside the game process; both the initial read and every
		/// write target it.
		/// </summary>
		public int Address { get; private set; }
		#region 0

		/// <summary>
		/// First four bytes shown as dash-separated hex pairs, e.g. bytes 01 02 0A FF give
		/// "01-02-0A-FF". This property is read only.
		/// </summary>
		public string Magic
		{
			get { return BitConverter.ToString(Buf, 0, 4); }
		}

		/// <summary>
		/// The text fields sit back to back: Name takes 15 bytes from 0x04, so Yomi begins at 0x13.
		/// HelpText1 begins at 0x2E (0x13 + 27) and HelpText2 at 0x57 (0x2E + 41), and its 85 bytes
		/// end at 0xAC, where Ptr_AC begins.
		/// </summary>
		public string Name
		{
			get { return Text.BytesToString(Buf, 0x04, 15); }
			set
			{
				// Comparing with the decoded current value skips the memory write and the event
				// when a binding pushes back the same text.
				if (value == Name)
					return;
                // An empty entry is refused without touching Buf. The event still fires, so a
                // bound control reads the getter again and shows the stored name instead of the
                // blank.
                if (string.IsNullOrEmpty(value))
                {
                    this.OnPropertyChanged("Name");
                    return;
                }
				// The field width 15 given here matches the span the getter decodes from 0x04.
				byte[] writeBytes = Text.StringToBytes(value, 15);

				writeBytes.CopyTo(Buf, 0x04);
				// Buf is patched first because WriteData sends the whole buffer, not only the
				// changed field.
				WriteData();

				this.OnPropertyChanged("Name");
			}
		}

		public string Yomi
		{
			get { return Text.BytesToString(Buf, 0x13, 27); }
			set
			{
				if (value == Yomi)
					return;
                if (string.IsNullOrEmpty(value))
                {
                    this.OnPropertyChanged("Yomi");
                    return;
                }
				// The width 27 must match the getter and the gap up to HelpText1 at 0x2E.
				byte[] writeBytes = Text.StringToBytes(value, 27);

				writeBytes.CopyTo(Buf, 0x13);
				WriteData();

				this.OnPropertyChanged("Yomi");
			}
		}

		public string HelpText1
		{
			get { return Text.BytesToString(Buf, 0x2E, 41); }
			set
			{
				if (value == HelpText1)
					return;
                if (string.IsNullOrEmpty(value))
                {
                    this.OnPropertyChanged("HelpText1");
                    return;
                }
				byte[] writeBytes = Text.StringToBytes(value, 41);

				writeBytes.CopyTo(Buf, 0x2E);
				WriteData();

				this.OnPropertyChanged("HelpText1");
			}
		}

		public string HelpText2
		{
			// This is the longest text field; ToString joins it to HelpText1 in a single cell.
			get { return Text.BytesToString(Buf, 0x57, 85); }
			set
			{
				if (value == HelpText2)
					return;
                if (string.IsNullOrEmpty(value))
                {
                    this.OnPropertyChanged("HelpText2");
                    return;
                }
				byte[] writeBytes = Text.StringToBytes(value, 85);

				writeBytes.CopyTo(Buf, 0x57);
				WriteData();

				this.OnPropertyChanged("HelpText2");
			}
		}
		#endregion 0
		#region 1

		/// <summary>
		/// Three read-only 32-bit values at 0xAC, 0xB0 and 0xB4; the matching Ptr_...h properties
		/// show them as eight-digit hex.
		/// </summary>
		public int Ptr_AC
		{
			get { return BitConverter.ToInt32(Buf, 0xAC); }
		}

		public int Ptr_B0
		{
			get { return BitConverter.ToInt32(Buf, 0xB0); }
		}

		public int Ptr_B4
		{
			get { return BitConverter.ToInt32(Buf, 0xB4); }
		}

		/// <summary>
		/// The 32-bit fields use BitConverter in the machine's byte order, so a value of 100 stored
		/// at 0xB8 occupies bytes 64 00 00 00 on x86.
		/// </summary>
		public int Int32_B8
		{
			get { return BitConverter.ToInt32(Buf, 0xB8); }
			set
			{
				if (value == Int32_B8)
					return;

				BitConverter.GetBytes(value).CopyTo(Buf, 0xB8);
				WriteData();

				this.OnPropertyChanged("Int32_B8");
			}
		}

		public int Int32_BC
		{
			get { return BitConverter.ToInt32(Buf, 0xBC); }
			set
			{
				if (value == Int32_BC)
					return;

				BitConverter.GetBytes(value).CopyTo(Buf, 0xBC);
				WriteData();

				this.OnPropertyChanged("Int32_BC");
			}
		}

		public int Int32_C0
		{
			get { return BitConverter.ToInt32(Buf, 0xC0); }
			set
			{
				if (value == Int32_C0)
					return;

				BitConverter.GetBytes(value).CopyTo(Buf, 0xC0);
				WriteData();

				this.OnPropertyChanged("Int32_C0");
			}
		}

		public int Int32_C4
		{
			get { return BitConverter.ToInt32(Buf, 0xC4); }
			set
			{
				if (value == Int32_C4)
					return;

				BitConverter.GetBytes(value).CopyTo(Buf, 0xC4);
				WriteData();

				this.OnPropertyChanged("Int32_C4");
			}
		}

		public int Int32_C8
		{
			get { return BitConverter.ToInt32(Buf, 0xC8); }
			set
			{
				if (value == Int32_C8)
					return;

				BitConverter.GetBytes(value).CopyTo(Buf, 0xC8);
				WriteData();

				this.OnPropertyChanged("Int32_C8");
			}
		}

		public int Int32_CC
		{
			get { return BitConverter.ToInt32(Buf, 0xCC); }
			set
			{
				if (value == Int32_CC)
					return;

				BitConverter.GetBytes(value).CopyTo(Buf, 0xCC);
				WriteData();

				this.OnPropertyChanged("Int32_CC");
			}
		}

		public int Int32_D0
		{
			get { return BitConverter.ToInt32(Buf, 0xD0); }
			set
			{
				if (value == Int32_D0)
					return;

				BitConverter.GetBytes(value).CopyTo(Buf, 0xD0);
				WriteData();

				this.OnPropertyChanged("Int32_D0");
			}
		}

		/// <summary>
		/// Holds the address of another record in the facility table, or 0 for none;
		/// ZenteiShisetsuName translates it to and from a name.
		/// </summary>
		public int ZenteiShisetsuAddress
		{
			get { return BitConverter.ToInt32(Buf, 0xD4); }
			set
			{
				if (value == ZenteiShisetsuAddress) 
					return;
				BitConverter.GetBytes(value).CopyTo(Buf, 0xD4);
				WriteData();

				this.OnPropertyChanged("ZenteiShisetsuAddress");
			}
		}

		/// <summary>
		/// 16-bit fields live at 0xD8, 0xDA, 0xDC and 0xDE with a range of -32768 to 32767. A
		/// negative value is stored as its two's-complement bytes.
		/// </summary>
		public short Taikyuu
		{
			get { return BitConverter.ToInt16(Buf, 0xD8); }
			set
			{
				if (value == Taikyuu)
					return;

				BitConverter.GetBytes(value).CopyTo(Buf, 0xD8);
				WriteData();

				this.OnPropertyChanged("Taikyuu");
			}
		}

		public short Hiyou
		{
			get { return BitConverter.ToInt16(Buf, 0xDA); }
			set
			{
				if (value == Hiyou)
					return;

				BitConverter.GetBytes(value).CopyTo(Buf, 0xDA);
				WriteData();

				this.OnPropertyChanged("Hiyou");
			}
		}

		public short Int16_DC
		{
			get { return BitConverter.ToInt16(Buf, 0xDC); }
			set
			{
				if (value == Int16_DC)
					return;

				BitConverter.GetBytes(value).CopyTo(Buf, 0xDC);
				WriteData();

				this.OnPropertyChanged("Int16_DC");
			}
		}

		public short Int16_DE
		{
			get { return BitConverter.ToInt16(Buf, 0xDE); }
			set
			{
				if (value == Int16_DE)
					return;

				BitConverter.GetBytes(value).CopyTo(Buf, 0xDE);
				WriteData();

				this.OnPropertyChanged("Int16_DE");
			}
		}

		/// <summary>
		/// The single-byte fields from 0xE0 to 0xEF (except 0xEB) and from 0xF1 to 0xF3 read and
		/// write Buf directly, with a range of 0 to 255.
		/// </summary>
		public byte Byte_E0
		{
			get { return Buf[0xE0]; }
			set
			{
				if (value == Byte_E0)
					return;

				Buf[0xE0] = value;
				WriteData();

				this.OnPropertyChanged("Byte_E0");
			}
		}

		public byte Byte_E1
		{
			get { return Buf[0xE1]; }
			set
			{
				if (value == Byte_E1)
					return;
				
				Buf[0xE1] = value;
				WriteData();

				this.OnPropertyChanged("Byte_E1");
			}
		}

		public byte Byte_E2
		{
			get { return Buf[0xE2]; }
			set
			{
				if (value == Byte_E2)
					return;

				Buf[0xE2] = value;
				WriteData();

				this.OnPropertyChanged("Byte_E2");
			}
		}

		public byte Byte_E3
		{
			get { return Buf[0xE3]; }
			set
			{
				if (value == Byte_E3)
					return;

				Buf[0xE3] = value;
				WriteData();

				this.OnPropertyChanged("Byte_E3");
			}
		}

		public byte Byte_E4
		{
			get { return Buf[0xE4]; }
			set
			{
				if (value == Byte_E4)
					return;

				Buf[0xE4] = value;
				WriteData();

				this.OnPropertyChanged("Byte_E4");
			}
		}

		public byte Byte_E5
		{
			get { return Buf[0xE5]; }
			set
			{
				if (value == Byte_E5)
					return;
			
				Buf[0xE5] = value;
				WriteData();

				this.OnPropertyChanged("Byte_E5");
			}
		}

		public byte Byte_E6
		{
			get { return Buf[0xE6]; }
			set
			{
				if (value == Byte_E6)
					return;

				Buf[0xE6] = value;
				WriteData();

				this.OnPropertyChanged("Byte_E6");
			}
		}

		public byte Byte_E7
		{
			get { return Buf[0xE7]; }
			set
			{
				if (value == Byte_E7)
					return;

				Buf[0xE7] = value;
				WriteData();

				this.OnPropertyChanged("Byte_E7");
			}
		}

		public byte Byte_E8
		{
			get { return Buf[0xE8]; }
			set
			{
				if (value == Byte_E8)
					return;

				Buf[0xE8] = value;
				WriteData();

				this.OnPropertyChanged("Byte_E8");
			}
		}

		public byte Byte_E9
		{
			get { return Buf[0xE9]; }
			set
			{
				if (value == Byte_E9)
					return;

				Buf[0xE9] = value;
				WriteData();

				this.OnPropertyChanged("Byte_E9");
			}
		}

		public byte Byte_EA
		{
			get { return Buf[0xEA]; }
			set
			{
				if (value == Byte_EA)
					return;

				Buf[0xEA] = value;
				WriteData();

				this.OnPropertyChanged("Byte_EA");
			}
		}

		/// <summary>
		/// This is the only signed byte: the cast maps a stored 0xFF to -1 and 0x80 to -128, and
		/// writing -1 stores 0xFF.
		/// </summary>
		public sbyte SByte_EB
		{
			get { return (sbyte)Buf[0xEB]; }
			set
			{
				if (value == SByte_EB)
					return;

				Buf[0xEB] = (byte)value;
				WriteData();

				this.OnPropertyChanged("SByte_EB");
			}
		}

		public byte Byte_EC
		{
			get { return Buf[0xEC]; }
			set
			{
				if (value == Byte_EC)
					return;

				Buf[0xEC] = value;
				WriteData();

				this.OnPropertyChanged("Byte_EC");
			}
		}

		public byte Byte_ED
		{
			get { return Buf[0xED]; }
			set
			{
				if (value == Byte_ED)
					return;

				Buf[0xED] = value;
				WriteData();

				this.OnPropertyChanged("Byte_ED");
			}
		}

		public byte Byte_EE
		{
			get { return Buf[0xEE]; }
			set
			{
				if (value == Byte_EE)
					return;

				Buf[0xEE] = value;
				WriteData();

				this.OnPropertyChanged("Byte_EE");
			}
		}

		public byte Byte_EF
		{
			get { return Buf[0xEF]; }
			set
			{
				if (value == Byte_EF)
					return;

				Buf[0xEF] = value;
				WriteData();

				this.OnPropertyChanged("Byte_EF");
			}
		}

		/// <summary>
		/// Byte 0xF0 holds eight flags; B0_F0 to B7_F0 each address one bit through MyBitConverter,
		/// with bit index 0 to 7.
		/// </summary>
		public bool B0_F0
		{
			get { return MyBitConverter.ToBool(Buf, 0xF0, 0); }
			set
			{
				if (value.Equals(B0_F0))
					return;
				// Passes 1 or 0 as the value at bit 0 of byte 0xF0, with a width of 1.
				MyBitConverter.IntoBytes(value ? 1 : 0, Buf, 0xF0, 0, 1);
				WriteData();
				
				this.OnPropertyChanged("B0_F0");
			}
		}

        /// <summary>
        /// B1_F0, B2_F0 and B3_F0 are checked in this order by ShisetsuTable.GetKukakuTypeByID and
        /// decide which records enter KukakuyouNameArray.
        /// </summary>
        public bool B1_F0
        {
            get { return MyBitConverter.ToBool(Buf, 0xF0, 1); }
            set
            {
                if (value.Equals(B1_F0))
                    return;
                MyBitConverter.IntoBytes(value ? 1 : 0, Buf, 0xF0, 1, 1);
                WriteData();

                this.OnPropertyChanged("B1_F0");
            }
        }

        public bool B2_F0
        {
            get { return MyBitConverter.ToBool(Buf, 0xF0, 2); }
            set
            {
                if (value.Equals(B2_F0))
                    return;
                MyBitConverter.IntoBytes(value ? 1 : 0, Buf, 0xF0, 2, 1);
                WriteData();

                this.OnPropertyChanged("B2_F0");
            }
        }

        public bool B3_F0
        {
            get { return MyBitConverter.ToBool(Buf, 0xF0, 3); }
            set
            {
                if (value.Equals(B3_F0))
                    return;
                MyBitConverter.IntoBytes(value ? 1 : 0, Buf, 0xF0, 3, 1);
                WriteData();

                this.OnPropertyChanged("B3_F0");
            }
        }

        public bool B4_F0
        {
            get { return MyBitConverter.ToBool(Buf, 0xF0, 4); }
            set
            {
                if (value.Equals(B4_F0))
                    return;
                MyBitConverter.IntoBytes(value ? 1 : 0, Buf, 0xF0, 4, 1);
                WriteData();

                this.OnPropertyChanged("B4_F0");
            }
        }

        public bool B5_F0
        {
            get { return MyBitConverter.ToBool(Buf, 0xF0, 5); }
            set
            {
                if (value.Equals(B5_F0))
                    return;
                MyBitConverter.IntoBytes(value ? 1 : 0, Buf, 0xF0, 5, 1);
                WriteData();

                this.OnPropertyChanged("B5_F0");
            }
        }

        public bool B6_F0
        {
            get { return MyBitConverter.ToBool(Buf, 0xF0, 6); }
            set
            {
                if (value.Equals(B6_F0))
                    return;
                MyBitConverter.IntoBytes(value ? 1 : 0, Buf, 0xF0, 6, 1);
                WriteData();

                this.OnPropertyChanged("B6_F0");
            }
        }

        public bool B7_F0
        {
            get { return MyBitConverter.ToBool(Buf, 0xF0, 7); }
            set
            {
                if (value.Equals(B7_F0))
                    return;
                MyBitConverter.IntoBytes(value ? 1 : 0, Buf, 0xF0, 7, 1);
                WriteData();

                this.OnPropertyChanged("B7_F0");
            }
        }

        /// <summary>
        /// These are the last three single-byte fields. ToString prints 0xF1 onward as raw hex
        /// cells rather than through these properties.
        /// </summary>
        public byte Byte_F1
        {
            get { return Buf[0xF1]; }
            set
            {
                if (value == Byte_F1)
                    return;

                Buf[0xF1] = value;
                WriteData();

                this.OnPropertyChanged("Byte_F1");
            }
        }

        public byte Byte_F2
        {
            get { return Buf[0xF2]; }
            set
            {
                if (value == Byte_F2)
                    return;

                Buf[0xF2] = value;
                WriteData();

                this.OnPropertyChanged("Byte_F2");
            }
        }

        public byte Byte_F3
        {
            get { return Buf[0xF3]; }
            set
            {
                if (value == Byte_F3)
                    return;

                Buf[0xF3] = value;
                WriteData();

                this.OnPropertyChanged("Byte_F3");
            }
        }

		#endregion 1
		#region 2

		/// <summary>
		/// Gives the record address as eight-digit uppercase hex, e.g. 0x1A2B0 gives "0001A2B0".
		/// </summary>
		public string AddressHex
		{
			get { return Address.ToString("X8"); }
		}

		/// <summary>
		/// Resolves the record at ZenteiShisetsuAddress to its name. An address of 0 gives an empty
		/// string, and an address not found in the table gives its hex text.
		/// </summary>
		public string ZenteiShisetsuName
		{
		    get { return Reference.ShisetsuTbl.GetNameByAddress(ZenteiShisetsuAddress); }
		    set
			{
                if (value == ZenteiShisetsuName)
					return;

                // An unknown name yields address 0, which the getter then shows as empty.
                // Assigning the address also writes memory and raises the ZenteiShisetsuAddress
                // event before this one.
                ZenteiShisetsuAddress = Reference.ShisetsuTbl.GetAddressByName(value);

				this.OnPropertyChanged("ZenteiShisetsuName");
			}
		}

        /// <summary>
        /// Hex text of Ptr_AC, e.g. 0 shows as "00000000"; ToString leaves such zero values blank
        /// instead.
        /// </summary>
        public string Ptr_ACh
		{
			get { return Ptr_AC.ToString("X8"); }
		}

        public string Ptr_B0h
        {
            get { return Ptr_B0.ToString("X8"); }
        }

        public string Ptr_B4h
        {
            get { return Ptr_B4.ToString("X8"); }
        }
		#endregion 2
		#endregion プロパティ

		/// <summary>
		/// Reads game memory at construction time. SetData is called nowhere else, so later changes
		/// the game makes to the record are not reflected in Buf.
		/// </summary>
		public Shisetsu(int address, int id)
		{
			ID = id;
			Address = address;
			SetData();
		}

		private void SetData()
		{
		    // Copies ShisetsuTable.Size bytes starting at Address into a new Buf.
		    Buf = Debug.ReadProcessMemory(Process.Handle, Address, ShisetsuTable.Size);
		}

		private void WriteData()
		{
            // Process.Open is called before every write; when it returns a zero pointer, the write
            // to the game is skipped.
            IntPtr ipBuf = Process.Open();
            if (ipBuf == IntPtr.Zero)
                return;
			// Writes the full buffer, so each setter rewrites every byte of the record from Buf's
			// contents.
			Debug.WriteProcessMemory(Process.Handle, Address, Buf);
		}

		/// <summary>
		/// Attached by ShisetsuTable.SetDataArray to every record as a PropertyChanged handler; its
		/// body is empty.
		/// </summary>
		public static void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
		{ }
		#region INotifyPropertyChangedメンバ

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Copies the delegate to a local before the null check, so a handler removed between the
		/// check and the call is still invoked safely from the copy.
		/// </summary>
		protected virtual void OnPropertyChanged(String propertyName)
		{
			PropertyChangedEventHandler handler = PropertyChanged;
			if (null != handler)
				handler(this, new PropertyChangedEventArgs(propertyName));
		}

		#endregion INotifyPropertyChangedメンバ

		/// <summary>
		/// Builds the header row for the export as tab-separated column names. The loops name raw
		/// byte columns by hex offset, e.g. B8 through D3, and b7 down to b0 for the bits of 0xF0.
		/// </summary>
		public static string GetTitle()
		{
			string title = string.Empty;
			char tab = '\t';
			title += "ID" + tab;
			title += "アドレス" + tab;
			title += "MAGIC" + tab;
			title += "名" + tab;
			title += "読み" + tab;
			title += "Help" + tab;
			title += "Ptr_AC" + tab;
			title += "Ptr_B0" + tab;
			title += "Ptr_B4" + tab;
			for (int i = 0xB8; i < 0xD4; i++)
				title += i.ToString("X2") + tab;
			title += "前提施設" + tab;
			title += "数値" + tab;
			title += "費用" + tab;
			for (int i = 0xDC; i < 0xDE; i++)
				title += i.ToString("X2") + tab;
			title += "Int16_DE" + tab;
			title += "I1_E0" + tab;
			title += "I1_E1" + tab;
			title += "I1_E2" + tab;
			title += "I1_E3" + tab;
			title += "I1_E4" + tab;
			title += "人口" + tab;
			title += "I1_E6" + tab;
			title += "I1_E7" + tab;
			title += "I1_E8" + tab;
			title += "I1_E9" + tab;
			title += "I1_EA" + tab;
			title += "創造性" + tab;
			title += "I1_EC" + tab;
			title += "I1_ED" + tab;
			title += "I1_EE" + tab;
			title += "I1_EF" + tab;
			title += "BF1_F0" + tab;
			for (int i = 7; i >= 0; i--)
				title += "b" + i + tab;
			for (int i = 0xF1; i < ShisetsuTable.Size; i++)
				title += i.ToString("X2") + tab;
			// Drops the trailing tab left after the last column.
			title = title.Remove(title.Length - 1);
			return title;
		}

		/// <summary>
		/// Builds one export row per record. Fields are decoded through the properties, except the
		/// ranges emitted as raw bytes in hex.
		/// </summary>
		public override string ToString()
		{
			string Data = string.Empty;
			string tab = "\t";
			Data += ID + tab;
			Data += string.Format("{0:X8}", Address) + tab;
			Data += Magic + tab;
			Data += Name + tab;
			Data += Yomi + tab;
			// HelpText2, when present, is joined with a literal backslash-n rather than a line
			// break, so the row stays on one line and in one cell.
			Data += HelpText1 + (string.IsNullOrEmpty(HelpText2) ? tab : "\\n" + HelpText2 + tab);
			// A zero value leaves the cell empty instead of printing 00000000.
			Data += Ptr_AC != 0 ? string.Format("{0:X8}", Ptr_AC) + tab : tab;
            Data += Ptr_B0 != 0 ? string.Format("{0:X8}", Ptr_B0) + tab : tab;
			Data += Ptr_B4 != 0 ? string.Format("{0:X8}", Ptr_B4) + tab : tab;
            // The seven 32-bit fields from 0xB8 come out byte by byte as 28 cells, e.g. 100 at
            // 0xB8 gives 64, 00, 00, 00.
            for (int i = 0xB8; i < 0xD4; i++)
				Data += Buf[i].ToString("X2") + tab;
			// Depends on Reference.ShisetsuTbl to turn the stored address into a name.
			Data += ZenteiShisetsuName + tab;
			Data += Taikyuu + tab;
			Data += Hiyou + tab;
			for (int i = 0xDC; i < 0xDE; i++)
				Data += Buf[i].ToString("X2") + tab;
			Data += Int16_DE + tab;
			for (int i = 0xE0; i < 0xF0; i++)
				Data += (i == 0xEB ? SByte_EB.ToString() : Buf[i].ToString()) + tab;
			Data += Buf[0xF0].ToString("X2") + tab;
			// The bits of byte 0xF0 are printed from bit 7 down to bit 0, each as an integer.
			for (int i = 7; i >= 0; i--)
				Data += MyBitConverter.ToInt32(Buf, 0xF0, i) + tab;
			// Runs to Buf.Length, i.e. ShisetsuTable.Size, so every byte after 0xF0 gets its own
			// hex cell.
			for (int i = 0xF1; i < Buf.Length; i++)
				Data += Buf[i].ToString("X2") + tab;

			Data = Data.Remove(Data.Length - 1);

			return Data;
		}

		/// <summary>
		/// Dumps the whole buffer after the ID and address cells. Type 1 prints each byte as two
		/// hex digits and any other type as decimal, e.g. 200 becomes C8 or 200.
		/// </summary>
		public string BufToString(int type)
		{
			string Data = string.Empty;
			char tab = '\t';
			Data += ID.ToString() + tab;
			Data += string.Format("{0:X8}", Address) + tab;
			foreach (byte b in Buf)
			{
				if (type == 1)
					Data += string.Format("{0:X2}", b) + tab;

				else
					Data += b.ToString() + tab;
			}
			Data = Data.Remove(Data.Length - 1);

			return Data;
		}

	}
}
