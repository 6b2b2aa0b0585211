/*
 * Holds program-wide static state read by FilterdView: the selected tab, the grid count and the
 * selected faction. SetData loads every data table from the game process in one pass. It stops the
 * timer and opens the process, builds the index address table, and returns false if either step
 * fails. Otherwise it builds the remaining tables in a fixed order and closes the process.
 * ChokkatsuHaikaKoteiTable keeps one record per Kyoten address while IsChokkatsuKotei or
 * IsHaikaKotei is set, and runs the shared ThreadTimer only while such a record is still needed.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace N14.Browse
{
    public class Global
    {
        /// <summary>
        /// FilterdView reads this both as a Reference.DataName value and as an index into
        /// ListCollectionViewArray.
        /// </summary>
        static public int SelectedTabIndex = 0;
        /// <summary>
        /// Sizes FilterdView's view array, so it must be set before a FilterdView is constructed.
        /// </summary>
        static public int DataGridCount = 0;
        static public int SelectedSeiryokuID = -1;
        static public int SelectedSeiryokuID2 = -1;
        static public DataGrid DataGridBusyou;
        static public ComboBox ComboBoxSeiryoku;
        static public HoushinKoteiTable HoushinKoteiTbl = new HoushinKoteiTable();
        static public ChokkatsuHaikaKoteiTable ChokkatsuHaikaKoteiTbl = new ChokkatsuHaikaKoteiTable();
        /// <summary>
        /// The single shared timer. ChokkatsuHaikaKoteiTable creates it in RunTimer and discards it
        /// in StopTimer.
        /// </summary>
        public static ThreadTimer threadTimer;
        static public StatusBarItem StatusBarItem3;

        static public bool SetData()
        {
            // Any running timer is stopped before the tables in Reference are replaced.
            HoushinKoteiTbl.StopTimer();

            // Returns false with no table replaced when the process cannot be opened.
            if (IntPtr.Zero == Process.Open())
                return false;

            Reference.IndexAddressTbl = new IndexAddressTable();
            // A BeginAddres of 0 or less fails the load here, after only the index address table
            // has been replaced.
            if (0 >= IndexAddressTable.BeginAddres)
            {
                return false;
            }

            Reference.BusyouNameTbl = new BusyouNameTable();
            Reference.TatemonoTbl = new TatemonoTable();
            Reference.SenpouTbl = new SenpouTable();
            Reference.TokuseiTbl = new TokuseiTable();
            Reference.KahouTbl = new KahouTable();
            Reference.KuniTbl = new KuniTable();
            Reference.KyotenNameTbl = new KyotenNameTable();
            Reference.KyotenTbl = new KyotenTable();
            Reference.ButaiTbl = new ButaiTable();
            Reference.GundanTbl = new GundanTable();
            Reference.SeiryokuTbl = new SeiryokuTable();
            Reference.KokujinTbl = new KokujinTable();
            Reference.BusyouTbl = new BusyouTable();
            Reference.HoushinTbl = new HoushinTable();
            Reference.ShisetsuTbl = new ShisetsuTable();
            Reference.YousyoTbl = new YousyoTable();
            Reference.ChikeiTbl = new ChikeiTable();
            Reference.ChihouTbl = new ChihouTable();
            Reference.KaidouTbl = new KaidouTable();
            Reference.KaimeiTbl = new KaimeiTable();
            Reference.SeichouTypeTbl = new SeichouTypeTable();
            Reference.KoukaTbl = new KoukaTable();
            Reference.SeisakuTbl = new SeisakuTable();

            // EditData runs on these three tables only after every table above exists. KukakuTable
            // and ParamTable are built after EditData has run.
            Reference.BusyouTbl.EditData();
            Reference.SeiryokuTbl.EditData();
            Reference.ButaiTbl.EditData();
            Reference.KukakuTbl = new KukakuTable();
            Reference.ParamTbl = new ParamTable();

            Process.Close();
            return true;
        }
    }

    public class ChokkatsuHaikaKotei
    {
        public int KyotenAddress { get; set; }
        public int GundanAddress { get; set; }
        public int SeiryokuAddress { get; set; }
        public string SeiryokuName { get; set; }
        public bool IsChokkatsuKotei { get; set; }
        public bool IsHaikaKotei { get; set; }
    }
    public class ChokkatsuHaikaKoteiTable
    {
        public List<ChokkatsuHaikaKotei> DataList { get; set; }
        public ChokkatsuHaikaKoteiTable()
        {
            this.DataList = new List<ChokkatsuHaikaKotei>();
        }

        /// <summary>
        /// Finds the record by Kyoten address; returns null when there is none, since List.Find
        /// yields the default.
        /// </summary>
        public ChokkatsuHaikaKotei this[int address]
        {
            get
            {
                return DataList.Find(d => d.KyotenAddress == address);
            }
        }

        public void SetData(int kyotenAddress, int gundanAddress, int seiryokuAddress, string seiryokuName, bool isChokkatsuKotei, bool isHaikaKotei)
        {
            // Every SetData call stops the timer. Only NeedChokkatsuHaikaKotei starts it again,
            // through RunTimer.
            StopTimer();

            ChokkatsuHaikaKotei item = this[kyotenAddress];

            // A record is kept only while at least one flag is set. A set flag updates the
            // existing record or adds a new one, and clearing both flags removes it.
            if (isChokkatsuKotei || isHaikaKotei)
            {
                if (null != item)
                {
                    item.KyotenAddress = kyotenAddress;
                    item.SeiryokuAddress = seiryokuAddress;
                    item.SeiryokuName = seiryokuName;
                    item.GundanAddress = gundanAddress;
                    item.IsChokkatsuKotei = isChokkatsuKotei;
                    item.IsHaikaKotei = isHaikaKotei;
                }
                else
                {
                    lock (DataList)
                    {
                        DataList.Add(new ChokkatsuHaikaKotei
                        {
                            KyotenAddress = kyotenAddress,
                            GundanAddress = gundanAddress,
                            SeiryokuAddress = seiryokuAddress,
                            SeiryokuName = seiryokuName,
                            IsChokkatsuKotei = isChokkatsuKotei,
                            IsHaikaKotei = isHaikaKotei
                        });
                    }
                }
            }
            else
            {
                if (null != item)
                {
                    lock (DataList)
                    {
                        DataList.Remove(item);
                    }
                }
            }
        }

        public void CheckData()
        {
            lock (DataList)
            {
                // Removes every record whose faction, looked up in SeiryokuTbl by SeiryokuAddress,
                // is not a player faction.
                DataList.RemoveAll(d => Reference.SeiryokuTbl[d.SeiryokuAddress].IsPlayer == false);
            }
        }

        public void RunTimer()
        {
            // A timer is created only when none exists, so repeated calls keep one instance.
            if (null == Global.threadTimer)
                Global.threadTimer = new ThreadTimer();
        }

        public void StopTimer()
        {
            if (null != Global.threadTimer)
            {
                Global.threadTimer.Stop();
                // Cleared after Stop so the next RunTimer creates a new timer.
                Global.threadTimer = null;
            }
        }

        public bool NeedChokkatsuHaikaKotei()
        {
            // Non-player records are removed first, so only player factions can keep the timer
            // running.
            CheckData();

            // When Reference.FromMenu is true, the timer is stopped and false is returned,
            // whatever the records hold.
            if (!Reference.FromMenu)
            {
                lock (DataList)
                {
                    foreach (var item in DataList)
                    {
                        if (item.IsChokkatsuKotei || item.IsHaikaKotei)
                        {
                            RunTimer();
                            return true;
                        }
                    }
                }
            }

            StopTimer();
            return false;
        }
    }
}
