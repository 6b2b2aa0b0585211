/*
 * Builds and holds the game's facility table. The static members read the start address, record
 * count and record size from entry 10 of Reference.IndexAddressTbl. The constructor creates one
 * Shisetsu per record, optionally in parallel, then derives the name lists used for selection. The
 * lookups search DataArray linearly and return the first match, falling back to -1, 0, null or
 * fallback text when nothing matches. WriteDataToText exports every record through Shisetsu's text
 * methods.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;

namespace N14
{
	public partial class ShisetsuTable
	{
		public static int IndexTableAddress
		{
			get { return Reference.IndexAddressTbl[10].BeginAddres; }
		}

		public static int Count
		{
			get { return Reference.IndexAddressTbl[10].Count; }
		}

		public static int Size
		{
			get { return Reference.IndexAddressTbl[10].Size; }
		}
	}

	public partial class ShisetsuTable
	{
        /// <summary>
        /// Holds the records in ID order after construction, so each record's ID equals its index.
        /// </summary>
        public Shisetsu[] DataArray { get; set; }

		/// <summary>
		/// Holds the non-empty record names in ID order, followed by one empty string.
		/// </summary>
		public string[] NameArray { get; set; }

        /// <summary>
        /// Holds the names of records with B1_F0, B2_F0 or B3_F0 set, also ending with an empty
        /// string.
        /// </summary>
        public string[] KukakuyouNameArray { get; set; }

        /// <summary>
        /// Returns the record at the given game address, or null when none matches.
        /// </summary>
        public Shisetsu this[int address]
		{
			get
			{
                return Array.Find(DataArray, delegate(Shisetsu d) { return d.Address == address; });
			}
		}

		public int GetIndexByAddress(int address)
		{
            return Array.FindIndex(DataArray, delegate(Shisetsu d) { return d.Address == address; });
		}

		public int GetIDByAddress(int address)
		{
			Shisetsu d = Array.Find(DataArray, delegate(Shisetsu data) { return data.Address == address; });
			return d != null ? d.ID : -1;
		}

		/// <summary>
		/// Returns 0 when no record has the name, which GetNameByAddress turns back into an empty
		/// string. With duplicate names, the lowest ID wins.
		/// </summary>
		public int GetAddressByName(string name)
		{
            Shisetsu d = Array.Find(DataArray, delegate(Shisetsu data) { return data.Name == name; });
			return d != null ? d.Address : 0;
		}

		public int GetIDByName(string name)
		{
            Shisetsu d = Array.Find(DataArray, delegate(Shisetsu data) { return data.Name == name; });
            return d != null ? d.ID : -1;
        }


		public string GetNameByAddress(int address)
		{
			if (address == 0)
				return string.Empty;
            Shisetsu d = Array.Find(DataArray, delegate(Shisetsu data) { return data.Address == address; });

			// An address outside the table comes back as its eight-digit hex text rather than an
			// empty string.
			return d != null ? d.Name : address.ToString("X8");
		}

		public Shisetsu GetDataByID(int id)
		{
			if (-1 == id)
				return null;
			return Array.Find(DataArray, delegate(Shisetsu data) { return data.ID == id; });
		}

		public string GetNameByID(int id)
		{
			if (-1 == id)
				return string.Empty;

			Shisetsu d = Array.Find(DataArray, delegate(Shisetsu data) { return data.ID == id; });

			return d != null ? d.Name : id.ToString();
		}

        /// <summary>
        /// Maps the flag bits to 0, 1 or 2, checked in the order B1, B2, B3, so a record with B1
        /// and B3 both set gives 0. No bit set gives -1, and an ID not in the table is returned
        /// unchanged.
        /// </summary>
        public int GetKukakuTypeByID(int id)
        {
            if (-1 == id)
                return -1;

            Shisetsu d = Array.Find(DataArray, delegate(Shisetsu data) { return data.ID == id; });

            if (d != null)
                if (d.B1_F0)
                    return 0;
                else if (d.B2_F0)
                    return 1;
                else if (d.B3_F0)
                    return 2;
                else
                    return -1;
            else
                return id;
        }
    }

	public partial class ShisetsuTable
	{
		public ShisetsuTable()
		{
            SetData(Reference.IsMultiThread);
		}

        private void SetData()
        {
            SetData(false);
        }

		private void SetData(bool isMultiThread)
		{
            List<Shisetsu> list = new List<Shisetsu>();

            #region データを用意
            if (isMultiThread)
            {
                // Parallel.For adds records in arbitrary order, which is why SetDataArray locks
                // the list and the sort below restores ID order.
                System.Threading.Tasks.Parallel.For(0, Count, delegate(int i)
                {
                    SetDataArray(ref list, i);
                });

                list.Sort(delegate(Shisetsu d1, Shisetsu d2)
                {
                    // The subtraction cannot overflow because IDs run from 0 to Count - 1.
                    return d1.ID - d2.ID;
                });
            }
            else
            {
                for (int i = 0; i < Count; i++)
                {
                    SetDataArray(ref list, i);
                }
            }

            DataArray = list.ToArray();

            #endregion データを用意

            List<string> nameList = new List<string>();
            List<string> kukakuList = new List<string>();
            for (int i = 0; i < list.Count; i++)
            {
                 if (!string.IsNullOrEmpty(list[i].Name))
                {
                    nameList.Add(list[i].Name);
                    if (list[i].B1_F0 || list[i].B2_F0 || list[i].B3_F0)
                        kukakuList.Add(list[i].Name);
                }
            }
            nameList.Add(string.Empty);
            kukakuList.Add(string.Empty);
            NameArray = nameList.ToArray();
            KukakuyouNameArray = kukakuList.ToArray();
        }

		private void SetDataArray(ref List<Shisetsu> list, int i)
		{
			// Records are laid out at a stride of Size from FirstDataAddress, e.g. record 3 starts
			// at FirstDataAddress + 3 * Size.
			int address = Reference.IndexAddressTbl[10].FirstDataAddress + (Size * i);

			Shisetsu d = new Shisetsu(address, i);

			d.PropertyChanged += Shisetsu.OnPropertyChanged;

            lock (list)
			    list.Add(d);
		}

		public void WriteDataToText(string fileName)
		{
			WriteDataToText(fileName, 0);
		}

		/// <summary>
		/// Type 0 writes the header and decoded rows. Any other type writes raw buffer dumps
		/// without a header, in hex for 1 and decimal otherwise. The file is overwritten and
		/// encoded as Shift-JIS.
		/// </summary>
		public void WriteDataToText(string fileName, int type)
		{
			StreamWriter writer = new StreamWriter(fileName, false, System.Text.Encoding.GetEncoding("shift_jis"));
			if (type == 0)
				writer.WriteLine(Shisetsu.GetTitle());
            foreach (Shisetsu d in DataArray)
            {
                if (type == 0)
                    writer.WriteLine(d.ToString());
                else
                    writer.WriteLine(d.BufToString(type));
            }

			writer.Close();
		}
	}
}
