/*
 * Loads every existing officer from the game process into an array ordered by ID, and builds name
 * lists sorted by name reading for picker controls. The constructor runs SetData, which fills
 * DataArray and the two name arrays through SetDataArray, using either Parallel.For or a plain
 * loop. Lookups scan DataArray by address or ID. GetShinGundanchou picks a replacement corps
 * leader from the same array. EditData writes every officer back in two passes, and
 * WriteDataToText exports the array as tab-separated Shift-JIS text.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace N14
{
    /// <summary>
    /// Class that manages the list of officer data.
    /// </summary>
    public class BusyouTable
    {
        /// <summary>
        /// address of the officer list
        /// </summary>
        public static int IndexTableAddress { get { return Reference.IndexAddressTbl[(int)IndexAddressTable.Index.BUSYOU].BeginAddres; } }

        /// <summary>
        /// number of officers
        /// </summary>
        public static int Count { get { return Reference.IndexAddressTbl == null ? 0 : Reference.IndexAddressTbl[(int)IndexAddressTable.Index.BUSYOU].Count; } }

        /// <summary>
        /// officer data size
        /// </summary>
        public static int Size { get { return Reference.IndexAddressTbl[(int)IndexAddressTable.Index.BUSYOU].Size; } }

        /// <summary>
        /// officer data (e.g，ID，name，information)
        /// </summary>
        public Busyou[] DataArray { get; set; }


        /// <summary>
        /// Name list of officers excluding "non-existing"
        /// </summary>
        public string[] NameArrayYuukouBusyou { get; set; }

        /// <summary>
        /// Name list of officers with ordinary status
        /// </summary>
        public string[] NameArrayMibunTsuujouBusyou { get; set; }

        /// <summary>
        /// Everything is read once, when the table is built; a new BusyouTable is needed to see
        /// later changes in game memory.
        /// </summary>
        public BusyouTable()
        {
            SetData(Reference.IsMultiThread);
        }

        /// <summary>
        /// Officer data at the address.
        /// </summary>
        public Busyou this[int address]
        {
            get
            {
                // This is a linear scan that returns the first officer whose Address matches, or
                // null when none does.
                return Array.Find(DataArray, (d) => d.Address == address);
            }
        }

        /// <summary>
        /// Index of the officer at the address.
        /// </summary>
        /// <param name="address"></param>
        /// <returns></returns>
        public int GetIndexByAddress(int address)
        {
            // Returns -1 when no officer has this address.
            return Array.FindIndex(DataArray, (d) => d.Address == address);
        }

        /// <summary>
        /// ID of the officer at the address.
        /// </summary>
        /// <param name="address"></param>
        /// <returns></returns>
        public int GetIDByAddress(int address)
        {
            // Returns -1 rather than null for an unknown address, so callers can tell a missing
            // officer from ID 0.
            Busyou bs = Array.Find(DataArray, (d) => d.Address == address);

            if (bs == null)
                return -1;
            else
                return bs.ID;
        }

        /// <summary>
        /// Officer data by ID.
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public Busyou GetDataByID(int id)
        {
            // Returns null when no officer has this ID.
            return Array.Find(DataArray, (d) => d.ID == id);
        }

        /// <summary>
        /// Gets the address of the new leader for the corps at the given address.
        /// Family members are preferred, then the highest sum of leadership and intelligence.
        /// </summary>
        /// <param name="gundanAddress"></param>
        /// <returns></returns>
        public int GetShinGundanchou(int gundanAddress)
        {
            // If the address is 0 there is no corps
            if (gundanAddress == 0) return 0;

            // Candidates must be in this corps, have MibunID 7, and not be the current leader. A
            // family member, once chosen, is replaced only by a family member with a strictly
            // higher score. Ties keep the earlier officer in DataArray, which is in ID order.
            Busyou newBusyou = null;
            // The corps record is used only to exclude its current leader from the candidates.
            Gundan gundan = Reference.GundanTbl[gundanAddress];
            foreach (Busyou busyou in DataArray)
            {
                if (gundanAddress == busyou.GundanAddress)
                {
                    // 身分が通常の武将のみ、現軍団長は除く
                    if (7 == busyou.MibunID &&
                        busyou.Address != gundan.GundanchouAddress)
                    {
                        if (newBusyou == null)
                        {
                            newBusyou = busyou;
                        }
                        // 一門の武将か
                        else if (newBusyou.IsIchimon)
                        {
                            // The score is Tousotsu + TousotsuKeiken/100 + Chiryaku +
                            // ChiryakuKeiken/100. For example, 80 + 200/100 + 60 + 100/100 gives
                            // 143.
                            if (busyou.IsIchimon &&
                                (newBusyou.Tousotsu +
                                newBusyou.TousotsuKeiken / 100 +
                                newBusyou.Chiryaku +
                                newBusyou.ChiryakuKeiken / 100 <
                                busyou.Tousotsu +
                                busyou.TousotsuKeiken / 100 +
                                busyou.Chiryaku +
                                busyou.ChiryakuKeiken / 100))
                            {

                                newBusyou = busyou;
                            }
                        }
                        else
                        {
                            // A non-family pick is replaced by the first family member found,
                            // whatever that member's score, so non-family officers win only when
                            // the corps has no eligible family member.
                            if (busyou.IsIchimon)
                            {
                                newBusyou = busyou;
                            }
                            else if (
                                newBusyou.Tousotsu +
                                newBusyou.TousotsuKeiken / 100 +
                                newBusyou.Chiryaku +
                                newBusyou.ChiryakuKeiken / 100 <
                                busyou.Tousotsu +
                                busyou.TousotsuKeiken / 100 +
                                busyou.Chiryaku +
                                busyou.ChiryakuKeiken / 100)
                            {
                                newBusyou = busyou;
                            }
                        }
                    }
                }
            }

            // Returns 0 when no officer qualifies, the same value used for "no corps".
            if (newBusyou != null)
            {
                return newBusyou.Address;
            }

            return 0;
        }

        /// <summary>
        /// Fills DataArray in ID order and the two name arrays in name-reading order. Count must
        /// already reflect the loaded reference table.
        /// </summary>
        private void SetData(bool isMultiThread)
        {
            // If the reference table isn't loaded, DataArray and both name arrays stay null.
            if (Reference.IndexAddressTbl == null) return;

            // サイズが大きいため、一時領域を確保して後からリストに移動する
            List<Busyou> ar = new List<Busyou>(); //一時用

            // 手動でのスレッド指定
            if (isMultiThread)
            {
                // Parallel iterations finish in any order, so the list is sorted by ID afterwards.
                System.Threading.Tasks.Parallel.For(0, Count,
                    (i) =>
                    {
                        SetDataArray(ref ar, i);
                    }
                );
                // 武将IDが名前の配列と対応しているので、IDの昇順に並び変える
                ar.Sort((d1, d2) => { return d1.ID - d2.ID; });
            }
            else
            {
                // The sequential loop adds officers in index order, so no sort follows.
                for (int i = 0; i < Count; i++)
                {
                    SetDataArray(ref ar, i);
                }
            }
            // ToArray copies the list, so the reading sort below reorders only ar and leaves
            // DataArray in ID order.
            DataArray = ar.ToArray();

            // 配列を武将名読み仮名の昇順にする
            ar.Sort((d1, d2) => { return d1.NameYomi.CompareTo(d2.NameYomi); });

            List<string> names = new List<string>();
            List<string> namesForMibun = new List<string>();
            // An officer enters the name lists only when Short146 isn't -1 and the name is
            // non-empty. Officers with MibunID 7 also go into the second list.
            for (int i = 0; i < ar.Count; i++)
            {
                if (ar[i].Short146 != -1 &&  // 非実在武将を入れない
                    !String.IsNullOrEmpty(ar[i].Name))
                {
                    names.Add(ar[i].Name);
                    if (7 == ar[i].MibunID)
                        namesForMibun.Add(ar[i].Name);
                }
            }
            // Both arrays always end with an empty entry, so neither is ever empty, even when no
            // officer qualifies.
            names.Add(String.Empty);
            namesForMibun.Add(String.Empty);

            NameArrayYuukouBusyou = names.ToArray();
            NameArrayMibunTsuujouBusyou = namesForMibun.ToArray();
        }

        /// <summary>
        /// Builds the officer at slot i of the table (FirstDataAddress + Size * i) and keeps it
        /// only when MibunID isn't -1.
        /// </summary>
        private void SetDataArray(ref List<Busyou> list, int i)
        {
            Busyou b = new Busyou(Reference.IndexAddressTbl[(int)IndexAddressTable.Index.BUSYOU].
                FirstDataAddress + Size * i,
                i);
            if (b.MibunID != -1)   // 実在武将のみ
            {
                // Each kept officer is wired to the shared static change handler before it is
                // published.
                b.PropertyChanged += Busyou.OnPropertyChanged;
                // List<T> isn't thread-safe, and this method runs from Parallel.For, so the add is
                // locked.
                lock (list)
                {
                    list.Add(b);
                }
            }
        }
        /// <summary>
        /// Write to process memory.
        /// </summary>
        public void EditData()
        {
            // データの書き込みを2回するのは、
            // 1回目の書き込みで、武将間の間での配下の上官アドレスの矛盾が生じるからである。
            foreach (Busyou d in DataArray)
            {
                // SetSofuAddress runs for every officer before any officer's EditData writes, so
                // all of them are prepared before the first write.
                d.SetSofuAddress();
            }
            foreach (Busyou d in DataArray)
            {
                d.EditData();
            }
        }

        public void WriteDataToText(string fileName)
        {
            WriteDataToText(fileName, 0);
        }

        public void WriteDataToText(string fileName, int type)
        {
            // The file is overwritten, not appended, and the text is encoded as Shift-JIS.
            System.IO.StreamWriter sw =
                new System.IO.StreamWriter(fileName, false, System.Text.Encoding.GetEncoding("shift_jis"));

            // Type 0 writes a header row followed by formatted rows; any other type writes raw hex
            // rows with no header.
            if (type == 0)
            {
                sw.WriteLine(Busyou.GetTitle());
            }

            foreach (Busyou d in DataArray)
            {
                if (type == 0)
                {
                    sw.WriteLine(d.ToString());
                }
                else
                {
                    sw.WriteLine(d.BufToString());
                }

            }

            // The writer is closed only on this path, so an exception while writing leaves it
            // open.
            sw.Close();
        }
    }
}
