/*
 * Orders two Seiryoku rows by one table column, using the same callback-array scheme as the
 * section comparer. The constructor maps each column number to a parameterless callback.
 * CompareByColmunID stores the pair and the direction, calls the callback, and negates its result
 * for a descending sort. Text columns, including the readings and the list columns, put empty
 * values last in either direction, and the two link columns do the same for a zero address.
 * Because the callbacks read the stored pair, they must run only through CompareByColmunID.
 */
using System;

namespace N14.Browse {
	public class ComparerSeiryoku : AbstractComparer {
		/// <summary>
		/// The current pair and the direction are overwritten on every call; the empty-last
		/// branches read Direction so those rows stay at the bottom after the sign flip.
		/// </summary>
		private Seiryoku X { get; set; }
		private Seiryoku Y { get; set; }
		private System.ComponentModel.ListSortDirection Direction { get; set; }

		public ComparerSeiryoku(SortHistory sortHistory) : base(sortHistory) {
			// Thirty entries, for column IDs 0 to 29, in table column order. Count and list
			// columns alternate, so each count is the even index just before its list, for example
			// 4 and 5 for the Gundan count and list.
			this.CompareCallbackArray = new CompareCallback[] {
				new CompareCallback(this.CmpID)
				,new CompareCallback(this.CmpName)
				,new CompareCallback(this.CmpYomi)
				,new CompareCallback(this.CmpTousyuName)
				,new CompareCallback(this.CmpPtr2_00D4_GundanCount)
				,new CompareCallback(this.CmpListPtr00D4_Gundan)
				,new CompareCallback(this.CmpPtr2_00E0_SeijinmaeBusyouCount)
				,new CompareCallback(this.CmpListPtr00E0_SeijinmaeBusyou)
				,new CompareCallback(this.CmpPtr2_00ECCount)
				,new CompareCallback(this.CmpListPtr00EC)
				,new CompareCallback(this.CmpPtr2_00F8Count)
				,new CompareCallback(this.CmpListPtr00F8)
				,new CompareCallback(this.CmpPtr2_0104_HimeCount)
				,new CompareCallback(this.CmpListPtr0104_Hime)
				,new CompareCallback(this.CmpPtr3_0114_DoumeiSeiryokuCount)
				,new CompareCallback(this.CmpListPtr0114_DoumeiSeiryoku)
				,new CompareCallback(this.CmpPtr3_0124_TeisenSeiryokuCount)
				,new CompareCallback(this.CmpListPtr0124_TeisenSeiryoku)
				,new CompareCallback(this.CmpPtr2_0130_KahouCount)
				,new CompareCallback(this.CmpListPtr0130_Kahou)
				,new CompareCallback(this.CmpInt0140)
				,new CompareCallback(this.CmpKamonID)
				,new CompareCallback(this.CmpInt0148)
				,new CompareCallback(this.CmpInt014C)
				,new CompareCallback(this.CmpKetsuzokuID)
				,new CompareCallback(this.CmpSouzousei)
				,new CompareCallback(this.CmpKoyuuSeisakuName)
				,new CompareCallback(this.CmpJuuzokuSeiryokuName)
				,new CompareCallback(this.CmpIsPlayer)
				,new CompareCallback(this.CmpAddressHex)
			};
		}

		public override int CompareByColmunID(object x, object y, int colmunID, System.ComponentModel.ListSortDirection direction) {
			this.X = x as Seiryoku;
			this.Y = y as Seiryoku;
			this.Direction = direction;
			// ReturnValue holds the raw ascending result of the column's callback.
			this.ReturnValue = this.CompareCallbackArray[colmunID]();
			return (int)direction == 0 ? this.ReturnValue : -this.ReturnValue;
		}

		private int CmpID() {
			return this.X.ID - this.Y.ID;
		}

