/*
 * Decides which rows each data grid shows. Each tab has a ListCollectionView, and rows are kept or
 * hidden by the selected faction, a faction condition (選, 他, 無, 全) and an officer status
 * condition. Each view setter stores its view in its own field and also in
 * ListCollectionViewArray, at the slot for its Reference.DataName. For the eight faction-filtered
 * tabs, a changed view, faction or condition reassigns the tab's Filter, so WPF runs the matching
 * FilterCallback again over every row. When the refreshed tab is the selected one, Status is
 * rebuilt from the scenario name, the date and the filtered row count. Bindings learn of every
 * change through INotifyPropertyChanged.
 */
using System;
using System.Collections.Generic;
using System.Windows.Data;
using System.ComponentModel;

namespace N14.Browse
{
    /// <summary>
    /// フィルタクラス
    /// </summary>
    public class FilterdView : INotifyPropertyChanged
    {
        #region フィールド

        /// <summary>
        /// One view per grid. Each backs one property below and is copied into
        /// ListCollectionViewArray when set.
        /// </summary>
        ListCollectionView _listCollectionViewBusyou;
        ListCollectionView _listCollectionViewBusyouKyoten;
        ListCollectionView _listCollectionViewKukaku;
        ListCollectionView _listCollectionViewSeiryoku;
        ListCollectionView _listCollectionViewGundan;
        ListCollectionView _listCollectionViewBusyouButai;
        ListCollectionView _listCollectionViewBusyouTatemono;
        ListCollectionView _listCollectionViewKahou;
        ListCollectionView _listCollectionViewKokujin;
        ListCollectionView _listCollectionViewYousyo;
        ListCollectionView _listCollectionViewKaidou;
        ListCollectionView _listCollectionViewShisetsu;
        ListCollectionView _listCollectionViewSeisaku;
        ListCollectionView _listCollectionViewSenpou;
        ListCollectionView _listCollectionViewTokusei;
        ListCollectionView _listCollectionViewSeichouType;
        ListCollectionView _listCollectionViewChihou;
        ListCollectionView _listCollectionViewKuni;
        ListCollectionView _listCollectionViewKouka;
        ListCollectionView _listCollectionViewHoushin;
        ListCollectionView _listCollectionViewParam;

        /// <summary>
        /// Names bound to the faction list. The selected position in this list is used directly as
        /// an index into Reference.SeiryokuTbl.SeiryokuIDList.
        /// </summary>
        List<string> _seiryokuNameList;
        /// <summary>
        /// Faction ID that CheckSeiryoku compares rows against; -1 while no faction is selected.
        /// </summary>
        int _selectedSeiryokuID;
        /// <summary>
        /// Position in SeiryokuNameList; -1 means nothing is selected.
        /// </summary>
        int _selectedSeiryokuIndex;

        /// <summary>
        /// Read by CheckSeiryoku and FilterCallbackKokujin, so it affects all eight
        /// faction-filtered tabs.
        /// </summary>
        Reference.RadioSeiryoku _seiryokuJouken;          //ラジオボタンの状態
        /// <summary>
        /// Read only by CheckMibun, which only the officer filter calls.
        /// </summary>
        Reference.RadioMibun _mibunJouken;          //ラジオボタンの状態

        string _status;

        #endregion

        #region プロパティ

        /// <summary>
        /// 武将情報のフィルタビュー
        /// </summary>
        public ListCollectionView ListCollectionViewBusyou
        {
            get { return _listCollectionViewBusyou; }
            set
            {
                // Setting the same view again stores, refreshes and notifies nothing.
                if (value == _listCollectionViewBusyou)
                    return;

                _listCollectionViewBusyou = value;
                // The array slot is written before Refresh because RefreshStatusBar reads the
                // selected tab's view from ListCollectionViewArray, not from this field.
                ListCollectionViewArray[(int)Reference.DataName.武将] = value;
                // Puts FilterCallbackBusyou on the new view, so it shows filtered rows from the
                // start.
                this.Refresh(Reference.DataName.武将);
                this.OnPropertyChanged("ListCollectionViewBusyou");
            }
        }

