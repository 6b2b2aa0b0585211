/*
 * Builds the stronghold grid layout as an ordered ColumnSettingItem list. It starts with
 * identifying columns and continues with troop, population, loyalty, durability and current and
 * maximum economy figures. These are followed by raw-offset numeric columns, count columns each
 * paired with a collapsed list column, and finally AddressHex. Only SeiryokuAndGundanchouName is a
 * combo column, and it reads Reference.SeiryokuTbl.SeiryokuAndGundanchouNameList whenever an
 * instance is created. The constructor stamps ID and Index with each entry's position, and a
 * static property gives a frozen column count of 5.
 */
using System.Collections.Generic;

namespace N14.Browse
{
    /// <summary>
    /// 拠点のカラム設定を提供するクラス
    /// </summary>
    public class ColumnSettingKyoten
    {
        //---------------------------------------------------------------------
        //固定列数
        //---------------------------------------------------------------------
        private static int _FrozenColumnCountArray = 5;
        /// <summary>
        /// Five entries are frozen, counted in list order: ID, SeiryokuAndGundanchouName, KuniName,
        /// ShisetsuName and Name. This makes the stronghold name the last frozen column and places
        /// the faction combo inside the frozen block. Moving Name, or inserting an entry ahead of
        /// it, would push Name out of the count unless this value is changed as well.
        /// </summary>
        public static int FrozenColumnCountArray
        {
            // There is only a getter, and the private static field is never written in this class.
            // The value is therefore fixed at 5 and shared by all instances. Reading it needs no
            // instance and does not evaluate the Reference tables.
            get
            {
                // Returns the field as is. Of the 63 entries in the list, the other 58, from Yomi
                // at position 5 through AddressHex at position 62, lie outside the frozen count.
                // The collapsed list columns in that range still hold positions.
                return _FrozenColumnCountArray;
            }
        }

