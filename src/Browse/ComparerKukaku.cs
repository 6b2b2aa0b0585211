/*
 * Orders two Kukaku rows by one table column. The constructor builds an array of parameterless
 * callbacks in which the array position is the column number. CompareByColmunID stores the two
 * rows and the sort direction in properties, runs the callback for the chosen column, and flips
 * the sign for a descending sort. The callbacks read only those stored properties, so they give
 * meaningful results only right after CompareByColmunID has set them, and an instance holds just
 * one pair at a time.
 */
using System;

namespace N14.Browse {
	public class ComparerKukaku : AbstractComparer {
		/// <summary>
		/// The pair under comparison, set at the start of each CompareByColmunID call and read by
		/// every callback.
		/// </summary>
		private Kukaku X { get; set; }
		private Kukaku Y { get; set; }
		/// <summary>
		/// Kept so CmpKyotenName1 can pre-invert its answer for empty readings; without it the
		/// final sign flip would move those rows to the top in a descending sort.
		/// </summary>
		private System.ComponentModel.ListSortDirection Direction { get; set; }

		public ComparerKukaku(SortHistory sortHistory) : base(sortHistory) {
			// An entry's position is the column ID passed to CompareByColmunID, so this order must
			// match the table's columns. Index 0 is CmpID2. Index 34 is CmpAddressHex, giving 35
			// columns, and a column ID outside 0 to 34 throws IndexOutOfRangeException.
			this.CompareCallbackArray = new CompareCallback[] {
				new CompareCallback(this.CmpID2)
				,new CompareCallback(this.CmpKuniName)
				,new CompareCallback(this.CmpKyotenName1)
				,new CompareCallback(this.CmpKukakuID)
				,new CompareCallback(this.CmpShisetsuName)
				,new CompareCallback(this.CmpKensetsuchuuShisetsuName)
				,new CompareCallback(this.CmpIsKensetsuKanou)
				,new CompareCallback(this.Cmpsb01C)
				,new CompareCallback(this.Cmpb6_13F)
				,new CompareCallback(this.Cmpb7_13F)
				,new CompareCallback(this.CmpKukakuBase)
				,new CompareCallback(this.CmpKokudakaRankBase)
				,new CompareCallback(this.CmpSyougyouRankBase)
				,new CompareCallback(this.CmpHeisyaRankBase)
				,new CompareCallback(this.CmpKokudakaRankHosei)
				,new CompareCallback(this.CmpSyougyouRankHosei)
				,new CompareCallback(this.CmpHeisyaRankHosei)
				,new CompareCallback(this.CmpKokudakaMax)
				,new CompareCallback(this.CmpSyougyouMax)
				,new CompareCallback(this.CmpHeisyaMax)
				,new CompareCallback(this.CmpRinsetsu1)
				,new CompareCallback(this.CmpRinsetsu2)
				,new CompareCallback(this.CmpRinsetsu3)
				,new CompareCallback(this.CmpRinsetsu4)
				,new CompareCallback(this.CmpRinsetsu5)
				,new CompareCallback(this.CmpRinsetsu6)
				,new CompareCallback(this.CmpRinsetsu7)
				,new CompareCallback(this.CmpRinsetsu8)
				,new CompareCallback(this.CmpRinsetsu9)
				,new CompareCallback(this.CmpRinsetsu10)
				,new CompareCallback(this.Cmpbt01D)
				,new CompareCallback(this.Cmpsb136)
				,new CompareCallback(this.CmpPointX)
				,new CompareCallback(this.CmpPointY)
				,new CompareCallback(this.CmpAddressHex)
			};
		}

		public override int CompareByColmunID(object x, object y, int colmunID, System.ComponentModel.ListSortDirection direction) {
			this.X = x as Kukaku;
			this.Y = y as Kukaku;
			this.Direction = direction;

			// Runs the column's callback on the stored pair; its result is the raw ascending
			// order.
			this.ReturnValue = this.CompareCallbackArray[colmunID]();

			// ListSortDirection.Ascending is 0, so an ascending sort keeps the raw result and a
			// descending sort negates it; a raw 5 - 9 = -4 becomes 4, putting the larger value
			// first.
			return (int)direction == 0 ? this.ReturnValue : -this.ReturnValue;
		}

		private int CmpID2() {
			return this.X.ID - this.Y.ID;
		}

		/// <summary>
		/// Despite the name, this orders by SortIndex, and KukakuID decides only when two rows
		/// share a SortIndex.
		/// </summary>
		private int CmpKuniName() {
			return (this.X.SortIndex - this.Y.SortIndex != 0) ?
				this.X.SortIndex - this.Y.SortIndex :
				this.X.KukakuID - this.Y.KukakuID;
		}

