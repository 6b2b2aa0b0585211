/*
 * Loads the faction records from fixed-size memory slots into an array, skipping empty slots, and
 * records the player's faction ID. Lookups by address, name or ID search that array in a straight
 * line, using 0, -1, null or an empty string for "not found". After construction, EditData must be
 * called before the name and ID lists can be used. WriteDataToText dumps every loaded record to a
 * Shift-JIS file.
 */
namespace N14
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Text;
    using System.Threading.Tasks;

    /// <summary>
    /// 勢力テーブル
    /// </summary>
    public class SeiryokuTable
    {
        /// <summary>
        /// These three values come from entry 2 of the shared index table: where the table sits,
        /// how many slots it has, and how many bytes each slot takes.
        /// </summary>
        public static int IndexTableAddress { get { return Reference.IndexAddressTbl[2].BeginAddres; } }
        public static int Count { get { return Reference.IndexAddressTbl[2].Count; } }
        public static int Size { get { return Reference.IndexAddressTbl[2].Size; } }
        public static int PlayerSeiryokuID { get; private set; }
        public Seiryoku[] DataArray { get; set; }
        public List<string> SeiryokuAndTousyuNameList { get; private set; }
        public List<string> SeiryokuNameList { get; private set; }
        public List<int> SeiryokuIDList { get; private set; }
        public List<string> SeiryokuAndGundanchouNameList { get; private set; }
        /// <summary>
        /// Returns null when no loaded record has this address.
        /// </summary>
        public Seiryoku this[int address] { get { return Array.Find(this.DataArray, d => d.Address == address); } }
        public int GetIndexByAddress(int address) { return Array.FindIndex(this.DataArray, d => d.Address == address); }

        /// <summary>
        /// IDを取得する
        /// </summary>
        /// <param name="address">アドレス</param>
        /// <returns>ID</returns>
        public int GetIDByAddress(int address)
        {
            // Address 0 stands for no faction, so it returns -1 without searching.
            if (address == 0) { return -1; }
            var retData = Array.Find(this.DataArray, d => d.Address == address);
            if (retData != null) { return retData.ID; }
            return -1;
        }

        /// <summary>
        /// 名前を取得する
        /// </summary>
        /// <param name="address">アドレス</param>
        /// <returns>名前</returns>
        public string GetNameByAddress(int address)
        {
            if (address == 0) { return string.Empty; }
            var retData = Array.Find(this.DataArray, d => d.Address == address);
            if (retData != null) { return retData.Name; }
            // An unknown nonzero address comes back as eight hex digits, so 0x1A2B gives
            // "00001A2B".
            return address.ToString("X8");
        }
        public int GetAddressByName(string name)
        {
            // Returns 0 for an empty or unknown name, the same "no faction" address that
            // GetIDByAddress treats as absent.
            if (string.IsNullOrEmpty(name)) { return 0; }
            var retData = Array.Find(this.DataArray, d => d.Name == name);
            if (retData == null) { return 0; }
            return retData.Address;
        }
        public Seiryoku GetDataByName(string name)
        {
            if (string.IsNullOrEmpty(name)) { return null; }
            return Array.Find(this.DataArray, d => d.Name == name);
        }
        public int GetAddressByID(int id)
        {
            // The first record with a matching ID wins, and 0 means there is no match.
            var retData = Array.Find(this.DataArray, d => d.ID == id);
            if (retData == null) { return 0; }
            return retData.Address;
        }

        public SeiryokuTable()
        {
            this.SetData(Reference.IsMultiThread);
        }

        private void SetData() { this.SetData(false); }

        private void SetData(bool isMultiThread)
        {
            // Stays -1 if no loaded record is the player's.
            PlayerSeiryokuID = -1;
            List<Seiryoku> tmpRetList = new List<Seiryoku>();
            if (isMultiThread)
            {
                // Parallel.For adds the records in no set order, so sorting by ID gives a fixed
                // order. The sequential loop already adds them in slot order.
                Parallel.For(0, Count, i => SetDataArray(ref tmpRetList, i));
                tmpRetList.Sort((d1, d2) => d1.ID - d2.ID);
            }
            else
            {
                for (int i = 0; i < Count; i++) { SetDataArray(ref tmpRetList, i); }
            }
            // リストから配列
            this.DataArray = tmpRetList.ToArray();
        }

        private void SetDataArray(ref List<Seiryoku> list, int i)
        {
            // The slot address is the first data address plus Size times i, so with Size 0x100,
            // slot 3 starts 0x300 bytes in.
            var dataAddress = Reference.IndexAddressTbl[2].FirstDataAddress + Size * i;
            var tmpData = new Seiryoku(dataAddress, i);

            // A slot is treated as empty and skipped when any of these three fields reads -1.
            if ((tmpData.Int0140 == -1 || tmpData.KamonID == -1) || tmpData.Int0148 == -1) { return; }
            tmpData.PropertyChanged += Seiryoku.OnPropertyChanged;
            // The lock is needed because Parallel.For calls this method at the same time from
            // several threads and List is not thread-safe.
            lock (list) { list.Add(tmpData); }
            if (tmpData.IsPlayer) { PlayerSeiryokuID = tmpData.ID; }
        }

        /// <summary>
        /// Each call rebuilds all four lists from DataArray.
        /// </summary>
        public void EditData()
        {
            this.SeiryokuAndTousyuNameList = new List<string>();
            this.SeiryokuNameList = new List<string>();
            this.SeiryokuIDList = new List<int>();
            this.SeiryokuAndGundanchouNameList = new List<string>();
            foreach (var tmpData in this.DataArray)
            {
                tmpData.EditData();

                // These three lists are filled together, so the same index gives the same
                // faction's combined name, name and ID.
                if (!string.IsNullOrEmpty(tmpData.SeiryokuAndTousyuName))
                {
                    this.SeiryokuAndTousyuNameList.Add(tmpData.SeiryokuAndTousyuName);
                    this.SeiryokuNameList.Add(tmpData.Name);
                    this.SeiryokuIDList.Add(tmpData.ID);
                }
                if (!string.IsNullOrEmpty(tmpData.SeiryokuAndTousyuName))
                {
                    this.SeiryokuAndGundanchouNameList.Add(tmpData.SeiryokuAndTousyuName);
                }
                // The faction's own entry is followed by the leader-name entry for its
                // HaikaGundanAddress, when the gundan table returns a name for it.
                var tmpGunName = Reference.GundanTbl.GetSeiryokuAndGundanchouName(tmpData.HaikaGundanAddress);
                if (!string.IsNullOrEmpty(tmpGunName)) { this.SeiryokuAndGundanchouNameList.Add(tmpGunName); }
            }
            // An empty entry is appended last, so SeiryokuNameList ends up one longer than
            // SeiryokuIDList.
            this.SeiryokuAndGundanchouNameList.Add(string.Empty);
            this.SeiryokuNameList.Add(string.Empty);
        }

        public void WriteDataToText(string fileName) { this.WriteDataToText(fileName, 0); }
        /// <summary>
        /// Type 0 writes a title row and then each record's ToString. Any other type writes
        /// BufToString(type) lines with no title.
        /// </summary>
        public void WriteDataToText(string fileName, int type)
        {
            // The false argument overwrites any existing file instead of appending to it.
            var sw = new StreamWriter(fileName, false, Encoding.GetEncoding("shift_jis"));
            if (type == 0) { sw.WriteLine(Seiryoku.GetTitle()); }
            foreach (var tmpData in this.DataArray)
            {
                if (type == 0) { sw.WriteLine(tmpData.ToString()); }
                else { sw.WriteLine(tmpData.BufToString(type)); }
            }
            sw.Close();
        }
    }
}
