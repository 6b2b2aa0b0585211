/*
 * Builds the land-plot grid layout as an ordered ColumnSettingItem list, with location columns
 * first and two facility combos that both draw on Reference.ShisetsuTbl.KukakuyouNameArray. These
 * are followed by base and correction rank figures, maximum values, ten neighbour check columns,
 * hidden raw and coordinate columns, and AddressHex. The first column binds property ID2 while
 * showing the header ID. The constructor numbers each entry by its position, and a static property
 * supplies the frozen column count.
 */
using System.Collections.Generic;

namespace N14.Browse
{
    /// <summary>
    /// 区画のカラム設定を提供するクラス
    /// </summary>
    public class ColumnSettingKukaku
    {
        //---------------------------------------------------------------------
        //固定列数
        //---------------------------------------------------------------------
        private static int _FrozenColumnCountArray = 5;
        /// <summary>
        /// Five leading entries are frozen: ID2, KuniName, KyotenName1, KukakuID and ShisetsuName.
        /// The facility combo is the last of these, and the read-only KensetsuchuuShisetsuName that
        /// follows it is outside the count.
        /// </summary>
        public static int FrozenColumnCountArray
        {
            // Only a getter exists, and the private static field is not written anywhere in this
            // class. The count therefore stays 5 for all instances and can be read without an
            // instance.
            get
            {
                // Returns the field. Of the 35 entries, the 30 from KensetsuchuuShisetsuName
                // through AddressHex fall outside the frozen count.
                return _FrozenColumnCountArray;
            }
        }