        /// <summary>
        /// 所属拠点情報のフィルタビュー
        /// </summary>
        public ListCollectionView ListCollectionViewKyoten
        {
            get { return _listCollectionViewBusyouKyoten; }
            set
            {
                if (value == _listCollectionViewBusyouKyoten)
                    return;

                _listCollectionViewBusyouKyoten = value;
                // Same order as the officer view: array slot first, then the filter and status
                // refresh.
                ListCollectionViewArray[(int)Reference.DataName.拠点] = value;
                this.Refresh(Reference.DataName.拠点);
                this.OnPropertyChanged("ListCollectionViewKyoten");
            }
        }

        public ListCollectionView ListCollectionViewKukaku
        {
            get { return _listCollectionViewKukaku; }
            set
            {
                if (value == _listCollectionViewKukaku)
                    return;

                _listCollectionViewKukaku = value;
                ListCollectionViewArray[(int)Reference.DataName.区画] = value;
                this.Refresh(Reference.DataName.区画);
                this.OnPropertyChanged("ListCollectionViewKukaku");
            }
        }

        public ListCollectionView ListCollectionViewSeiryoku
        {
            get { return _listCollectionViewSeiryoku; }
            set
            {
                if (value == _listCollectionViewSeiryoku)
                    return;

                _listCollectionViewSeiryoku = value;
                // This view and the reference-list views below without a Refresh call (家宝, 施設, 政策,
                // 戦法, 特性, 成長型, 地方, 国, 効果, 方針, パラメータ) get no filter, so they show every row.
                ListCollectionViewArray[(int)Reference.DataName.勢力] = value;
                this.OnPropertyChanged("ListCollectionViewSeiryoku");
            }
        }

        public ListCollectionView ListCollectionViewGundan
        {
            get { return _listCollectionViewGundan; }
            set
            {
                if (value == _listCollectionViewGundan)
                    return;

                _listCollectionViewGundan = value;
                ListCollectionViewArray[(int)Reference.DataName.軍団] = value;
                this.OnPropertyChanged("ListCollectionViewGundan");
            }
        }

        public ListCollectionView ListCollectionViewButai
        {
            get { return _listCollectionViewBusyouButai; }
            set
            {
                if (value == _listCollectionViewBusyouButai)
                    return;

                _listCollectionViewBusyouButai = value;
                ListCollectionViewArray[(int)Reference.DataName.部隊] = value;
                this.Refresh(Reference.DataName.部隊);
                this.OnPropertyChanged("ListCollectionViewButai");
            }
        }

        public ListCollectionView ListCollectionViewTatemono
        {
            get { return _listCollectionViewBusyouTatemono; }
            set
            {
                if (value == _listCollectionViewBusyouTatemono)
                    return;

                _listCollectionViewBusyouTatemono = value;
                ListCollectionViewArray[(int)Reference.DataName.建物] = value;
                this.Refresh(Reference.DataName.建物);
                this.OnPropertyChanged("ListCollectionViewTatemono");
            }
        }

        public ListCollectionView ListCollectionViewKahou
        {
            get { return _listCollectionViewKahou; }
            set
            {
                if (value == _listCollectionViewKahou)
                    return;

                _listCollectionViewKahou = value;
                ListCollectionViewArray[(int)Reference.DataName.家宝] = value;
                this.OnPropertyChanged("ListCollectionViewKahou");
            }
        }

        public ListCollectionView ListCollectionViewKokujin
        {
            get { return _listCollectionViewKokujin; }
            set
            {
                if (value == _listCollectionViewKokujin)
                    return;

                _listCollectionViewKokujin = value;
                ListCollectionViewArray[(int)Reference.DataName.国人衆] = value;
                this.Refresh(Reference.DataName.国人衆);
                this.OnPropertyChanged("ListCollectionViewKokujin");
            }
        }

