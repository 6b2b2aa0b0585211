/*
 * Wraps one trait record that lives in another process's memory as a set of bindable properties
 * over a private byte copy. The constructor reads the record once into Buf. Every getter decodes
 * from that copy, and every setter patches Buf at a fixed offset, pushes the whole buffer back
 * through WriteData, then raises PropertyChanged so bound controls read it again. Related-trait,
 * Kaku and Keitou names are resolved through lookup tables in Reference, so those getters need the
 * tables filled before binding. GetTitle, ToString and BufToString turn the same buffer into
 * tab-separated rows for export.
 */
using System;
using System.ComponentModel;
using Tool;

namespace N14
{
	/// <summary>
	/// The properties use offsets 0x00 to 0xF3, so Buf must hold at least 0xF4 bytes or the later
	/// getters throw. The layout is 4 bytes Magic, Name at 0x04 (13 bytes), Yomi at 0x11 (21),
	/// HelpText1 at 0x26 (81), HelpText2 at 0x77 (41), two 4-byte addresses at 0xA0 and 0xA4,
	/// KakuID at 0xA8, KeitouID at 0xA9, then signed bytes 0xAA through 0xF3. Each field ends
	/// exactly where the next begins.
	/// </summary>
	public class Tokusei : INotifyPropertyChanged
	{
		/// <summary>
		/// Local copy of the record, filled only by SetData and never read again from the process,
		/// so changes the game makes after construction are not seen until a new Tokusei is built.
		/// </summary>
		public byte[] Buf { get; private set; }
		/// <summary>
		/// Position supplied by the caller; it plays no part in reading or writing and only fills
		/// the first export column.
		/// </summary>
		public int ID { get; private set; }
		/// <summary>
		/// The read and every write use this address, and the related-trait setters compare against
		/// it to refuse self-references.
		/// </summary>
		public int Address { get; private set; }						// 特性アドレス
		/// <summary>
		/// BitConverter.ToString joins hex pairs with hyphens, so bytes 0A 1B 2C 3D give
		/// "0A-1B-2C-3D".
		/// </summary>
		public string Magic { get { return BitConverter.ToString(Buf, 0, 4); } }
		/// <summary>
		/// Name, Yomi and the two help texts share one setter shape: unchanged input does nothing,
		/// empty input only notifies, and anything else is encoded into its fixed slot, written and
		/// notified.
		/// </summary>
		public string Name {											// 特性名
			get { return Text.BytesToString(Buf, 0x04, 13); }
			set {
				if (Name == value) return;
				// An empty entry is never written. Raising PropertyChanged anyway makes the bound
				// control read the getter again and show the stored text instead of the blank.
				if (string.IsNullOrEmpty(value)) {
					OnPropertyChanged("Name");
					return;
				}
				// The returned array is copied whole, so its length decides how many bytes are
				// overwritten. 0x04 + 13 = 0x11, where Yomi starts, so more than 13 bytes would
				// overwrite Yomi.
				byte[] newBytes = Text.StringToBytes(value, 13);
				newBytes.CopyTo(Buf, 0x04);
				// The process is updated before listeners are notified, so anything that reads on
				// notification sees the new value.
				WriteData();
				OnPropertyChanged("Name");
			}
		}
		/// <summary>
		/// Same pattern as Name over 21 bytes at 0x11, ending exactly where HelpText1 begins at
		/// 0x26.
		/// </summary>
		public string Yomi {										// 特性読み
			get { return Text.BytesToString(Buf, 0x11, 21); }
			set {
				if (Yomi == value) return;
				if (string.IsNullOrEmpty(value)) {
					OnPropertyChanged("Yomi");
					return;
				}
				byte[] newBytes = Text.StringToBytes(value, 21);
				newBytes.CopyTo(Buf, 0x11);
				WriteData();
				OnPropertyChanged("Yomi");
			}
		}
		/// <summary>
		/// 0x51 in the getter and 81 in the setter are the same length; the field spans 0x26 to
		/// 0x76.
		/// </summary>
		public string HelpText1 {										// ヘルプテキスト
			get { return Text.BytesToString(Buf, 0x26, 0x51); }
			set {
				if (HelpText1 == value) return;
				if (string.IsNullOrEmpty(value)) {
					OnPropertyChanged("HelpText1");
					return;
				}
				byte[] newBytes = Text.StringToBytes(value, 81);
				newBytes.CopyTo(Buf, 0x26);
				WriteData();
				OnPropertyChanged("HelpText1");
			}
		}
		/// <summary>
		/// 41 bytes at 0x77 end at 0x9F, just before the first address field at 0xA0.
		/// </summary>
		public string HelpText2 {
			get { return Text.BytesToString(Buf, 0x77, 41); }
			set {
				if (HelpText2 == value) return;
				if (string.IsNullOrEmpty(value)) {
					OnPropertyChanged("HelpText2");
					return;
				}
				byte[] newBytes = Text.StringToBytes(value, 41);
				newBytes.CopyTo(Buf, 0x77);
				WriteData();
				OnPropertyChanged("HelpText2");
			}
		}
		/// <summary>
		/// Stored as a 4-byte int at 0xA0; KaiTokuseiName and KaiTokuseiID are both derived from
		/// it.
		/// </summary>
		public int KaiTokuseiAddress {								// 下位特性(00A0)
			get { return BitConverter.ToInt32(Buf, 0xA0); }
			set {
				// A value equal to this record's own Address is ignored without notification, so a
				// trait can never be made to point at itself.
				if (value == KaiTokuseiAddress || value == Address) return;
				BitConverter.GetBytes(value).CopyTo(Buf, 0xA0);
				WriteData();
				OnPropertyChanged("KaiTokuseiAddress");
				// The name getter depends on this address, so it is notified too, or its bound
				// control would keep showing the old name.
				OnPropertyChanged("KaiTokuseiName");
			}
		}
		/// <summary>
		/// Mirrors KaiTokuseiAddress at 0xA4, with the same self-reference refusal and the paired
		/// HanTokuseiName notification.
		/// </summary>
		public int HanTokuseiAddress {								// 反特性(00A4)
			get { return BitConverter.ToInt32(Buf, 0xA4); }
			set {
				if (value == HanTokuseiAddress || value == Address) return;
				BitConverter.GetBytes(value).CopyTo(Buf, 0xA4);
				WriteData();
				OnPropertyChanged("HanTokuseiAddress");
				OnPropertyChanged("HanTokuseiName");
			}
		}
		/// <summary>
		/// Unsigned byte that KakuName uses as the index into TokuseiKakuNameTbl.
		/// </summary>
		public byte KakuID {										// 格ID
			get { return Buf[0xA8]; }
			set {
				if (value == KakuID) return;
				Buf[0xA8] = value;
				WriteData();
				OnPropertyChanged("KakuID");
			}
		}
		/// <summary>
		/// Same as KakuID but at 0xA9, and KeitouName uses it to index TokuseiKeitouNameTbl.
		/// </summary>
		public byte KeitouID {								// 系統
			get { return Buf[0xA9]; }
			set {
				if (value == KeitouID) return;
				Buf[0xA9] = value;
				WriteData();
				OnPropertyChanged("KeitouID");
			}
		}
		#region 相性
		/// <summary>
		/// Each byte from 0xAA to 0xF3 (74 properties) is exposed as a signed value. Every property
		/// carries its offset in its name and has this same getter and setter shape.
		/// </summary>
		public sbyte SByte_AA {
			// The unchecked cast only reinterprets the bits: a stored 0xFF reads as -1 and 0x80 as
			// -128.
			get { return unchecked((sbyte)Buf[0xAA]); }
			set {
				if (value == SByte_AA) return;
				// The reverse reinterpretation on write: -1 is stored as 0xFF and 127 as 0x7F.
				Buf[0xAA] = unchecked((byte)value);
				WriteData();
				OnPropertyChanged("SByte_AA");
			}
		}
		public sbyte SByte_AB {
			get { return unchecked((sbyte)Buf[0xAB]); }
			set {
				if (value == SByte_AB) return;
				Buf[0xAB] = unchecked((byte)value);
				WriteData();
				OnPropertyChanged("SByte_AB");
			}
		}
		public sbyte SByte_AC {
			get { return unchecked((sbyte)Buf[0xAC]); }
			set {
				if (value == SByte_AC) return;
				Buf[0xAC] = unchecked((byte)value);
				WriteData();
				OnPropertyChanged("SByte_AC");
			}
		}
		public sbyte SByte_AD {
			get { return unchecked((sbyte)Buf[0xAD]); }
			set {
				if (value == SByte_AD) return;
				Buf[0xAD] = unchecked((byte)value);
				WriteData();
				OnPropertyChanged("SByte_AD");
			}
		}
		public sbyte SByte_AE {
			get { return unchecked((sbyte)Buf[0xAE]); }
			set {
				if (value == SByte_AE) return;
				Buf[0xAE] = unchecked((byte)value);
				WriteData();
				OnPropertyChanged("SByte_AE");
			}
		}
		public sbyte SByte_AF {
			get { return unchecked((sbyte)Buf[0xAF]); }
			set {
				if (value == SByte_AF) return;
				Buf[0xAF] = unchecked((byte)value);
				WriteData();
				OnPropertyChanged("SByte_AF");
			}
		}
		public sbyte SByte_B0 {
			get { return unchecked((sbyte)Buf[0xB0]); }
			set {
				if (value == SByte_B0) return;
				Buf[0xB0] = unchecked((byte)value);
				WriteData();
				OnPropertyChanged("SByte_B0");
			}
		}
		public sbyte SByte_B1 {
			get { return unchecked((sbyte)Buf[0xB1]); }
			set {
				if (value == SByte_B1) return;
				Buf[0xB1] = unchecked((byte)value);
				WriteData();
				OnPropertyChanged("SByte_B1");
			}
		}
		public sbyte SByte_B2 {
			get { return unchecked((sbyte)Buf[0xB2]); }
			set {
				if (value == SByte_B2) return;
				Buf[0xB2] = unchecked((byte)value);
				WriteData();
				OnPropertyChanged("SByte_B2");
			}
		}
		public sbyte SByte_B3 {
			get { return unchecked((sbyte)Buf[0xB3]); }
			set {
				if (value == SByte_B3) return;
				Buf[0xB3] = unchecked((byte)value);
				WriteData();
				OnPropertyChanged("SByte_B3");
			}
		}
		public sbyte SByte_B4 {
			get { return unchecked((sbyte)Buf[0xB4]); }
			set {
				if (value == SByte_B4) return;
				Buf[0xB4] = unchecked((byte)value);
				WriteData();
				OnPropertyChanged("SByte_B4");
			}
		}
		public sbyte SByte_B5 {
			get { return unchecked((sbyte)Buf[0xB5]); }
			set {
				if (value == SByte_B5) return;
				Buf[0xB5] = unchecked((byte)value);
				WriteData();
				OnPropertyChanged("SByte_B5");
			}
		}
		public sbyte SByte_B6 {
			get { return unchecked((sbyte)Buf[0xB6]); }
			set {
				if (value == SByte_B6) return;
				Buf[0xB6] = unchecked((byte)value);
				WriteData();
				OnPropertyChanged("SByte_B6");
			}
		}
		public sbyte SByte_B7 {
			get { return unchecked((sbyte)Buf[0xB7]); }
			set {
				if (value == SByte_B7) return;
				Buf[0xB7] = unchecked((byte)value);
				WriteData();
				OnPropertyChanged("SByte_B7");
			}
		}
		public sbyte SByte_B8 {
			get { return unchecked((sbyte)Buf[0xB8]); }
			set {
				if (value == SByte_B8) return;
				Buf[0xB8] = unchecked((byte)value);
				WriteData();
				OnPropertyChanged("SByte_B8");
			}
		}
		public sbyte SByte_B9 {
			get { return unchecked((sbyte)Buf[0xB9]); }
			set {
				if (value == SByte_B9) return;
				Buf[0xB9] = unchecked((byte)value);
				WriteData();
				OnPropertyChanged("SByte_B9");
			}
		}
		public sbyte SByte_BA {
			get { return unchecked((sbyte)Buf[0xBA]); }
			set {
				if (value == SByte_BA) return;
				Buf[0xBA] = unchecked((byte)value);
				WriteData();
				OnPropertyChanged("SByte_BA");
			}
		}
		public sbyte SByte_BB {
			get { return unchecked((sbyte)Buf[0xBB]); }
			set {
				if (value == SByte_BB) return;
				Buf[0xBB] = unchecked((byte)value);
				WriteData();
				OnPropertyChanged("SByte_BB");
			}
		}
		public sbyte SByte_BC {
			get { return unchecked((sbyte)Buf[0xBC]); }
			set {
				if (value == SByte_BC) return;
				Buf[0xBC] = unchecked((byte)value);
				WriteData();
				OnPropertyChanged("SByte_BC");
			}
		}
		public sbyte SByte_BD {
			get { return unchecked((sbyte)Buf[0xBD]); }
			set {
				if (value == SByte_BD) return;
				Buf[0xBD] = unchecked((byte)value);
				WriteData();
				OnPropertyChanged("SByte_BD");
			}
		}
		public sbyte SByte_BE {
			get { return unchecked((sbyte)Buf[0xBE]); }
			set {
				if (value == SByte_BE) return;
				Buf[0xBE] = unchecked((byte)value);
				WriteData();
				OnPropertyChanged("SByte_BE");
			}
		}
		public sbyte SByte_BF {
			get { return unchecked((sbyte)Buf[0xBF]); }
			set {
				if (value == SByte_BF) return;
				Buf[0xBF] = unchecked((byte)value);
				WriteData();
				OnPropertyChanged("SByte_BF");
			}
		}
		public sbyte SByte_C0 {
			get { return unchecked((sbyte)Buf[0xC0]); }
			set {
				if (value == SByte_C0) return;
				Buf[0xC0] = unchecked((byte)value);
				WriteData();
				OnPropertyChanged("SByte_C0");
			}
		}
		public sbyte SByte_C1 {
			get { return unchecked((sbyte)Buf[0xC1]); }
			set {
				if (value == SByte_C1) return;
				Buf[0xC1] = unchecked((byte)value);
				WriteData();
				OnPropertyChanged("SByte_C1");
			}
		}
		public sbyte SByte_C2 {
			get { return unchecked((sbyte)Buf[0xC2]); }
			set {
				if (value == SByte_C2) return;
				Buf[0xC2] = unchecked((byte)value);
				WriteData();
				OnPropertyChanged("SByte_C2");
			}
		}
		public sbyte SByte_C3 {
			get { return unchecked((sbyte)Buf[0xC3]); }
			set {
				if (value == SByte_C3) return;
				Buf[0xC3] = unchecked((byte)value);
				WriteData();
				OnPropertyChanged("SByte_C3");
			}
		}
		public sbyte SByte_C4 {
			get { return unchecked((sbyte)Buf[0xC4]); }
			set {
				if (value == SByte_C4) return;
				Buf[0xC4] = unchecked((byte)value);
				WriteData();
				OnPropertyChanged("SByte_C4");
			}
		}
		public sbyte SByte_C5 {
			get { return unchecked((sbyte)Buf[0xC5]); }
			set {
				if (value == SByte_C5) return;
				Buf[0xC5] = unchecked((byte)value);
				WriteData();
				OnPropertyChanged("SByte_C5");
			}
		}
		public sbyte SByte_C6 {
			get { return unchecked((sbyte)Buf[0xC6]); }
			set {
				if (value == SByte_C6) return;
				Buf[0xC6] = unchecked((byte)value);
				WriteData();
				OnPropertyChanged("SByte_C6");
			}
		}
		public sbyte SByte_C7 {
			get { return unchecked((sbyte)Buf[0xC7]); }
			set {
				if (value == SByte_C7) return;
				Buf[0xC7] = unchecked((byte)value);
				WriteData();
				OnPropertyChanged("SByte_C7");
			}
		}
		public sbyte SByte_C8 {
			get { return unchecked((sbyte)Buf[0xC8]); }
			set {
				if (value == SByte_C8) return;
				Buf[0xC8] = unchecked((byte)value);
				WriteData();
				OnPropertyChanged("SByte_C8");
			}
		}
		public sbyte SByte_C9 {
			get { return unchecked((sbyte)Buf[0xC9]); }
			set {
				if (value == SByte_C9) return;
				Buf[0xC9] = unchecked((byte)value);
				WriteData();
				OnPropertyChanged("SByte_C9");
			}
		}
		public sbyte SByte_CA {
			get { return unchecked((sbyte)Buf[0xCA]); }
			set {
				if (value == SByte_CA) return;
				Buf[0xCA] = unchecked((byte)value);
				WriteData();
				OnPropertyChanged("SByte_CA");
			}
		}
		public sbyte SByte_CB {
			get { return unchecked((sbyte)Buf[0xCB]); }
			set {
				if (value == SByte_CB) return;
				Buf[0xCB] = unchecked((byte)value);
				WriteData();
				OnPropertyChanged("SByte_CB");
			}
		}
		public sbyte SByte_CC {
			get { return unchecked((sbyte)Buf[0xCC]); }
			set {
				if (value == SByte_CC) return;
				Buf[0xCC] = unchecked((byte)value);
				WriteData();
				OnPropertyChanged("SByte_CC");
			}
		}
		public sbyte SByte_CD {
			get { return unchecked((sbyte)Buf[0xCD]); }
			set {
				if (value == SByte_CD) return;
				Buf[0xCD] = unchecked((byte)value);
				WriteData();
				OnPropertyChanged("SByte_CD");
			}
		}
		public sbyte SByte_CE {
			get { return unchecked((sbyte)Buf[0xCE]); }
			set {
				if (value == SByte_CE) return;
				Buf[0xCE] = unchecked((byte)value);
				WriteData();
				OnPropertyChanged("SByte_CE");
			}
		}
		public sbyte SByte_CF {
			get { return unchecked((sbyte)Buf[0xCF]); }
			set {
				if (value == SByte_CF) return;
				Buf[0xCF] = unchecked((byte)value);
				WriteData();
				OnPropertyChanged("SByte_CF");
			}
		}
		public sbyte SByte_D0 {
			get { return unchecked((sbyte)Buf[0xD0]); }
			set {
				if (value == SByte_D0) return;
				Buf[0xD0] = unchecked((byte)value);
				WriteData();
				OnPropertyChanged("SByte_D0");
			}
		}
		public sbyte SByte_D1 {
			get { return unchecked((sbyte)Buf[0xD1]); }
			set {
				if (value == SByte_D1) return;
				Buf[0xD1] = unchecked((byte)value);
				WriteData();
				OnPropertyChanged("SByte_D1");
			}
		}
		public sbyte SByte_D2 {
			get { return unchecked((sbyte)Buf[0xD2]); }
			set {
				if (value == SByte_D2) return;
				Buf[0xD2] = unchecked((byte)value);
				WriteData();
				OnPropertyChanged("SByte_D2");
			}
		}
		public sbyte SByte_D3 {
			get { return unchecked((sbyte)Buf[0xD3]); }
			set {
				if (value == SByte_D3) return;
				Buf[0xD3] = unchecked((byte)value);
				WriteData();
				OnPropertyChanged("SByte_D3");
			}
		}
		public sbyte SByte_D4 {
			get { return unchecked((sbyte)Buf[0xD4]); }
			set {
				if (value == SByte_D4) return;
				Buf[0xD4] = unchecked((byte)value);
				WriteData();
				OnPropertyChanged("SByte_D4");
			}
		}
		public sbyte SByte_D5 {
			get { return unchecked((sbyte)Buf[0xD5]); }
			set {
				if (value == SByte_D5) return;
				Buf[0xD5] = unchecked((byte)value);
				WriteData();
				OnPropertyChanged("SByte_D5");
			}
		}
		public sbyte SByte_D6 {
			get { return unchecked((sbyte)Buf[0xD6]); }
			set {
				if (value == SByte_D6) return;
				Buf[0xD6] = unchecked((byte)value);
				WriteData();
				OnPropertyChanged("SByte_D6");
			}
		}
		public sbyte SByte_D7 {
			get { return unchecked((sbyte)Buf[0xD7]); }
			set {
				if (value == SByte_D7) return;
				Buf[0xD7] = unchecked((byte)value);
				WriteData();
				OnPropertyChanged("SByte_D7");
			}
		}
		public sbyte SByte_D8 {
			get { return unchecked((sbyte)Buf[0xD8]); }
			set {
				if (value == SByte_D8) return;
				Buf[0xD8] = unchecked((byte)value);
				WriteData();
				OnPropertyChanged("SByte_D8");
			}
		}
		public sbyte SByte_D9 {
			get { return unchecked((sbyte)Buf[0xD9]); }
			set {
				if (value == SByte_D9) return;
				Buf[0xD9] = unchecked((byte)value);
				WriteData();
				OnPropertyChanged("SByte_D9");
			}
		}
		public sbyte SByte_DA {
			get { return unchecked((sbyte)Buf[0xDA]); }
			set {
				if (value == SByte_DA) return;
				Buf[0xDA] = unchecked((byte)value);
				WriteData();
				OnPropertyChanged("SByte_DA");
			}
		}
		public sbyte SByte_DB {
			get { return unchecked((sbyte)Buf[0xDB]); }
			set {
				if (value == SByte_DB) return;
				Buf[0xDB] = unchecked((byte)value);
				WriteData();
				OnPropertyChanged("SByte_DB");
			}
		}
		public sbyte SByte_DC {
			get { return unchecked((sbyte)Buf[0xDC]); }
			set {
				if (value == SByte_DC) return;
				Buf[0xDC] = unchecked((byte)value);
				WriteData();
				OnPropertyChanged("SByte_DC");
			}
		}
		public sbyte SByte_DD {
			get { return unchecked((sbyte)Buf[0xDD]); }
			set {
				if (value == SByte_DD) return;
				Buf[0xDD] = unchecked((byte)value);
				WriteData();
				OnPropertyChanged("SByte_DD");
			}
		}
		public sbyte SByte_DE {
			get { return unchecked((sbyte)Buf[0xDE]); }
			set {
				if (value == SByte_DE) return;
				Buf[0xDE] = unchecked((byte)value);
				WriteData();
				OnPropertyChanged("SByte_DE");
			}
		}
		public sbyte SByte_DF {
			get { return unchecked((sbyte)Buf[0xDF]); }
			set {
				if (value == SByte_DF) return;
				Buf[0xDF] = unchecked((byte)value);
				WriteData();
				OnPropertyChanged("SByte_DF");
			}
		}
		public sbyte SByte_E0 {
			get { return unchecked((sbyte)Buf[0xE0]); }
			set {
				if (value == SByte_E0) return;
				Buf[0xE0] = unchecked((byte)value);
				WriteData();
				OnPropertyChanged("SByte_E0");
			}
		}
		public sbyte SByte_E1 {
			get { return unchecked((sbyte)Buf[0xE1]); }
			set {
				if (value == SByte_E1) return;
				Buf[0xE1] = unchecked((byte)value);
				WriteData();
				OnPropertyChanged("SByte_E1");
			}
		}
		public sbyte SByte_E2 {
			get { return unchecked((sbyte)Buf[0xE2]); }
			set {
				if (value == SByte_E2) return;
				Buf[0xE2] = unchecked((byte)value);
				WriteData();
				OnPropertyChanged("SByte_E2");
			}
		}
		public sbyte SByte_E3 {
			get { return unchecked((sbyte)Buf[0xE3]); }
			set {
				if (value == SByte_E3) return;
				Buf[0xE3] = unchecked((byte)value);
				WriteData();
				OnPropertyChanged("SByte_E3");
			}
		}
		public sbyte SByte_E4 {
			get { return unchecked((sbyte)Buf[0xE4]); }
			set {
				if (value == SByte_E4) return;
				Buf[0xE4] = unchecked((byte)value);
				WriteData();
				OnPropertyChanged("SByte_E4");
			}
		}
		public sbyte SByte_E5 {
			get { return unchecked((sbyte)Buf[0xE5]); }
			set {
				if (value == SByte_E5) return;
				Buf[0xE5] = unchecked((byte)value);
				WriteData();
				OnPropertyChanged("SByte_E5");
			}
		}
		public sbyte SByte_E6 {
			get { return unchecked((sbyte)Buf[0xE6]); }
			set {
				if (value == SByte_E6) return;
				Buf[0xE6] = unchecked((byte)value);
				WriteData();
				OnPropertyChanged("SByte_E6");
			}
		}
		public sbyte SByte_E7 {
			get { return unchecked((sbyte)Buf[0xE7]); }
			set {
				if (value == SByte_E7) return;
				Buf[0xE7] = unchecked((byte)value);
				WriteData();
				OnPropertyChanged("SByte_E7");
			}
		}
		public sbyte SByte_E8 {
			get { return unchecked((sbyte)Buf[0xE8]); }
			set {
				if (value == SByte_E8) return;
				Buf[0xE8] = unchecked((byte)value);
				WriteData();
				OnPropertyChanged("SByte_E8");
			}
		}
		public sbyte SByte_E9 {
			get { return unchecked((sbyte)Buf[0xE9]); }
			set {
				if (value == SByte_E9) return;
				Buf[0xE9] = unchecked((byte)value);
				WriteData();
				OnPropertyChanged("SByte_E9");
			}
		}
		public sbyte SByte_EA {
			get { return unchecked((sbyte)Buf[0xEA]); }
			set {
				if (value == SByte_EA) return;
				Buf[0xEA] = unchecked((byte)value);
				WriteData();
				OnPropertyChanged("SByte_EA");
			}
		}
		public sbyte SByte_EB {
			get { return unchecked((sbyte)Buf[0xEB]); }
			set {
				if (value == SByte_EB) return;
				Buf[0xEB] = unchecked((byte)value);
				WriteData();
				OnPropertyChanged("SByte_EB");
			}
		}
		public sbyte SByte_EC {
			get { return unchecked((sbyte)Buf[0xEC]); }
			set {
				if (value == SByte_EC) return;
				Buf[0xEC] = unchecked((byte)value);
				WriteData();
				OnPropertyChanged("SByte_EC");
			}
		}
		public sbyte SByte_ED {
			get { return unchecked((sbyte)Buf[0xED]); }
			set {
				if (value == SByte_ED) return;
				Buf[0xED] = unchecked((byte)value);
				WriteData();
				OnPropertyChanged("SByte_ED");
			}
		}
		public sbyte SByte_EE {
			get { return unchecked((sbyte)Buf[0xEE]); }
			set {
				if (value == SByte_EE) return;
				Buf[0xEE] = unchecked((byte)value);
				WriteData();
				OnPropertyChanged("SByte_EE");
			}
		}
		public sbyte SByte_EF {
			get { return unchecked((sbyte)Buf[0xEF]); }
			set {
				if (value == SByte_EF) return;
				Buf[0xEF] = unchecked((byte)value);
				WriteData();
				OnPropertyChanged("SByte_EF");
			}
		}
		public sbyte SByte_F0 {
			get { return unchecked((sbyte)Buf[0xF0]); }
			set {
				if (value == SByte_F0) return;
				Buf[0xF0] = unchecked((byte)value);
				WriteData();
				OnPropertyChanged("SByte_F0");
			}
		}
		public sbyte SByte_F1 {
			get { return unchecked((sbyte)Buf[0xF1]); }
			set {
				if (value == SByte_F1) return;
				Buf[0xF1] = unchecked((byte)value);
				WriteData();
				OnPropertyChanged("SByte_F1");
			}
		}
		public sbyte SByte_F2 {
			get { return unchecked((sbyte)Buf[0xF2]); }
			set {
				if (value == SByte_F2) return;
				Buf[0xF2] = unchecked((byte)value);
				WriteData();
				OnPropertyChanged("SByte_F2");
			}
		}
		public sbyte SByte_F3 {
			get { return unchecked((sbyte)Buf[0xF3]); }
			set {
				if (value == SByte_F3) return;
				Buf[0xF3] = unchecked((byte)value);
				WriteData();
				OnPropertyChanged("SByte_F3");
			}
		}
		#endregion 相性
		/// <summary>
		/// Padded to eight hex digits, so address 0x1234 shows as "00001234".
		/// </summary>
		public string AddressHex { get { return Address.ToString("X8"); } }
		/// <summary>
		/// Looked up in TokuseiTbl from the stored address rather than read from Buf.
		/// </summary>
		public int KaiTokuseiID { get { return Reference.TokuseiTbl.GetIDByAddress(KaiTokuseiAddress); } }
		/// <summary>
		/// Choosing a name turns it into an address and assigns KaiTokuseiAddress, whose setter
		/// does the write and both notifications.
		/// </summary>
		public string KaiTokuseiName {						// 下位特性
			get { return Reference.TokuseiTbl.GetName(KaiTokuseiAddress); }
			set {
				// The current name or this trait's own name is refused. The notification makes the
				// bound selector go back to the stored name.
				if (value == KaiTokuseiName || value == Name) {
					OnPropertyChanged("KaiTokuseiName");
					return;
				}
				// The looked-up address still passes the address setter's checks, so a result
				// equal to this record's own Address is dropped there as well.
				KaiTokuseiAddress = Reference.TokuseiTbl.GetAddresByName(value);
			}
		}
		public int HanTokuseiID { get { return Reference.TokuseiTbl.GetIDByAddress(HanTokuseiAddress); } }
		/// <summary>
		/// Works like KaiTokuseiName over HanTokuseiAddress, with the same refusal of the current
		/// or own name.
		/// </summary>
		public string HanTokuseiName {						// 反特性
			get { return Reference.TokuseiTbl.GetName(HanTokuseiAddress); }
			set {
				if (value == HanTokuseiName || value == Name) {
					OnPropertyChanged("HanTokuseiName");
					return;
				}
				HanTokuseiAddress = Reference.TokuseiTbl.GetAddresByName(value);
			}
		}
		/// <summary>
		/// Not stored in this record; TokuseiTbl computes it from this record's Address. It has no
		/// setter, and nothing in this class raises PropertyChanged for it or its ID and name.
		/// </summary>
		public int JouiTokuseiAddress {
			get { return Reference.TokuseiTbl.GetJouiTokuseiAddresByAddress(Address); }
		}
		public int JouiTokuseiID { get { return Reference.TokuseiTbl.GetIDByAddress(JouiTokuseiAddress); } }
		public string JouiTokuseiName { get { return Reference.TokuseiTbl.GetName(JouiTokuseiAddress); } }
		/// <summary>
		/// The getter indexes the table by KakuID. The setter turns a chosen name back into an ID
		/// and assigns it through KakuID, which does the write and notification.
		/// </summary>
		public string KakuName {
			get { return Reference.TokuseiKakuNameTbl[KakuID]; }
			set {
				if (value == KakuName) return;
				// Because of the explicit byte cast, the table ID must lie in 0..255 to
				// round-trip.
				KakuID = (byte)Reference.TokuseiKakuNameTbl.GetIDByName(value);
			}
		}
		/// <summary>
		/// Same scheme as KakuName, over KeitouID and TokuseiKeitouNameTbl.
		/// </summary>
		public string KeitouName {
			get { return Reference.TokuseiKeitouNameTbl[KeitouID]; }
			set {
				if (value == KeitouName) return;
				KeitouID = (byte)Reference.TokuseiKeitouNameTbl.GetIDByName(value);
			}
		}