		/// <summary>
		/// The Name column is ordered by Yomi, the same field CmpYomi uses, so the two columns sort
		/// identically. Unlike the section comparer there is no ID tie-break, so equal readings
		/// return 0.
		/// </summary>
		private int CmpName() {
			if(string.IsNullOrEmpty(this.X.Yomi) && string.IsNullOrEmpty(this.Y.Yomi)) {
				return 0;
			}
			if(!string.IsNullOrEmpty(this.X.Yomi)) {
				if(!string.IsNullOrEmpty(this.Y.Yomi)) {
					return this.X.Yomi.CompareTo(this.Y.Yomi);
				} else {
					// X is filled and Y is empty: -1 when ascending, and 1 when descending, which
					// the final negation turns into -1, so the filled row leads either way.
					return ((int)this.Direction == 0) ? -1 : 1;
				}
			} else {
				return ((int)this.Direction == 0) ? 1 : -1;
			}
		}

		private int CmpYomi() {
			if(string.IsNullOrEmpty(this.X.Yomi) && string.IsNullOrEmpty(this.Y.Yomi)) {
				return 0;
			}
			if(!string.IsNullOrEmpty(this.X.Yomi)) {
				if(!string.IsNullOrEmpty(this.Y.Yomi)) {
					return this.X.Yomi.CompareTo(this.Y.Yomi);
				} else {
					return ((int)this.Direction == 0) ? -1 : 1;
				}
			} else {
				return ((int)this.Direction == 0) ? 1 : -1;
			}
		}

		/// <summary>
		/// The same empty-last rule as CmpName, applied to TousyuName.
		/// </summary>
		private int CmpTousyuName() {
			if(string.IsNullOrEmpty(this.X.TousyuName) && string.IsNullOrEmpty(this.Y.TousyuName)) {
				return 0;
			}
			if(!string.IsNullOrEmpty(this.X.TousyuName)) {
				if(!string.IsNullOrEmpty(this.Y.TousyuName)) {
					return this.X.TousyuName.CompareTo(this.Y.TousyuName);
				} else {
					return ((int)this.Direction == 0) ? -1 : 1;
				}
			} else {
				return ((int)this.Direction == 0) ? 1 : -1;
			}
		}

		/// <summary>
		/// Count columns return the difference: 2 against 5 gives -3, so the smaller count comes
		/// first when ascending.
		/// </summary>
		private int CmpPtr2_00D4_GundanCount() {
			return this.X.Ptr2_00D4_GundanCount - this.Y.Ptr2_00D4_GundanCount;
		}

		/// <summary>
		/// The list column is compared as text under culture rules, so its order need not follow
		/// the count; a text starting with "10" sorts before one starting with "9". Empty texts go
		/// last.
		/// </summary>
		private int CmpListPtr00D4_Gundan() {
			if(string.IsNullOrEmpty(this.X.ListPtr00D4_Gundan) && string.IsNullOrEmpty(this.Y.ListPtr00D4_Gundan)) {
				return 0;
			}
			if(!string.IsNullOrEmpty(this.X.ListPtr00D4_Gundan)) {
				if(!string.IsNullOrEmpty(this.Y.ListPtr00D4_Gundan)) {
					return this.X.ListPtr00D4_Gundan.CompareTo(this.Y.ListPtr00D4_Gundan);
				} else {
					return ((int)this.Direction == 0) ? -1 : 1;
				}
			} else {
				return ((int)this.Direction == 0) ? 1 : -1;
			}
		}

		private int CmpPtr2_00E0_SeijinmaeBusyouCount() {
			return this.X.Ptr2_00E0_SeijinmaeBusyouCount - this.Y.Ptr2_00E0_SeijinmaeBusyouCount;
		}

		private int CmpListPtr00E0_SeijinmaeBusyou() {
			if(string.IsNullOrEmpty(this.X.ListPtr00E0_SeijinmaeBusyou) && string.IsNullOrEmpty(this.Y.ListPtr00E0_SeijinmaeBusyou)) {
				return 0;
			}
			if(!string.IsNullOrEmpty(this.X.ListPtr00E0_SeijinmaeBusyou)) {
				if(!string.IsNullOrEmpty(this.Y.ListPtr00E0_SeijinmaeBusyou)) {
					return this.X.ListPtr00E0_SeijinmaeBusyou.CompareTo(this.Y.ListPtr00E0_SeijinmaeBusyou);
				} else {
					return ((int)this.Direction == 0) ? -1 : 1;
				}
			} else {
				return ((int)this.Direction == 0) ? 1 : -1;
			}
		}