        public ListCollectionView ListCollectionViewYousyo
        {
            get { return _listCollectionViewYousyo; }
            set
            {
                if (value == _listCollectionViewYousyo)
                    return;

                _listCollectionViewYousyo = value;
                ListCollectionViewArray[(int)Reference.DataName.要所] = value;
                this.Refresh(Reference.DataName.要所);
                this.OnPropertyChanged("ListCollectionViewYousyo");
            }
        }

        public ListCollectionView ListCollectionViewKaidou
        {
            get { return _listCollectionViewKaidou; }
            set
            {
                if (value == _listCollectionViewKaidou)
                    return;

                _listCollectionViewKaidou = value;
                ListCollectionViewArray[(int)Reference.DataName.街道] = value;
                this.Refresh(Reference.DataName.街道);
                this.OnPropertyChanged("ListCollectionViewKaidou");
            }
        }

        public ListCollectionView ListCollectionViewShisetsu
        {
            get { return _listCollectionViewShisetsu; }
            set
            {
                if (value == _listCollectionViewShisetsu)
                    return;

                _listCollectionViewShisetsu = value;
                ListCollectionViewArray[(int)Reference.DataName.施設] = value;
                this.OnPropertyChanged("ListCollectionViewShisetsu");
            }
        }

        public ListCollectionView ListCollectionViewSeisaku
        {
            get { return _listCollectionViewSeisaku; }
            set
            {
                if (value == _listCollectionViewSeisaku)
                    return;

                _listCollectionViewSeisaku = value;
                ListCollectionViewArray[(int)Reference.DataName.政策] = value;
                this.OnPropertyChanged("ListCollectionViewSeisaku");
            }
        }

        public ListCollectionView ListCollectionViewSenpou
        {
            get { return _listCollectionViewSenpou; }
            set
            {
                if (value == _listCollectionViewSenpou)
                    return;

                _listCollectionViewSenpou = value;
                ListCollectionViewArray[(int)Reference.DataName.戦法] = value;
                this.OnPropertyChanged("ListCollectionViewSenpou");
            }
        }

        public ListCollectionView ListCollectionViewTokusei
        {
            get { return _listCollectionViewTokusei; }
            set
            {
                if (value == _listCollectionViewTokusei)
                    return;

                _listCollectionViewTokusei = value;
                ListCollectionViewArray[(int)Reference.DataName.特性] = value;
                this.OnPropertyChanged("ListCollectionViewTokusei");
            }
        }

        public ListCollectionView ListCollectionViewSeichouType
        {
            get { return _listCollectionViewSeichouType; }
            set
            {
                if (value == _listCollectionViewSeichouType)
                    return;

                _listCollectionViewSeichouType = value;
                ListCollectionViewArray[(int)Reference.DataName.成長型] = value;
                this.OnPropertyChanged("ListCollectionViewSeichouType");
            }
        }

        public ListCollectionView ListCollectionViewChihou
        {
            get { return _listCollectionViewChihou; }
            set
            {
                if (value == _listCollectionViewChihou)
                    return;

                _listCollectionViewChihou = value;
                ListCollectionViewArray[(int)Reference.DataName.地方] = value;
                this.OnPropertyChanged("ListCollectionViewChihou");
            }
        }

        public ListCollectionView ListCollectionViewKuni
        {
            get { return _listCollectionViewKuni; }
            set
            {
                if (value == _listCollectionViewKuni)
                    return;

                _listCollectionViewKuni = value;
                ListCollectionViewArray[(int)Reference.DataName.国] = value;
                this.OnPropertyChanged("ListCollectionViewKuni");
            }
        }

        public ListCollectionView ListCollectionViewKouka
        {
            get { return _listCollectionViewKouka; }
            set
            {
                if (value == _listCollectionViewKouka)
                    return;

                _listCollectionViewKouka = value;
                ListCollectionViewArray[(int)Reference.DataName.効果] = value;
                this.OnPropertyChanged("ListCollectionViewKouka");
            }
        }