        //---------------------------------------------------------------------
        //カラム設定配列
        //---------------------------------------------------------------------
        public List<ColumnSettingItem> ColumnSettingList = new List<ColumnSettingItem>()
        {
              new ColumnSettingItem() { Property = "ID", Header = "ID", IsAscending = true, IsReadOnly = true }
            , new ColumnSettingItem() { Property = "SeiryokuAndGundanchouName", Header = "所属", IsAscending = true, IsReadOnly = false, ColType = ColumnSettingItem.ColumnType.COMBO , ComboSource = Reference.SeiryokuTbl.SeiryokuAndGundanchouNameList}
            , new ColumnSettingItem() { Property = "KuniName", Header = "国", IsAscending = true, IsReadOnly = true }            
            , new ColumnSettingItem() { Property = "ShisetsuName", Header = "種類", IsAscending = false, IsReadOnly = true }
            , new ColumnSettingItem() { Property = "Name", Header = "拠点", IsAscending = true, IsReadOnly = true }                        
            , new ColumnSettingItem() { Property = "Yomi", Header = "読み", IsAscending = true, IsReadOnly = true }                
            , new ColumnSettingItem() { Property = "JousyuName", Header = "城主", IsAscending = true, IsReadOnly = true }
            , new ColumnSettingItem() { Property = "BugyouName", Header = "奉行", IsAscending = true, IsReadOnly = true }
            , new ColumnSettingItem() { Property = "Heisuu", Header = "兵数", IsAscending = false }
            , new ColumnSettingItem() { Property = "Jinkou", Header = "人口", IsAscending = false }
            , new ColumnSettingItem() { Property = "Tamichuu", Header = "民忠", IsAscending = false }
            , new ColumnSettingItem() { Property = "TaikyuuNow", Header = "耐久", IsAscending = false }
            , new ColumnSettingItem() { Property = "TaikyuuMax", Header = "耐久MAX", IsAscending = false }
            , new ColumnSettingItem() { Property = "Shiki", Header = "士気", IsAscending = false }
            , new ColumnSettingItem() { Property = "KokudakaNow", Header = "石高", IsAscending = false }
            , new ColumnSettingItem() { Property = "KokudakaMax", Header = "石高MAX", IsAscending = false, IsReadOnly = true }
            , new ColumnSettingItem() { Property = "SyougyouNow", Header = "商業", IsAscending = false }
            , new ColumnSettingItem() { Property = "SyougyouMax", Header = "商業MAX", IsAscending = false, IsReadOnly = true }
            , new ColumnSettingItem() { Property = "HeisyaNow", Header = "兵舎", IsAscending = false }
            , new ColumnSettingItem() { Property = "HeisyaMax", Header = "兵舎MAX", IsAscending = false, IsReadOnly = true }
            , new ColumnSettingItem() { Property = "Int002C", Header = "i002C", IsAscending = false }
            , new ColumnSettingItem() { Property = "Short00FC", Header = "st00FC", IsAscending = false }
            , new ColumnSettingItem() { Property = "Short0100", Header = "st0100", IsAscending = false }
            , new ColumnSettingItem() { Property = "Short0102", Header = "st0102", IsAscending = false }
            , new ColumnSettingItem() { Property = "Byte0104", Header = "bt0104", IsAscending = false }
            , new ColumnSettingItem() { Property = "Byte0105", Header = "bt0105", IsAscending = false }
            , new ColumnSettingItem() { Property = "Byte0106", Header = "bt0106", IsAscending = false }
            , new ColumnSettingItem() { Property = "Byte0107", Header = "bt0107", IsAscending = false }
            , new ColumnSettingItem() { Property = "Short0108", Header = "st0108", IsAscending = false }
            , new ColumnSettingItem() { Property = "Short010A", Header = "st010A", IsAscending = false }
            , new ColumnSettingItem() { Property = "Short010C", Header = "st010C", IsAscending = false }
            , new ColumnSettingItem() { Property = "Short010E", Header = "st010E", IsAscending = false }
            , new ColumnSettingItem() { Property = "Short0110", Header = "st0110", IsAscending = false }
            , new ColumnSettingItem() { Property = "Short0112", Header = "st0112", IsAscending = false }
            , new ColumnSettingItem() { Property = "Short0114", Header = "st0114", IsAscending = false }
            , new ColumnSettingItem() { Property = "Short0116", Header = "st0116", IsAscending = false }
            , new ColumnSettingItem() { Property = "Ptr2_HouiButaiCount", Header = "包囲", IsAscending = true, IsReadOnly = true }                
            , new ColumnSettingItem() { Property = "Ptr2_HouiButaiList", Header = "包囲部隊", IsAscending = true, IsReadOnly = true , Visibility = System.Windows.Visibility.Collapsed}           
            , new ColumnSettingItem() { Property = "Ptr2_NyuujouKanouButaiCount", Header = "入場", IsAscending = true, IsReadOnly = true }              
            , new ColumnSettingItem() { Property = "Ptr2_NyuujouKanouButaiList", Header = "入場可能部隊", IsAscending = true, IsReadOnly = true , Visibility = System.Windows.Visibility.Collapsed}                
            , new ColumnSettingItem() { Property = "Ptr2_SyutsujinButaiCount", Header = "出陣", IsAscending = true, IsReadOnly = true }              
            , new ColumnSettingItem() { Property = "Ptr2_SyutsujinButaiList", Header = "出陣部隊", IsAscending = true, IsReadOnly = true , Visibility = System.Windows.Visibility.Collapsed}                
            , new ColumnSettingItem() { Property = "Ptr2_KoudouKanouBusyouCount", Header = "行動可", IsAscending = true, IsReadOnly = true }            
            , new ColumnSettingItem() { Property = "Ptr2_KoudouKanouBusyouList", Header = "行動可能武将", IsAscending = true, IsReadOnly = true , Visibility = System.Windows.Visibility.Collapsed}
            , new ColumnSettingItem() { Property = "Ptr2_RouninCount", Header = "浪人", IsAscending = true, IsReadOnly = true }            
            , new ColumnSettingItem() { Property = "Ptr2_RouninList", Header = "浪人武将", IsAscending = true, IsReadOnly = true , Visibility = System.Windows.Visibility.Collapsed}
            , new ColumnSettingItem() { Property = "Ptr2_0044Count", Header = "pt0044 Cnt", IsAscending = true, IsReadOnly = true }            
            , new ColumnSettingItem() { Property = "Ptr2_0044List", Header = "pt0044 List", IsAscending = true, IsReadOnly = true , Visibility = System.Windows.Visibility.Collapsed}
            , new ColumnSettingItem() { Property = "Ptr2_NinmuCount", Header = "Ninmu Cnt", IsAscending = true, IsReadOnly = true }
            , new ColumnSettingItem() { Property = "Ptr2_NinmuList", Header = "Ninmu List", IsAscending = true, IsReadOnly = true , Visibility = System.Windows.Visibility.Collapsed}
            , new ColumnSettingItem() { Property = "Ptr2_0068Count", Header = "pt0068 Cnt", IsAscending = true, IsReadOnly = true }
            , new ColumnSettingItem() { Property = "Ptr2_0068List", Header = "pt0068 List", IsAscending = true, IsReadOnly = true , Visibility = System.Windows.Visibility.Collapsed}
            , new ColumnSettingItem() { Property = "Ptr2_0074Count", Header = "pt0074 Cnt", IsAscending = true, IsReadOnly = true }
            , new ColumnSettingItem() { Property = "Ptr2_0074List", Header = "pt0074 List", IsAscending = true, IsReadOnly = true , Visibility = System.Windows.Visibility.Collapsed}
            , new ColumnSettingItem() { Property = "Ptr2_008CCount", Header = "pt008C Cnt", IsAscending = true, IsReadOnly = true }
            , new ColumnSettingItem() { Property = "Ptr2_008CList", Header = "pt008C List", IsAscending = true, IsReadOnly = true , Visibility = System.Windows.Visibility.Collapsed}
            , new ColumnSettingItem() { Property = "Ptr2_00A4Count", Header = "pt00A4 Cnt", IsAscending = true, IsReadOnly = true }
            , new ColumnSettingItem() { Property = "Ptr2_00A4List", Header = "pt00A4 List", IsAscending = true, IsReadOnly = true , Visibility = System.Windows.Visibility.Collapsed}
            , new ColumnSettingItem() { Property = "Ptr2_00B0_ButaiCount", Header = "pt00B0 Cnt", IsAscending = true, IsReadOnly = true }
            , new ColumnSettingItem() { Property = "Ptr2_00B0_ButaiList", Header = "pt00B0 List", IsAscending = true, IsReadOnly = true , Visibility = System.Windows.Visibility.Collapsed}
            , new ColumnSettingItem() { Property = "Ptr2_TatemonoCount", Header = "Tatemono Cnt", IsAscending = true, IsReadOnly = true }
            , new ColumnSettingItem() { Property = "Ptr2_TatemonoList", Header = "Tatemono List", IsAscending = true, IsReadOnly = true , Visibility = System.Windows.Visibility.Collapsed}
                        
            , new ColumnSettingItem() { Property = "AddressHex", Header = "アドレス", IsAscending = true, IsReadOnly = true }
            
        };



        /// <summary>コンストラクタ</summary>
        public ColumnSettingKyoten()
        {
            //-----------------------------------------------------------------
            // カラムリストのインデックス値と各要素のインデックス値が一緒であることを保証する
            // カラムリストに対して本メソッドを実行すると、各要素にIndex情報を追記するので
            // それが終わって初めてGridViewにこのカラムリストを渡す準備ができたことになる
            //-----------------------------------------------------------------
            for (int i = 0; i < ColumnSettingList.Count; i++)
            {
                // The list is complete when this loop runs, because field initializers execute
                // first. Each count column and its collapsed list column receive consecutive IDs;
                // for example Ptr2_HouiButaiCount gets 36 and Ptr2_HouiButaiList gets 37.
                // AddressHex, the last of 63 entries, gets 62. Adding such a pair in the middle
                // shifts every later ID by two.
                ColumnSettingList[i].ID = i;
                // Index gets the same position as ID, so the two agree for every item once
                // construction finishes. Items added to the public list later are not renumbered
                // by this loop.
                ColumnSettingList[i].Index = i;
            }
        }
    }
}