		/// <summary>
		/// Address must be assigned before SetData, because the read starts at it.
		/// </summary>
		public Tokusei(int address, int id)
		{
			ID = id;
			Address = address;
			SetData();
		}
		/// <summary>
		/// Reads TokuseiTable.Size bytes from Address through Process.Handle; this is the only
		/// place Buf is assigned.
		/// </summary>
		private void SetData()
		{
			Buf = Debug.ReadProcessMemory(Process.Handle, Address, TokuseiTable.Size);
		}

		/// <summary>
		/// Always writes the whole buffer, not just the changed field, so every byte in the block
		/// is overwritten with the values held in Buf, including any the game changed after
		/// construction.
		/// </summary>
		private void WriteData()
		{
			// When Process.Open yields IntPtr.Zero the write is skipped without error. The setters
			// still notify, so the edit then exists only in Buf.
			if (Process.Open() == IntPtr.Zero) return;
			Debug.WriteProcessMemory(Process.Handle, Address, Buf);
		}

		#region INotifyPropertyChanged メンバー
		public static void OnPropertyChanged(Object sender, PropertyChangedEventArgs e) { }
		public event PropertyChangedEventHandler PropertyChanged;
		/// <summary>
		/// Raises PropertyChanged for the given name; with no subscribers nothing happens.
		/// </summary>
		protected virtual void OnPropertyChanged(string propertyName)
		{
			if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
		}
		#endregion