        public ListCollectionView ListCollectionViewHoushin
        {
            get { return _listCollectionViewHoushin; }
            set
            {
                if (value == _listCollectionViewHoushin)
                    return;

                _listCollectionViewHoushin = value;
                ListCollectionViewArray[(int)Reference.DataName.方針] = value;
                this.OnPropertyChanged("ListCollectionViewHoushin");
            }
        }

        public ListCollectionView ListCollectionViewParam
        {
            get { return _listCollectionViewParam; }
            set
            {
                if (value == _listCollectionViewParam)
                    return;

                _listCollectionViewParam = value;
                ListCollectionViewArray[(int)Reference.DataName.Param] = value;
                this.OnPropertyChanged("ListCollectionViewParam");
            }
        }

        /// <summary>
        /// Views indexed by (int)Reference.DataName. The constructor sizes it from
        /// Global.DataGridCount, and a slot stays null until its property is set.
        /// </summary>
        public ListCollectionView[] ListCollectionViewArray
        {
            get;
            private set;
        }

        /// <summary>
        /// 現存勢力データのリスト
        /// </summary>
        public List<string> SeiryokuNameList
        {
            get { return _seiryokuNameList; }
            set 
            {
                if (value != _seiryokuNameList)
                {
                    _seiryokuNameList = value;
                    this.OnPropertyChanged("SeiryokuNameList");
                }
            }
        }

        /// <summary>
        /// 勢力リストの選択インデックス
        /// </summary>
        public int SelectedSeiryokuIndex
        {
            get { return _selectedSeiryokuIndex; }
            set
            {
                // Setting -1 while already -1 returns here, so the restore below only runs after a
                // real selection existed.
                if (value == _selectedSeiryokuIndex)
                    return;

                _selectedSeiryokuIndex = value;

                if (-1 != value)
                {
                    // Any value other than -1 indexes SeiryokuIDList directly, so it must be a
                    // valid position in that list.
                    _selectedSeiryokuID = Reference.SeiryokuTbl.SeiryokuIDList[value];
                }
                else
                {
                    // On -1 the ID last stored in Reference.SelectedSeiryokuID is looked up again.
                    // For example, with SeiryokuIDList [3, 7, 12] and a stored ID of 7, the index
                    // becomes 1 and the ID stays 7.
                    int findValue = Reference.SeiryokuTbl.SeiryokuIDList.FindIndex(d => d == Reference.SelectedSeiryokuID);

                    if (-1 != findValue)
                    {
                        // Only the field is updated here. The notification at the end of the
                        // setter reports the restored index to the bound control.
                        this._selectedSeiryokuIndex = findValue;
                        this._selectedSeiryokuID = Reference.SelectedSeiryokuID;
                    }
                    else
                    {
                        // The stored faction is not in the current list, so the selection is
                        // cleared to no faction.
                        this._selectedSeiryokuID = -1;
                    }
                }

                // Writes the result back to Reference, together with the faction's address from
                // GetAddressByID. FilterCallbackKokujin reads that address.
                Reference.SelectedSeiryokuID = this._selectedSeiryokuID;
                Reference.SelectedSeiryokuAddress = Reference.SeiryokuTbl.GetAddressByID(this._selectedSeiryokuID);

                // All eight faction-filtered tabs compare against the new ID, so each of their
                // filters is reassigned.
                this.Refresh(Reference.DataName.武将);
                this.Refresh(Reference.DataName.拠点);
                this.Refresh(Reference.DataName.区画);
                this.Refresh(Reference.DataName.建物);
                this.Refresh(Reference.DataName.部隊);
                this.Refresh(Reference.DataName.国人衆);
                this.Refresh(Reference.DataName.要所);
                this.Refresh(Reference.DataName.街道);

                this.OnPropertyChanged("SelectedSeiryokuIndex");
            }
        }