        //---------------------------------------------------------------------
        //カラム設定配列
        //---------------------------------------------------------------------
        public List<ColumnSettingItem> ColumnSettingList = new List<ColumnSettingItem>()
        {
              new ColumnSettingItem() { Property = "ID2", Header = "ID", IsAscending = true, IsReadOnly = true }
            , new ColumnSettingItem() { Property = "KuniName", Header = "国", IsAscending = true, IsReadOnly = true }
            , new ColumnSettingItem() { Property = "KyotenName1", Header = "拠点", IsAscending = true, IsReadOnly = true }
            , new ColumnSettingItem() { Property = "KukakuID", Header = "区画", IsAscending = true, IsReadOnly = true }

            , new ColumnSettingItem() { Property = "ShisetsuName", Header = "施設", IsAscending = true, ColType = ColumnSettingItem.ColumnType.COMBO , ComboSource = Reference.ShisetsuTbl.KukakuyouNameArray }
            , new ColumnSettingItem() { Property = "KensetsuchuuShisetsuName", Header = "建設中", IsAscending = true, IsReadOnly = true, ColType = ColumnSettingItem.ColumnType.COMBO , ComboSource = Reference.ShisetsuTbl.KukakuyouNameArray }
            , new ColumnSettingItem() { Property = "IsKensetsuKanou", Header = "建設可", IsAscending = true, ColType = ColumnSettingItem.ColumnType.CHECK }
            , new ColumnSettingItem() { Property = "sb01C", Header = "sb1C", IsAscending = true, Visibility = System.Windows.Visibility.Collapsed}
            , new ColumnSettingItem() { Property = "b6_13F", Header = "13F bit6", IsAscending = false, ColType = ColumnSettingItem.ColumnType.CHECK, Visibility = System.Windows.Visibility.Collapsed}
            , new ColumnSettingItem() { Property = "b7_13F", Header = "拡張済", IsAscending = false, IsReadOnly = false, ColType = ColumnSettingItem.ColumnType.CHECK }

            , new ColumnSettingItem() { Property = "KukakuBase", Header = "区画基本値", IsAscending = false }
            , new ColumnSettingItem() { Property = "KokudakaRankBase", Header = "石基礎R", IsAscending = false }
            , new ColumnSettingItem() { Property = "SyougyouRankBase", Header = "商基礎R", IsAscending = false }
            , new ColumnSettingItem() { Property = "HeisyaRankBase", Header = "兵基礎R", IsAscending = false }

            , new ColumnSettingItem() { Property = "KokudakaRankHosei", Header = "石補正R", IsAscending = false, IsReadOnly = true }
            , new ColumnSettingItem() { Property = "SyougyouRankHosei", Header = "商補正R", IsAscending = false, IsReadOnly = true }
            , new ColumnSettingItem() { Property = "HeisyaRankHosei", Header = "兵補正R", IsAscending = false, IsReadOnly = true }

            , new ColumnSettingItem() { Property = "KokudakaMax", Header = "石高Max", IsAscending = false, IsReadOnly = false }
            , new ColumnSettingItem() { Property = "SyougyouMax", Header = "商業Max", IsAscending = false, IsReadOnly = false }
            , new ColumnSettingItem() { Property = "HeisyaMax", Header = "兵舎Max", IsAscending = false, IsReadOnly = false }

            , new ColumnSettingItem() { Property = "Rinsetsu1", Header = "隣接1", IsAscending = false, ColType = ColumnSettingItem.ColumnType.CHECK  }
            , new ColumnSettingItem() { Property = "Rinsetsu2", Header = "隣接2", IsAscending = false, ColType = ColumnSettingItem.ColumnType.CHECK }
            , new ColumnSettingItem() { Property = "Rinsetsu3", Header = "隣接3", IsAscending = false, ColType = ColumnSettingItem.ColumnType.CHECK }
            , new ColumnSettingItem() { Property = "Rinsetsu4", Header = "隣接4", IsAscending = false, ColType = ColumnSettingItem.ColumnType.CHECK }
            , new ColumnSettingItem() { Property = "Rinsetsu5", Header = "隣接5", IsAscending = false, ColType = ColumnSettingItem.ColumnType.CHECK }
            , new ColumnSettingItem() { Property = "Rinsetsu6", Header = "隣接6", IsAscending = false, ColType = ColumnSettingItem.ColumnType.CHECK }
            , new ColumnSettingItem() { Property = "Rinsetsu7", Header = "隣接7", IsAscending = false, ColType = ColumnSettingItem.ColumnType.CHECK }
            , new ColumnSettingItem() { Property = "Rinsetsu8", Header = "隣接8", IsAscending = false, ColType = ColumnSettingItem.ColumnType.CHECK }
            , new ColumnSettingItem() { Property = "Rinsetsu9", Header = "隣接9", IsAscending = false, ColType = ColumnSettingItem.ColumnType.CHECK }
            , new ColumnSettingItem() { Property = "Rinsetsu10", Header = "隣接10", IsAscending = false, ColType = ColumnSettingItem.ColumnType.CHECK }
            , new ColumnSettingItem() { Property = "bt01D", Header = "bt1D", IsAscending = true, Visibility = System.Windows.Visibility.Collapsed}
            , new ColumnSettingItem() { Property = "sb136", Header = "sb136", IsAscending = true, Visibility = System.Windows.Visibility.Collapsed}
            , new ColumnSettingItem() { Property = "PointX", Header = "PointX", IsAscending = true, Visibility = System.Windows.Visibility.Collapsed}
            , new ColumnSettingItem() { Property = "PointY", Header = "PointY", IsAscending = true, Visibility = System.Windows.Visibility.Collapsed}


            , new ColumnSettingItem() { Property = "AddressHex", Header = "アドレス", IsAscending = true, IsReadOnly = true }
            
        };


        /// <summary>コンストラクタ</summary>
        public ColumnSettingKukaku()
        {
            //-----------------------------------------------------------------
            // カラムリストのインデックス値と各要素のインデックス値が一緒であることを保証する
            // カラムリストに対して本メソッドを実行すると、各要素にIndex情報を追記するので
            // それが終わって初めてGridViewにこのカラムリストを渡す準備ができたことになる
            //-----------------------------------------------------------------
            for (int i = 0; i < ColumnSettingList.Count; i++)
            {
                // This runs after the field initializer has built all 35 entries. ID2 gets ID 0,
                // Rinsetsu1 to Rinsetsu10 get 20 to 29, and AddressHex gets 34.
                ColumnSettingList[i].ID = i;
                // Index is given the same position as ID, so both match the list order once
                // construction finishes.
                ColumnSettingList[i].Index = i;
            }
        }
    }
}