		/// <summary>
		/// Empty or null readings sort after filled ones in both directions. With X filled and Y
		/// empty, an ascending sort returns -1. A descending sort returns 1, which the negation in
		/// CompareByColmunID turns back into -1, so X still comes first.
		/// </summary>
		private int CmpKyotenName1() {
			if(string.IsNullOrEmpty(this.X.KyotenNameYomi) && string.IsNullOrEmpty(this.Y.KyotenNameYomi)) {
				return 0;
			}
			if(!string.IsNullOrEmpty(this.X.KyotenNameYomi)) {
				if(!string.IsNullOrEmpty(this.Y.KyotenNameYomi)) {
					// String.CompareTo is culture-sensitive, so filled readings follow the current
					// culture's ordering rules rather than raw character codes.
					return this.X.KyotenNameYomi.CompareTo(this.Y.KyotenNameYomi) != 0 ?
						this.X.KyotenNameYomi.CompareTo(this.Y.KyotenNameYomi) :
						this.X.KukakuID - this.Y.KukakuID;
				} else {
					return ((int)this.Direction == 0) ? -1 : 1;
				}
			} else {
				// X is empty and Y is filled, the mirror of the branch above, so X is placed last.
				return ((int)this.Direction == 0) ? 1 : -1;
			}
		}

		private int CmpKukakuID() {
			return this.X.KukakuID - this.Y.KukakuID;
		}

		/// <summary>
		/// Orders the column by ShisetsuID, not by any text, so the displayed order follows that
		/// number.
		/// </summary>
		private int CmpShisetsuName() {
			return this.X.ShisetsuID - this.Y.ShisetsuID;
		}

		/// <summary>
		/// Likewise orders by KensetsuchuuShisetsuID rather than by text.
		/// </summary>
		private int CmpKensetsuchuuShisetsuName() {
			return this.X.KensetsuchuuShisetsuID - this.Y.KensetsuchuuShisetsuID;
		}

		/// <summary>
		/// Equal flags give 0; otherwise the row whose flag is true is greater, so an ascending
		/// sort lists false before true.
		/// </summary>
		private int CmpIsKensetsuKanou() {
			return (this.X.IsKensetsuKanou.Equals(true) && this.Y.IsKensetsuKanou.Equals(true) ||
				this.X.IsKensetsuKanou.Equals(false) && this.Y.IsKensetsuKanou.Equals(false)) ?
					0 : this.X.IsKensetsuKanou.Equals(true) ? 1 : -1;
		}

		private int Cmpb6_13F() {
			return (this.X.b6_13F.Equals(true) && this.Y.b6_13F.Equals(true) ||
				this.X.b6_13F.Equals(false) && this.Y.b6_13F.Equals(false)) ?
					0 : this.X.b6_13F.Equals(true) ? 1 : -1;
		}

		private int Cmpb7_13F() {
			return (this.X.b7_13F.Equals(true) && this.Y.b7_13F.Equals(true) ||
				this.X.b7_13F.Equals(false) && this.Y.b7_13F.Equals(false)) ?
					0 : this.X.b7_13F.Equals(true) ? 1 : -1;
		}

		/// <summary>
		/// Numeric columns return the plain difference, and its sign alone gives the order: 3 - 7 =
		/// -4 puts X first when ascending.
		/// </summary>
		private int CmpKukakuBase() {
			return this.X.KukakuBase - this.Y.KukakuBase;
		}

		private int CmpKokudakaRankBase() {
			return this.X.KokudakaRankBase - this.Y.KokudakaRankBase;
		}

		private int CmpSyougyouRankBase() {
			return this.X.SyougyouRankBase - this.Y.SyougyouRankBase;
		}

		private int CmpHeisyaRankBase() {
			return this.X.HeisyaRankBase - this.Y.HeisyaRankBase;
		}

		private int CmpKokudakaRankHosei() {
			return this.X.KokudakaRankHosei - this.Y.KokudakaRankHosei;
		}

		private int CmpSyougyouRankHosei() {
			return this.X.SyougyouRankHosei - this.Y.SyougyouRankHosei;
		}

		private int CmpHeisyaRankHosei() {
			return this.X.HeisyaRankHosei - this.Y.HeisyaRankHosei;
		}

		private int CmpKokudakaMax() {
			return this.X.KokudakaMax - this.Y.KokudakaMax;
		}

		private int CmpSyougyouMax() {
			return this.X.SyougyouMax - this.Y.SyougyouMax;
		}

		private int CmpHeisyaMax() {
			return this.X.HeisyaMax - this.Y.HeisyaMax;
		}

