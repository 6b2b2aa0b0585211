/*
 * Does one tick of the fixing work. The constructor refreshes the game date, and ProcA acts only
 * on the first day of a month. It stops the timer when nothing is fixed; otherwise it rebuilds the
 * faction and corps tables and applies the policy fixes. The stronghold, warrior and unit tables
 * are rebuilt only when stronghold assignments are fixed.
 */
namespace N14.Browse
{
    using System;
    using Tool;

    /// <summary>
    /// タイマー処理クラス
    /// </summary>
    public class TimerMethod
    {
        public TimerMethod()
        {
            Reference.IndexAddressTbl.SetDate();
        }

        public void ProcA()
        {
            // Ticks that fall on any other day return without reading more.
            if (Reference.DateNichi != 1)
            {
                return;
            }

            if ((Global.HoushinKoteiTbl.DataList.Count == 0) && (Global.ChokkatsuHaikaKoteiTbl.DataList.Count == 0))
            {
                Global.threadTimer.Stop();
                return;
            }

            // 毎回テーブルの初期化をするのは非効率のようだが、実行速度に影響はなかった
            Reference.SeiryokuTbl = new SeiryokuTable();
            // Rebuilt before CheckData runs so the faction match uses current game state.
            Reference.GundanTbl = new GundanTable();
            Reference.SeiryokuTbl.EditData();

            if (0 < Global.HoushinKoteiTbl.DataList.Count)
            {
                this.HoushinKotei();
            }

            if (0 < Global.ChokkatsuHaikaKoteiTbl.DataList.Count)
            {
                Reference.KyotenTbl = new KyotenTable();
                Reference.BusyouTbl = new BusyouTable();
                Reference.ButaiTbl = new ButaiTable();
                this.ChokkatsuHaikaKotei();
            }
        }

        public void HoushinKotei()
        {
            Global.HoushinKoteiTbl.CheckData();
            Gundan gundan;
            byte[] houshinAddressByte;
            lock (Global.HoushinKoteiTbl.DataList)
            {
                foreach (var hk in Global.HoushinKoteiTbl.DataList)
                {
                    gundan = Reference.GundanTbl[hk.GundanAddress];
                    // Writes only for corps still found in the freshly read table.
                    if (gundan != null)
                    {
                        houshinAddressByte = BitConverter.GetBytes(hk.HoushinAddress);
                        // Writes the stored policy address as four bytes at four bytes past the
                        // corps address, on every qualifying tick, whether or not the value
                        // changed.
                        Debug.WriteProcessMemory(N14.Process.Handle, hk.GundanAddress + 4, houshinAddressByte);
                    }
                }
            }
        }

        public void ChokkatsuHaikaKotei()
        {
            Global.ChokkatsuHaikaKoteiTbl.CheckData();
            Kyoten kyoten;
            lock (Global.ChokkatsuHaikaKoteiTbl.DataList)
            {
                foreach (var chk in Global.ChokkatsuHaikaKoteiTbl.DataList)
                {
                    kyoten = Reference.KyotenTbl[chk.KyotenAddress];
                    if (kyoten != null)
                    {
                        // Moves the stronghold back only when its corps differs from the fixed
                        // one.
                        if (chk.GundanAddress != kyoten.GundanAddress)
                        {
                            kyoten.ChangeGundanAddress(chk.GundanAddress);
                        }
                    }
                }
            }
        }
    }
}