		private int CmpPtr2_00ECCount() {
			return this.X.Ptr2_00ECCount - this.Y.Ptr2_00ECCount;
		}

		private int CmpListPtr00EC() {
			if(string.IsNullOrEmpty(this.X.ListPtr00EC) && string.IsNullOrEmpty(this.Y.ListPtr00EC)) {
				return 0;
			}
			if(!string.IsNullOrEmpty(this.X.ListPtr00EC)) {
				if(!string.IsNullOrEmpty(this.Y.ListPtr00EC)) {
					return this.X.ListPtr00EC.CompareTo(this.Y.ListPtr00EC);
				} else {
					return ((int)this.Direction == 0) ? -1 : 1;
				}
			} else {
				return ((int)this.Direction == 0) ? 1 : -1;
			}
		}

		private int CmpPtr2_00F8Count() {
			return this.X.Ptr2_00F8Count - this.Y.Ptr2_00F8Count;
		}

		private int CmpListPtr00F8() {
			if(string.IsNullOrEmpty(this.X.ListPtr00F8) && string.IsNullOrEmpty(this.Y.ListPtr00F8)) {
				return 0;
			}
			if(!string.IsNullOrEmpty(this.X.ListPtr00F8)) {
				if(!string.IsNullOrEmpty(this.Y.ListPtr00F8)) {
					return this.X.ListPtr00F8.CompareTo(this.Y.ListPtr00F8);
				} else {
					return ((int)this.Direction == 0) ? -1 : 1;
				}
			} else {
				return ((int)this.Direction == 0) ? 1 : -1;
			}
		}

		private int CmpPtr2_0104_HimeCount() {
			return this.X.Ptr2_0104_HimeCount - this.Y.Ptr2_0104_HimeCount;
		}

		private int CmpListPtr0104_Hime() {
			if(string.IsNullOrEmpty(this.X.ListPtr0104_Hime) && string.IsNullOrEmpty(this.Y.ListPtr0104_Hime)) {
				return 0;
			}
			if(!string.IsNullOrEmpty(this.X.ListPtr0104_Hime)) {
				if(!string.IsNullOrEmpty(this.Y.ListPtr0104_Hime)) {
					return this.X.ListPtr0104_Hime.CompareTo(this.Y.ListPtr0104_Hime);
				} else {
					return ((int)this.Direction == 0) ? -1 : 1;
				}
			} else {
				return ((int)this.Direction == 0) ? 1 : -1;
			}
		}

		private int CmpPtr3_0114_DoumeiSeiryokuCount() {
			return this.X.Ptr3_0114_DoumeiSeiryokuCount- this.Y.Ptr3_0114_DoumeiSeiryokuCount;
		}

		private int CmpListPtr0114_DoumeiSeiryoku() {
			if(string.IsNullOrEmpty(this.X.ListPtr0114_DoumeiSeiryoku) && string.IsNullOrEmpty(this.Y.ListPtr0114_DoumeiSeiryoku)) {
				return 0;
			}
			if(!string.IsNullOrEmpty(this.X.ListPtr0114_DoumeiSeiryoku)) {
				if(!string.IsNullOrEmpty(this.Y.ListPtr0114_DoumeiSeiryoku)) {
					return this.X.ListPtr0114_DoumeiSeiryoku.CompareTo(this.Y.ListPtr0114_DoumeiSeiryoku);
				} else {
					return ((int)this.Direction == 0) ? -1 : 1;
				}
			} else {
				return ((int)this.Direction == 0) ? 1 : -1;
			}
		}

		private int CmpPtr3_0124_TeisenSeiryokuCount() {
			return this.X.Ptr3_0124_TeisenSeiryokuCount - this.Y.Ptr3_0124_TeisenSeiryokuCount;
		}

		private int CmpListPtr0124_TeisenSeiryoku() {
			if(string.IsNullOrEmpty(this.X.ListPtr0124_TeisenSeiryoku) && string.IsNullOrEmpty(this.Y.ListPtr0124_TeisenSeiryoku)) {
				return 0;
			}
			if(!string.IsNullOrEmpty(this.X.ListPtr0124_TeisenSeiryoku)) {
				if(!string.IsNullOrEmpty(this.Y.ListPtr0124_TeisenSeiryoku)) {
					return this.X.ListPtr0124_TeisenSeiryoku.CompareTo(this.Y.ListPtr0124_TeisenSeiryoku);
				} else {
					return ((int)this.Direction == 0) ? -1 : 1;
				}
			} else {
				return ((int)this.Direction == 0) ? 1 : -1;
			}
		}