        public Reference.RadioSeiryoku SeiryokuJouken
        {
            get { return _seiryokuJouken; }
            set
            {
                if (_seiryokuJouken != value)
                {
                    _seiryokuJouken = value;
                    // The same eight tabs as a faction change are refreshed, because each of their
                    // filters reads this condition.
                    this.Refresh(Reference.DataName.武将);
                    this.Refresh(Reference.DataName.拠点);
                    this.Refresh(Reference.DataName.区画);
                    this.Refresh(Reference.DataName.建物);
                    this.Refresh(Reference.DataName.部隊);
                    this.Refresh(Reference.DataName.国人衆);
                    this.Refresh(Reference.DataName.要所);
                    this.Refresh(Reference.DataName.街道);
                    OnPropertyChanged("SeiryokuJouken");
                }
            }
        }

        public Reference.RadioMibun MibunJouken
        {
            get { return _mibunJouken; }
            set
            {
                if (_mibunJouken != value)
                {
                    _mibunJouken = value;
                    // Only the officer tab is refreshed, since no other filter calls CheckMibun.
                    this.Refresh(Reference.DataName.武将);
                    OnPropertyChanged("MibunJouken");
                }
            }
        }

        public string Status
        {
            get { return _status; }
            set
            {
                if (_status != value)
                {
                    // Bound to the status bar; changed only through RefreshStatusBar here.
                    _status = value;
                    OnPropertyChanged("Status");
                }
            }
        }
        #endregion

        public FilterdView()
        {
            // Starts with the 選 condition and the selected ID at -1. Until a faction is chosen,
            // CheckSeiryoku therefore passes only items whose faction ID is -1.
            _seiryokuJouken = Reference.RadioSeiryoku.選;
            _mibunJouken = Reference.RadioMibun.通常;
            _selectedSeiryokuID = -1;
            _selectedSeiryokuIndex = -1;
            // Global.DataGridCount must already be larger than every DataName index used by the
            // view setters, or their array writes go out of range.
            ListCollectionViewArray = new ListCollectionView[Global.DataGridCount];
        }

        #region メソッド

        /// <summary>
        /// 現在のタブを再表示する
        /// </summary>
        public void Refresh()
        {
            // Refreshes the tab at Global.SelectedTabIndex, reapplying its filter and updating
            // the status bar.
            this.Refresh((Reference.DataName)Global.SelectedTabIndex);
        }

        /// <summary>
        /// 該当タブを再表示する
        /// </summary>
        /// <param name="tabName"></param>
        public void Refresh(Reference.DataName tabName)
        {
            string strNen = (Reference.DateNen != 0) ? Reference.DateNen.ToString() : "?";
            string strTsuki = (Reference.DateTsuki != 0) ? Reference.DateTsuki.ToString() : "?";

            // Only the eight faction-filtered tabs have a case. A new Filter delegate makes the
            // view run the predicate again over its source, which is how a changed selection or
            // condition takes effect.
            switch (tabName)
            {
                case Reference.DataName.武将:
                    // Each case reads the view through its property, so that view must have been
                    // assigned before this tab is refreshed.
                    this.ListCollectionViewBusyou.Filter = new Predicate<object>(FilterCallbackBusyou);
                    break;

                case Reference.DataName.拠点:
                    this.ListCollectionViewKyoten.Filter = new Predicate<object>(FilterCallbackKyoten);
                    break;

                case Reference.DataName.区画:
                    this.ListCollectionViewKukaku.Filter = new Predicate<object>(FilterCallbackKukaku);
                    break;

                case Reference.DataName.部隊:
                    this.ListCollectionViewButai.Filter = new Predicate<object>(FilterCallbackButai);
                    break;

                case Reference.DataName.建物:
                    this.ListCollectionViewTatemono.Filter = new Predicate<object>(FilterCallbackTatemono);
                    break;

                case Reference.DataName.国人衆:
                    this.ListCollectionViewKokujin.Filter = new Predicate<object>(FilterCallbackKokujin);
                    break;

                case Reference.DataName.要所:
                    this.ListCollectionViewYousyo.Filter = new Predicate<object>(FilterCallbackYousyo);
                    break;

                case Reference.DataName.街道:
                    this.ListCollectionViewKaidou.Filter = new Predicate<object>(FilterCallbackKaidou);
                    break;
            }

            // The status line is rebuilt only for the tab on screen, so refreshing other tabs
            // leaves it unchanged.
            if ((int)tabName == Global.SelectedTabIndex)
            {
                RefreshStatusBar((Reference.DataName)Global.SelectedTabIndex);
            }
        }