		/// <summary>
		/// Header row for the ToString export: ten fixed columns, then one column per byte from
		/// 0xA8 up to TokuseiTable.Size - 1, each named by its two-digit hex offset ("A8", "A9",
		/// ...).
		/// </summary>
		public static string GetTitle()
		{
			string str = "";
			char t = '\t';
			str += "ID" + t;
			str += "アドレス" + t;
			str += "MAGIC" + t;
			str += "特性名" + t;
			str += "読み" + t;
			str += "HelpText1" + t;
			str += "HelpText2" + t;
			str += "下位特性" + t;
			str += "上位特性" + t;
			str += "反特性" + t;
			// This bound has to match the Buf.Length bound in ToString so headers and values line
			// up. They agree when SetData returned a full Size-byte buffer.
			for (int i = 0xA8; i < TokuseiTable.Size; i++) {
				str += i.ToString("X2") + t;
			}
			// Every column is followed by a tab, so the last character is always a tab and is
			// dropped here.
			str = str.Remove(str.Length - 1);
			return str;
		}
		/// <summary>
		/// One export row in the same column order as GetTitle: ID, address in hex, Magic, the four
		/// texts, then the Kai, Joui and Han trait names.
		/// </summary>
		public override string ToString()
		{
			string text = string.Empty;
			string t = "\t";
			text += ID.ToString() + t;
			text += string.Format("{0:X8}", Address) + t;
			text += Magic + t;
			text += Name + t;
			text += Yomi + t;
			text += HelpText1 + t;
			text += HelpText2 + t;
			text += KaiTokuseiName + t;
			text += JouiTokuseiName + t;
			text += HanTokuseiName + t;
			// Every byte from 0xA8 on is printed as signed, including KakuID and KeitouID. A
			// KakuID of 200 (0xC8) therefore appears as -56 here.
			for (int i = 0xA8; i < Buf.Length; i++) {
				text += unchecked((sbyte)Buf[i]).ToString() + t;
			}
			text = text.Remove(text.Length - 1);
			return text;
		}
		/// <summary>
		/// Raw dump of the whole buffer from offset 0, after the ID and hex address. Unlike
		/// ToString, it includes Magic and the text bytes without decoding them.
		/// </summary>
		public string BufToString(int type)
		{
			string text = string.Empty;
			char t = '\t';
			text += this.ID.ToString() + t;
			text += string.Format("{0:X8}", Address) + t;
			foreach (byte value in Buf) {
				// Type 1 gives two-digit hex per byte (10 becomes "0A"). Any other type gives
				// unsigned decimal (10 becomes "10", 0xFF becomes "255").
				if (type == 1) {
					text += string.Format("{0:X2}", value) + t;
				}
				else {
					text += value.ToString() + t;
				}
			}
			// The ID and address always add a trailing tab, so there is a character to drop even
			// when Buf is empty.
			text = text.Remove(text.Length - 1);
			return text;
		}
	}
}