		private int CmpPtr2_0130_KahouCount() {
			return this.X.Ptr2_0130_KahouCount - this.Y.Ptr2_0130_KahouCount;
		}

		private int CmpListPtr0130_Kahou() {
			if(string.IsNullOrEmpty(this.X.ListPtr0130_Kahou) && string.IsNullOrEmpty(this.Y.ListPtr0130_Kahou)) {
				return 0;
			}
			if(!string.IsNullOrEmpty(this.X.ListPtr0130_Kahou)) {
				if(!string.IsNullOrEmpty(this.Y.ListPtr0130_Kahou)) {
					return this.X.ListPtr0130_Kahou.CompareTo(this.Y.ListPtr0130_Kahou);
				} else {
					return ((int)this.Direction == 0) ? -1 : 1;
				}
			} else {
				return ((int)this.Direction == 0) ? 1 : -1;
			}
		}

		/// <summary>
		/// The remaining numeric columns return plain integer differences with the same sign
		/// meaning.
		/// </summary>
		private int CmpInt0140() {
			return this.X.Int0140 - this.Y.Int0140;
		}

		private int CmpKamonID() {
			return this.X.KamonID - this.Y.KamonID;
		}

		private int CmpInt0148() {
			return this.X.Int0148 - this.Y.Int0148;
		}

		private int CmpInt014C() {
			return this.X.Int014C - this.Y.Int014C;
		}

		private int CmpKetsuzokuID() {
			return this.X.KetsuzokuID - this.Y.KetsuzokuID;
		}

		private int CmpSouzousei() {
			return this.X.Souzousei - this.Y.Souzousei;
		}

		/// <summary>
		/// A zero address counts as missing and goes last in either direction. With X zero and Y
		/// 500, ascending returns 1, and descending returns -1, which is negated to 1, so X stays
		/// after Y. Otherwise the addresses are subtracted, so two zeros compare equal and two
		/// links order by address rather than by the shown name.
		/// </summary>
		private int CmpKoyuuSeisakuName() {
			return (this.X.KoyuuSeisakuAddress == 0 && this.Y.KoyuuSeisakuAddress != 0) ? 
				((int)this.Direction == 0) ? 1 : -1 :
				(this.X.KoyuuSeisakuAddress != 0 && this.Y.KoyuuSeisakuAddress == 0) ?
					((int)this.Direction == 0) ? -1 : 1 :
					this.X.KoyuuSeisakuAddress - this.Y.KoyuuSeisakuAddress;
		}

		/// <summary>
		/// The same zero-last rule, applied to JuuzokuSeiryokuAddress.
		/// </summary>
		private int CmpJuuzokuSeiryokuName() {
			return (this.X.JuuzokuSeiryokuAddress == 0 && this.Y.JuuzokuSeiryokuAddress != 0) ?
				((int)this.Direction == 0) ? 1 : -1 :
				(this.X.JuuzokuSeiryokuAddress != 0 && this.Y.JuuzokuSeiryokuAddress == 0) ?
					((int)this.Direction == 0) ? -1 : 1 :
					this.X.JuuzokuSeiryokuAddress - this.Y.JuuzokuSeiryokuAddress;
		}

		/// <summary>
		/// Equal flags give 0; a true IsPlayer is greater, so the player's row comes last when
		/// ascending and first when descending.
		/// </summary>
		private int CmpIsPlayer() {
			return (this.X.IsPlayer.Equals(true) && this.Y.IsPlayer.Equals(true) ||
				this.X.IsPlayer.Equals(false) && this.Y.IsPlayer.Equals(false)) ?
					0 : this.X.IsPlayer.Equals(true) ? 1 : -1;
		}

		/// <summary>
		/// The final column, index 29, orders rows by the difference of their Address values.
		/// </summary>
		private int CmpAddressHex() {
			return this.X.Address - this.Y.Address;
		}
	}
}