        /// <summary>
        /// ステータスバーを更新する
        /// </summary>
        /// <param name="tabName"></param>
        public void RefreshStatusBar(Reference.DataName tabName)
        {
            // A year or month of 0 is shown as "?".
            string strNen = (Reference.DateNen != 0) ? Reference.DateNen.ToString() : "?";
            string strTsuki = (Reference.DateTsuki != 0) ? Reference.DateTsuki.ToString() : "?";
            // The slot is chosen by Global.SelectedTabIndex, not by tabName. Nothing is written
            // while that slot is still null.
            if (this.ListCollectionViewArray[Global.SelectedTabIndex] != null)
            {
                // Count is the number of rows that pass the filter, so the status line follows the
                // current conditions. For example, a month of 0 produces "?月".
                Status = string.Format(Reference.ScenarioName + " " + strNen + "年 " + strTsuki + "月 表示データ数:" + ListCollectionViewArray[Global.SelectedTabIndex].Count);
            }
        }
        #endregion

        #region FilterCallbackメソッド

        /// <summary>
        /// 武将情報のフィルタをかける
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        bool FilterCallbackBusyou(object obj)
        {
            bool flg = false;

            // Rows of any other type are hidden.
            Busyou item = obj as Busyou;
            if (item == null)
                return false;

            // Rows with MibunSyousaiID -1 are hidden under every condition, 全 included.
            if (item.MibunSyousaiID == -1)  //身分詳細
            {
                return false;
            }

            // Uses the officer's own SeiryokuID when it is 0 or more, otherwise GundanSeiryokuID.
            // For example, SeiryokuID -1 with GundanSeiryokuID 4 checks 4.
            int seiryokuAdress = (0 <= item.SeiryokuID) ? item.SeiryokuID : item.GundanSeiryokuID;

            // A nonzero KyotenSeiryokuAddress becomes a faction ID through SeiryokuTbl, and 0
            // gives -1. It goes in as the second ID, so under 選 an officer also passes when only
            // his Kyoten's faction matches.
            int kyotenSeiryokuID = (0 != item.KyotenSeiryokuAddress) ? Reference.SeiryokuTbl[item.KyotenSeiryokuAddress].ID : -1;

            // Both the faction condition and the status condition must pass.
            if (CheckSeiryoku(seiryokuAdress, kyotenSeiryokuID) && CheckMibun(item.MibunSyousaiID))
            {
                flg = true;
            }
            else
            {
                flg = false;
            }

            return flg;
        }

        /// <summary>
        /// 所属拠点情報のフィルタをかける
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        bool FilterCallbackKyoten(object obj)
        {
            bool flg = false;

            Kyoten item = obj as Kyoten;
            if (item == null)
                return false;

            // Rows with GundanAddress 0 are hidden under every condition.
            if (item.GundanAddress == 0)
            {
                return false;
            }

            if (CheckSeiryoku(item.KyotenSeiryokuID))
            {
                flg = true;
            }
            else
            {
                flg = false;
            }

            return flg;
        }

        bool FilterCallbackKukaku(object obj)
        {
            bool flg = false;

            Kukaku item = obj as Kukaku;
            if (item == null)
                return false;

            // Among rows whose faction passes, b7_13F must also be set, unless the condition is 全,
            // which shows every row of this type.
            if (CheckSeiryoku(item.SeiryokuID))
            {
                if (item.b7_13F || SeiryokuJouken == Reference.RadioSeiryoku.全)
                {
                    flg = true;
                }
            }
            else
            {
                flg = false;
            }

            return flg;
        }