		/// <summary>
		/// Ten separate callbacks, at indexes 20 to 29 of the table, each compare one flag with the
		/// same false-before-true rule.
		/// </summary>
		private int CmpRinsetsu1() {
			return (this.X.Rinsetsu1.Equals(true) && this.Y.Rinsetsu1.Equals(true) ||
				this.X.Rinsetsu1.Equals(false) && this.Y.Rinsetsu1.Equals(false)) ?
					0 : this.X.Rinsetsu1.Equals(true) ? 1 : -1;
		}

		private int CmpRinsetsu2() {
			return (this.X.Rinsetsu2.Equals(true) && this.Y.Rinsetsu2.Equals(true) ||
				this.X.Rinsetsu2.Equals(false) && this.Y.Rinsetsu2.Equals(false)) ?
					0 : this.X.Rinsetsu2.Equals(true) ? 1 : -1;
		}

		private int CmpRinsetsu3() {
			return (this.X.Rinsetsu3.Equals(true) && this.Y.Rinsetsu3.Equals(true) ||
				this.X.Rinsetsu3.Equals(false) && this.Y.Rinsetsu3.Equals(false)) ?
					0 : this.X.Rinsetsu3.Equals(true) ? 1 : -1;
		}

		private int CmpRinsetsu4() {
			return (this.X.Rinsetsu4.Equals(true) && this.Y.Rinsetsu4.Equals(true) ||
				this.X.Rinsetsu4.Equals(false) && this.Y.Rinsetsu4.Equals(false)) ?
					0 : this.X.Rinsetsu4.Equals(true) ? 1 : -1;
		}

		private int CmpRinsetsu5() {
			return (this.X.Rinsetsu5.Equals(true) && this.Y.Rinsetsu5.Equals(true) ||
				this.X.Rinsetsu5.Equals(false) && this.Y.Rinsetsu5.Equals(false)) ?
					0 : this.X.Rinsetsu5.Equals(true) ? 1 : -1;
		}

		private int CmpRinsetsu6() {
			return (this.X.Rinsetsu6.Equals(true) && this.Y.Rinsetsu6.Equals(true) ||
				this.X.Rinsetsu6.Equals(false) && this.Y.Rinsetsu6.Equals(false)) ?
					0 : this.X.Rinsetsu6.Equals(true) ? 1 : -1;
		}

		private int CmpRinsetsu7() {
			return (this.X.Rinsetsu7.Equals(true) && this.Y.Rinsetsu7.Equals(true) ||
				this.X.Rinsetsu7.Equals(false) && this.Y.Rinsetsu7.Equals(false)) ?
					0 : this.X.Rinsetsu7.Equals(true) ? 1 : -1;
		}

		private int CmpRinsetsu8() {
			return (this.X.Rinsetsu8.Equals(true) && this.Y.Rinsetsu8.Equals(true) ||
				this.X.Rinsetsu8.Equals(false) && this.Y.Rinsetsu8.Equals(false)) ?
					0 : this.X.Rinsetsu8.Equals(true) ? 1 : -1;
		}

		private int CmpRinsetsu9() {
			return (this.X.Rinsetsu9.Equals(true) && this.Y.Rinsetsu9.Equals(true) ||
				this.X.Rinsetsu9.Equals(false) && this.Y.Rinsetsu9.Equals(false)) ?
					0 : this.X.Rinsetsu9.Equals(true) ? 1 : -1;
		}

		private int CmpRinsetsu10() {
			return (this.X.Rinsetsu10.Equals(true) && this.Y.Rinsetsu10.Equals(true) ||
				this.X.Rinsetsu10.Equals(false) && this.Y.Rinsetsu10.Equals(false)) ?
					0 : this.X.Rinsetsu10.Equals(true) ? 1 : -1;
		}

		private int Cmpsb01C() {
			return this.X.sb01C - this.Y.sb01C;
		}

		private int Cmpbt01D() {
			return this.X.bt01D - this.Y.bt01D;
		}

		private int Cmpsb136() {
			return this.X.sb136 - this.Y.sb136;
		}

		/// <summary>
		/// Each position column compares only its own coordinate, so rows with the same PointX
		/// compare equal and their relative order is left to the sort.
		/// </summary>
		private int CmpPointX() {
			return this.X.PointX - this.Y.PointX;
		}

		private int CmpPointY() {
			return this.X.PointY - this.Y.PointY;
		}

		/// <summary>
		/// The last column, index 34, orders rows by the difference of their Address values.
		/// </summary>
		private int CmpAddressHex() {
			return this.X.Address - this.Y.Address;
		}
	}
}
