/*
 * Describes the trait table's grid columns as one ordered list of ColumnSettingItem entries, built
 * fresh for each ColumnSettingTokusei instance. The list order is the column order: the
 * constructor stamps each entry's ID and Index with its list position, so the numbering follows
 * any reordering of the entries. A static count, shared by all instances, says how many leading
 * columns stay frozen. Combo columns take their choices from arrays on Reference when an instance
 * is created.
 */
using System.Collections.Generic;

namespace N14.Browse {
	/// <summary>
	/// Holds only configuration data, so every instance describes the same columns but owns
	/// separate item objects, and numbering one instance never touches another.
	/// </summary>
	public class ColumnSettingTokusei {
		/// <summary>
		/// The count is taken from the front of ColumnSettingList, so with the current order the
		/// value 3 covers ID, Name and HelpText2; moving an entry into or out of the first three
		/// places changes which columns stay frozen.
		/// </summary>
		private static int _FrozenColumnCountArray = 3;
		/// <summary>
		/// Exposes the count without a setter, so the shown code never changes it from 3.
		/// </summary>
		public static int FrozenColumnCountArray {
			get {
				return _FrozenColumnCountArray;
			}
		}

		/// <summary>
		/// Field initializers run before the constructor body, so ComboSource picks up whatever
		/// Reference.TokuseiTbl.NameArray, TOKUSEI_KEITOU_NAME and TOKUSEI_KAKU_NAME hold when the
		/// instance is built. KaiTokuseiName and HanTokuseiName are edited by choosing from the
		/// trait name array, while JouiTokuseiName shows a trait name but is read-only. ID and
		/// AddressHex are also read-only; entries that leave out IsReadOnly or ColType keep
		/// ColumnSettingItem's defaults. The SByte_AA through SByte_CA entries run in unbroken
		/// hexadecimal order, 33 columns in all. Some keep an sb-prefixed header and others carry a
		/// Japanese label.
		/// </summary>
		public List<ColumnSettingItem> ColumnSettingList = new List<ColumnSettingItem> {
			new ColumnSettingItem { Property = "ID"           , Header = "ID"              , IsAscending = true  , IsReadOnly = true},
			new ColumnSettingItem { Property = "Name"         , Header = "特性"            , IsAscending = true                      },
			new ColumnSettingItem { Property = "HelpText2"    , Header = "ヘルプテキスト2" , IsAscending = true                      },
			new ColumnSettingItem { Property = "HelpText1"    , Header = "ヘルプテキスト1" , IsAscending = true                      },
			new ColumnSettingItem { Property = "Yomi"         , Header = "読み"            , IsAscending = true                      },
			new ColumnSettingItem { Property = "KaiTokuseiName", Header = "下位特性"       , IsAscending = false , ColType = ColumnSettingItem.ColumnType.COMBO, ComboSource = Reference.TokuseiTbl.NameArray},
			new ColumnSettingItem { Property = "JouiTokuseiName",Header = "上位特性"       , IsAscending = false , IsReadOnly = true},
			new ColumnSettingItem { Property = "HanTokuseiName" , Header = "反特性"        , IsAscending = false , ColType = ColumnSettingItem.ColumnType.COMBO, ComboSource = Reference.TokuseiTbl.NameArray},
			new ColumnSettingItem { Property = "KeitouName"   , Header = "系統"            , IsAscending = false , ColType = ColumnSettingItem.ColumnType.COMBO, ComboSource = Reference.TOKUSEI_KEITOU_NAME},
			new ColumnSettingItem { Property = "KakuName"     , Header = "格付"            , IsAscending = false , ColType = ColumnSettingItem.ColumnType.COMBO, ComboSource = Reference.TOKUSEI_KAKU_NAME},
			new ColumnSettingItem { Property = "SByte_AA"     , Header = "sbAA"            , IsAscending = false                     },
			new ColumnSettingItem { Property = "SByte_AB"     , Header = "sbAB"            , IsAscending = false                     },
			new ColumnSettingItem { Property = "SByte_AC"     , Header = "sbAC"            , IsAscending = false                     },
			new ColumnSettingItem { Property = "SByte_AD"     , Header = "兵数"            , IsAscending = false                     },
			new ColumnSettingItem { Property = "SByte_AE"     , Header = "sbAE"            , IsAscending = false                     },
			new ColumnSettingItem { Property = "SByte_AF"     , Header = "sbAF"            , IsAscending = false                     },
			new ColumnSettingItem { Property = "SByte_B0"     , Header = "sbB0"            , IsAscending = false                     },
			new ColumnSettingItem { Property = "SByte_B1"     , Header = "sbB1"            , IsAscending = false                     },
			new ColumnSettingItem { Property = "SByte_B2"     , Header = "sbB2"            , IsAscending = false                     },
			new ColumnSettingItem { Property = "SByte_B3"     , Header = "sbB3"            , IsAscending = false                     },
			new ColumnSettingItem { Property = "SByte_B4"     , Header = "腰兵糧"          , IsAscending = false                     },
			new ColumnSettingItem { Property = "SByte_B5"     , Header = "sbB5"            , IsAscending = false                     },
			new ColumnSettingItem { Property = "SByte_B6"     , Header = "攻撃1"           , IsAscending = false                     },
			new ColumnSettingItem { Property = "SByte_B7"     , Header = "sbB7"            , IsAscending = false                     },
			new ColumnSettingItem { Property = "SByte_B8"     , Header = "守備1"           , IsAscending = false                     },
			new ColumnSettingItem { Property = "SByte_B9"     , Header = "sbB9"            , IsAscending = false                     },
			new ColumnSettingItem { Property = "SByte_BA"     , Header = "攻撃2"           , IsAscending = false                     },
			new ColumnSettingItem { Property = "SByte_BB"     , Header = "sbBB"            , IsAscending = false                     },
			new ColumnSettingItem { Property = "SByte_BC"     , Header = "守備2"           , IsAscending = false                     },
			new ColumnSettingItem { Property = "SByte_BD"     , Header = "sbBD"            , IsAscending = false                     },
			new ColumnSettingItem { Property = "SByte_BE"     , Header = "移動"            , IsAscending = false                     },
			new ColumnSettingItem { Property = "SByte_BF"     , Header = "sbBF"            , IsAscending = false                     },
			new ColumnSettingItem { Property = "SByte_C0"     , Header = "形態変更"          , IsAscending = false                     },
			new ColumnSettingItem { Property = "SByte_C1"     , Header = "sbC1"            , IsAscending = false                     },
			new ColumnSettingItem { Property = "SByte_C2"     , Header = "士気"            , IsAscending = false                     },
			new ColumnSettingItem { Property = "SByte_C3"     , Header = "sbC3"            , IsAscending = false                     },
			new ColumnSettingItem { Property = "SByte_C4"     , Header = "陣"              , IsAscending = false                     },
			new ColumnSettingItem { Property = "SByte_C5"     , Header = "sbC5"            , IsAscending = false                     },
			new ColumnSettingItem { Property = "SByte_C6"     , Header = "挟撃"          , IsAscending = false                     },
			new ColumnSettingItem { Property = "SByte_C7"     , Header = "sbC7"            , IsAscending = false                     },
			new ColumnSettingItem { Property = "SByte_C8"     , Header = "sbC8"            , IsAscending = false                     },
			new ColumnSettingItem { Property = "SByte_C9"     , Header = "sbC9"            , IsAscending = false                     },
			new ColumnSettingItem { Property = "SByte_CA"     , Header = "sbCA"            , IsAscending = false                     },
			new ColumnSettingItem { Property = "AddressHex"   , Header = "アドレス"        , IsAscending = true  , IsReadOnly = true },
		};

		/// <summary>
		/// Must run before the list is handed to a grid, since ID and Index are only filled in
		/// here.
		/// </summary>
		public ColumnSettingTokusei() {
			// Numbers from zero in list order. ID gets 0, the SByte columns take 10 through 42,
			// and AddressHex, the last entry, gets 43, so Count is 44.
			for(int i=0; i<ColumnSettingList.Count; i++) {
				// ID and Index start equal. Code that later moves columns can change one of them
				// and still use the other to find the column's place in the defined order.
				ColumnSettingList[i].ID = i;
				ColumnSettingList[i].Index = i;
			}
		}
	}
}