        /// <summary>
        /// 部隊情報のフィルタをかける
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        bool FilterCallbackButai(object obj)
        {
            bool flg = false;

            Butai item = obj as Butai;
            if (item == null)
                return false;

            // Rows with SyozokuKyotenAddress 0 are hidden under every condition; the rest are
            // checked by GundanSeiryokuID.
            if (item.SyozokuKyotenAddress == 0)
            {
                return false;
            }

            if (CheckSeiryoku(item.GundanSeiryokuID))
            {
                flg = true;
            }
            else
            {
                flg = false;
            }

            return flg;
        }

        bool FilterCallbackTatemono(object obj)
        {
            bool flg = false;

            Tatemono item = obj as Tatemono;
            if (item == null)
                return false;

            // Checked by the faction ID of the building's Kyoten.
            if (CheckSeiryoku(item.KyotenSeiryokuID))
            {
                flg = true;
            }
            else
            {
                flg = false;
            }

            return flg;
        }

        bool FilterCallbackKokujin(object obj)
        {
            bool flg = false;

            Kokujin item = obj as Kokujin;
            if (item == null)
                return false;

            // This filter compares faction addresses, not IDs. An item address of 0 counts as no
            // owner: 他 excludes it and 無 requires it.
            int selectedSeiryokuAddress = Reference.SelectedSeiryokuAddress;
            switch (this.SeiryokuJouken)
            {
                case Reference.RadioSeiryoku.選:
                    // Passes only when a faction address is selected (not -1) and the owner has
                    // that address.
                    flg = (-1 != selectedSeiryokuAddress && selectedSeiryokuAddress == item.SyozokuSeiryokuAddress) ? true : false;
                    break;

                case Reference.RadioSeiryoku.他:
                    // Passes for owned rows whose owner is not the selected faction.
                    flg = (-1 != selectedSeiryokuAddress && 0 != item.SyozokuSeiryokuAddress && selectedSeiryokuAddress != item.SyozokuSeiryokuAddress) ? true : false;
                    break;

                case Reference.RadioSeiryoku.無:
                    if (0 == item.SyozokuSeiryokuAddress)
                    {
                        // Under 無, an unowned row passes only when the selected faction's address
                        // appears in one of ShijiSeiryokuAddress1 to 6.
                        if (selectedSeiryokuAddress == item.ShijiSeiryokuAddress1 ||
                            selectedSeiryokuAddress == item.ShijiSeiryokuAddress2 ||
                            selectedSeiryokuAddress == item.ShijiSeiryokuAddress3 ||
                            selectedSeiryokuAddress == item.ShijiSeiryokuAddress4 ||
                            selectedSeiryokuAddress == item.ShijiSeiryokuAddress5 ||
                            selectedSeiryokuAddress == item.ShijiSeiryokuAddress6)
                        {
                            flg = true;
                            // This break leaves the switch with flg still true. Every other 無 path
                            // reaches the assignment of false below.
                            break;
                        }
                    }
                    flg = false;
                    break;

                case Reference.RadioSeiryoku.全:
                    flg = true;
                    break;
            }

            return flg;
        }

        bool FilterCallbackYousyo(object obj)
        {
            bool flg = false;

            Yousyo item = obj as Yousyo;
            if (item == null)
                return false;

            // GetIDByAddress turns the Kyoten's faction address into an ID, so the ID-based
            // CheckSeiryoku can be used.
            if (CheckSeiryoku(Reference.SeiryokuTbl.GetIDByAddress(item.KyotenSeiryokuAddress)))
            {
                flg = true;
            }
            else
            {
                flg = false;
            }

            return flg;
        }

        bool FilterCallbackKaidou(object obj)
        {
            bool flg = false;

            Kaidou item = obj as Kaidou;
            if (item == null)
                return false;

            // Rows with YousyoAddress1 0 are hidden under every condition.
            if (item.YousyoAddress1 == 0)
            {
                return false;
            }

            // Tested against the factions of both connected Kyoten: 選 passes if either end is the
            // selected faction, and 無 only if neither end has a faction.
            if (CheckSeiryoku(item.SetsuzokuKyotenSeiryokuID1, item.SetsuzokuKyotenSeiryokuID2))
            {
                flg = true;
            }
            else
            {
                flg = false;
            }

            return flg;
        }

