/*
 * Keeps the list of corps whose policy is to stay fixed, and starts or stops the shared thread
 * timer that writes those policies back into the game. SetData adds, updates or removes one entry
 * keyed by corps address, and always stops the timer first. NeedHoushinKotei then prunes stale
 * entries with CheckData and starts the timer again only if a fixed entry remains. The list is
 * locked on add, remove and iteration because the timer callback walks it from another thread, and
 * CheckData reads Reference.GundanTbl, so that table must be current.
 */
namespace N14.Browse
{
    using System.Collections.Generic;

    /// <summary>
    /// 方針固定オブジェクト
    /// </summary>
    public class HoushinKotei
    {
        public int GundanAddress { get; set; }
        public int HoushinAddress { get; set; }
        public int SeiryokuAddress { get; set; }
        public string SeiryokuName { get; set; }
        public bool IsHoushinKotei { get; set; }
    }

    /// <summary>
    /// 方針固定テーブル
    /// </summary>
    public class HoushinKoteiTable
    {
        public List<HoushinKotei> DataList { get; set; }

        public HoushinKoteiTable()
        {
            DataList = new List<HoushinKotei>();
        }

        /// <summary>
        /// Looks up by corps address, not by list position, and returns null when no entry has that
        /// address.
        /// </summary>
        public HoushinKotei this[int address]
        {
            get
            {
                return DataList.Find(d => d.GundanAddress == address);
            }
        }

        /// <summary>
        /// Nothing here restarts the timer; NeedHoushinKotei does that. Passing false removes the
        /// entry, and removing an entry that isn't there does nothing.
        /// </summary>
        public void SetData(int gundanAddress, int seiryokuAddress, string seiryokuName, int houshinAddress, bool isHoushinKotei)
        {
            this.StopTimer();

            var data = this[gundanAddress];
            if (isHoushinKotei)
            {
                if (data != null)
                {
                    data.SeiryokuAddress = seiryokuAddress;
                    data.SeiryokuName = seiryokuName;
                    data.HoushinAddress = houshinAddress;
                    data.IsHoushinKotei = isHoushinKotei;
                }
                else
                {
                    lock (DataList)
                    {
                        DataList.Add(new HoushinKotei()
                        {
                            GundanAddress = gundanAddress,
                            SeiryokuAddress = seiryokuAddress,
                            SeiryokuName = seiryokuName,
                            HoushinAddress = houshinAddress,
                            IsHoushinKotei = isHoushinKotei
                        });
                    }
                }
            }
            else
            {
                if (data != null)
                {
                    lock (DataList)
                    {
                        DataList.Remove(data);
                    }
                }
            }
        }

        // 軍団/勢力の一致をチェック
        public void CheckData()
        {
            lock (DataList)
            {
                // Drops an entry whose corps now reports a different faction address or faction
                // name, so no policy is written for a corps whose owner has changed.
                DataList.RemoveAll(d => d.SeiryokuAddress != Reference.GundanTbl.GetSeiryokuAddress(d.GundanAddress) ||
                                        d.SeiryokuName != Reference.GundanTbl.GetSeiryokuName(d.GundanAddress));
            }
        }

        public void RunTimer()
        {
            // Creates the timer only when none exists; the ThreadTimer constructor starts it at
            // once.
            if (Global.threadTimer == null)
            {
                Global.threadTimer = new ThreadTimer();
            }
        }

        public void StopTimer()
        {
            if (Global.threadTimer != null)
            {
                Global.threadTimer.Stop();
                // Cleared after Stop so the next RunTimer builds a new timer.
                Global.threadTimer = null;
            }
        }

        public bool NeedHoushinKotei()
        {
            this.CheckData(); // 追加した後で軍団が滅亡することもあるので、追加する前に直しておく

            // When FromMenu is true the loop is skipped, the timer is stopped and false is
            // returned.
            if (!Reference.FromMenu) // 不在検索から飛んできた場合はロックをしない
            {
                lock (DataList)
                {
                    foreach (var data in DataList)
                    {
                        if (data.IsHoushinKotei)
                        {
                            this.RunTimer();
                            return true;
                        }
                    }
                }
            }

            this.StopTimer();

            return false;
        }
    }
}