        bool CheckSeiryoku(int seiryokuID)
        {
            // int.MinValue marks that there is no second ID.
            return CheckSeiryoku(seiryokuID, int.MinValue);
        }
        bool CheckSeiryoku(int seiryokuID1, int seiryokuID2)
        {
            // 選 passes when any given ID equals _selectedSeiryokuID; 他 when any given ID is
            // neither -1 nor the selected one; 無 when every given ID is -1; 全 always. With 3
            // selected: (3, -1) passes 選 and fails 他 and 無, (-1, 5) passes only 他 and 全, and (-1,
            // -1) passes only 無 and 全.
            bool flg = false;

            switch (SeiryokuJouken)
            {
                case Reference.RadioSeiryoku.選:
                    if (int.MinValue == seiryokuID2)
                    {
                        flg = (seiryokuID1 == _selectedSeiryokuID) ? true : false;
                    }
                    else
                    {
                        flg = (seiryokuID1 == _selectedSeiryokuID || seiryokuID2 == _selectedSeiryokuID) ? true : false;
                    }
                    break;

                case Reference.RadioSeiryoku.他:
                    if (int.MinValue == seiryokuID2)
                    {
                        flg = (-1 != seiryokuID1 && seiryokuID1 != _selectedSeiryokuID) ? true : false;
                    }
                    else
                    {
                        flg = ((-1 != seiryokuID1 && seiryokuID1 != _selectedSeiryokuID) || (-1 != seiryokuID2 && seiryokuID2 != _selectedSeiryokuID)) ? true : false;
                    }
                    break;

                case Reference.RadioSeiryoku.無:
                    if (int.MinValue == seiryokuID2)
                    {
                        flg = (-1 == seiryokuID1) ? true : false;
                    }
                    else
                    {
                        flg = (-1 == seiryokuID1 && -1 == seiryokuID2) ? true : false;
                    }
                    break;

                case Reference.RadioSeiryoku.全:
                    flg = true;
                    break;

                default:
                    // A condition not listed hides every row.
                    break;
            }

            return flg;
        }

        bool CheckMibun(int mibunSyousaiID)
        {
            bool flg = false;

            // Each condition accepts fixed MibunSyousaiID values: 通常 0 to 4, 捕虜 5, 浪人 6, 成人前 7, 生前
            // 8, 姫 9, 他 11, and 全 any value. A value of 10 matches no condition but 全.
            switch (this.MibunJouken)
            {
                case Reference.RadioMibun.生前:
                    flg = (mibunSyousaiID == 8) ? true : false;
                    break;
                case Reference.RadioMibun.成人前:
                    flg = (mibunSyousaiID == 7) ? true : false;
                    break;
                case Reference.RadioMibun.浪人:
                    flg = (mibunSyousaiID == 6) ? true : false;
                    break;
                case Reference.RadioMibun.捕虜:
                    flg = (mibunSyousaiID == 5) ? true : false;
                    break;
                case Reference.RadioMibun.姫:
                    flg = (mibunSyousaiID == 9) ? true : false;
                    break;
                case Reference.RadioMibun.通常:
                    flg = (mibunSyousaiID == 0 ||
                           mibunSyousaiID == 1 ||
                           mibunSyousaiID == 2 ||
                           mibunSyousaiID == 3 ||
                           mibunSyousaiID == 4) ? true : false;
                    break;
                case Reference.RadioMibun.他:
                    flg = (mibunSyousaiID == 11) ? true : false;
                    break;
                case Reference.RadioMibun.全:
                    flg = true;
                    break;
                default:
                    break;
            }

            return flg;
        }

        #endregion

        #region INotifyPropertyChanged メンバ

        /// <summary>
        /// プロパティが変更されたときに発生するイベント
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;


        /// <summary>
        /// プロパティ変更通知イベントを発生させるメソッド
        /// </summary>
        /// <param name="propertyName">プロパティの名前</param>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            // Setters call this after updating their field, so listeners read the new value.
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion
    }
}
