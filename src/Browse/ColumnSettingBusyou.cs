/*
 * Builds the officer grid layout as an ordered list of ColumnSettingItem entries. Each entry names
 * the bound property, its header text and a sort direction flag, and may add read-only state, a
 * combo or check cell type with its item source, or collapsed visibility. Some entries combine
 * these settings, such as the read-only combo columns MibunSyousaiName, MibunName and KahouName.
 * The list is an instance field filled by its initializer, so each new instance creates fresh
 * items and reads the Reference tables and name arrays at that moment. The constructor then stamps
 * every item with its list position, and a static property gives the frozen column count shared by
 * all instances.
 */
using System.Collections.Generic;
using System.Windows;

namespace N14.Browse
{
    /// <summary>
    /// 武将のカラム設定を提供するクラス
    /// </summary>
    public class ColumnSettingBusyou
    {
        //---------------------------------------------------------------------
        //固定列数
        //---------------------------------------------------------------------
        private static int _FrozenColumnCountArray = 4;
        /// <summary>
        /// Number of frozen columns, counted in ColumnSettingList order. With the current list
        /// these are ID, Name, SeiryokuAndGundanchouName and KyotenName, the last two being combo
        /// columns. The value is a position count rather than a property name, so inserting,
        /// removing or moving any of the first four entries changes which columns fall inside it.
        /// This value has to be raised or lowered along with such a change. It is static, so it can
        /// be read without creating an instance and is the same for every instance.
        /// </summary>
        public static int FrozenColumnCountArray
        {
            // Only a getter is exposed, so callers cannot change the count. The backing field is
            // private and nothing in this class assigns it after its initializer, so the value
            // stays 4 for the life of the process. Reading it does not build ColumnSettingList or
            // evaluate the Reference tables, which creating an instance does.
            get
            {
                // Returns the static field directly. The list has 91 entries, so a value of 4
                // leaves the other 87, from SyozaiName at position 4 through AddressHex at
                // position 90, outside the frozen count. The many Visibility.Collapsed entries in
                // that range still occupy positions in the list and in the ID numbering, so
                // collapsing or showing a column never shifts which entries the count covers.
                return _FrozenColumnCountArray;
            }
        }



        //---------------------------------------------------------------------
        //カラム設定配列
        //---------------------------------------------------------------------
        public List<ColumnSettingItem> ColumnSettingList = new List<ColumnSettingItem>()
        {
            new ColumnSettingItem() { Property = "ID", Header = "ID", IsAscending = true, IsReadOnly = true, }
            , new ColumnSettingItem() { Property = "Name", Header = "名前", IsAscending = true, IsReadOnly = true, }
            , new ColumnSettingItem() { Property = "SeiryokuAndGundanchouName", Header = "所属", IsAscending = true, ColType = ColumnSettingItem.ColumnType.COMBO , ComboSource = Reference.SeiryokuTbl.SeiryokuAndGundanchouNameList }
            , new ColumnSettingItem() { Property = "KyotenName", Header = "所属拠点", IsAscending = true, ColType = ColumnSettingItem.ColumnType.COMBO , ComboSource = Reference.YousyoTbl.KyotenNameArray }
            , new ColumnSettingItem() { Property = "SyozaiName", Header = "所在", IsAscending = true, IsReadOnly = true, }
            , new ColumnSettingItem() { Property = "NameYomi", Header = "名前読み", IsAscending = true, IsReadOnly = true, }
            , new ColumnSettingItem() { Property = "Tsuusyou", Header = "通称", IsAscending = true, IsReadOnly = true, Visibility = Visibility.Collapsed }
            , new ColumnSettingItem() { Property = "TsuusyouYomi", Header = "通称読み", IsAscending = true, IsReadOnly = true, Visibility = Visibility.Collapsed  }
            , new ColumnSettingItem() { Property = "KetsuzokuID", Header = "血族", IsAscending = true }
            , new ColumnSettingItem() { Property = "ChichiName", Header = "実父", IsAscending = true, IsReadOnly = true }
            , new ColumnSettingItem() { Property = "YoufuName", Header = "養父", IsAscending = true, IsReadOnly = true }
            , new ColumnSettingItem() { Property = "HaigusyaName", Header = "配偶者", IsAscending = true, IsReadOnly = true }
            , new ColumnSettingItem() { Property = "HahaName", Header = "母", IsAscending = true, IsReadOnly = true, Visibility = Visibility.Collapsed }
            , new ColumnSettingItem() { Property = "ShisonJisshiName", Header = "実子", IsAscending = false, IsReadOnly = true, Visibility = Visibility.Collapsed  }
            , new ColumnSettingItem() { Property = "ShisonYoushiName", Header = "養子", IsAscending = false, IsReadOnly = true, Visibility = Visibility.Collapsed  }
            , new ColumnSettingItem() { Property = "ShisonMagoName", Header = "孫", IsAscending = false, IsReadOnly = true, Visibility = Visibility.Collapsed  }
            , new ColumnSettingItem() { Property = "ShinaiBusyouName", Header = "親愛武将", IsAscending = true, IsReadOnly = true, Visibility = Visibility.Collapsed  }
            , new ColumnSettingItem() { Property = "KenoBusyouName", Header = "嫌悪武将", IsAscending = true, IsReadOnly = true, Visibility = Visibility.Collapsed }
            , new ColumnSettingItem() { Property = "MibunSyousaiName", Header = "身分", IsAscending = true, IsReadOnly = true, ColType = ColumnSettingItem.ColumnType.COMBO , ComboSource = Reference.MIBUN_SYOUSAI_NAME }
            , new ColumnSettingItem() { Property = "MibunName", Header = "状態", IsAscending = true, IsReadOnly = true, ColType = ColumnSettingItem.ColumnType.COMBO , ComboSource = Reference.MIBUN_NAME, Visibility = Visibility.Collapsed}
            , new ColumnSettingItem() { Property = "IsIchimon", Header = "一門", IsAscending = false, IsReadOnly = true, ColType = ColumnSettingItem.ColumnType.CHECK }
            , new ColumnSettingItem() { Property = "IsJousyu", Header = "城主", IsAscending = false, ColType = ColumnSettingItem.ColumnType.CHECK }
            , new ColumnSettingItem() { Property = "IsBugyou", Header = "奉行", IsAscending = false, ColType = ColumnSettingItem.ColumnType.CHECK }
            , new ColumnSettingItem() { Property = "SeibetsuName", Header = "性別", IsAscending = false, ColType = ColumnSettingItem.ColumnType.COMBO , ComboSource = Reference.SEIBETSU_NAME }
            , new ColumnSettingItem() { Property = "Nenrei", Header = "年齢", IsAscending = true }
            , new ColumnSettingItem() { Property = "Yomei", Header = "余命", IsAscending = true }
            , new ColumnSettingItem() { Property = "Shikan", Header = "仕官", IsAscending = false }
            , new ColumnSettingItem() { Property = "Seinen", Header = "生年", IsAscending = true , Visibility = Visibility.Collapsed}
            , new ColumnSettingItem() { Property = "Toujounen", Header = "登場年", IsAscending = true }
            , new ColumnSettingItem() { Property = "Botsunen", Header = "没年", IsAscending = true , Visibility = Visibility.Collapsed}
            , new ColumnSettingItem() { Property = "ShikanNen", Header = "仕官年", IsAscending = true , Visibility = Visibility.Collapsed}            
            , new ColumnSettingItem() { Property = "ChuuseiDisp", Header = "忠誠", IsAscending = true, IsReadOnly = true }
            , new ColumnSettingItem() { Property = "HitsuyouChuusei", Header = "必要忠誠", IsAscending = false }
            , new ColumnSettingItem() { Property = "ChuuseiHoseiGoukei", Header = "忠誠補正合計", IsAscending = true, IsReadOnly = true , Visibility = Visibility.Collapsed}
            , new ColumnSettingItem() { Property = "Syugi", Header = "主義", IsAscending = false }
            , new ColumnSettingItem() { Property = "Souzou", Header = "創造", IsAscending = false , Visibility = Visibility.Collapsed}
            , new ColumnSettingItem() { Property = "ShidouName", Header = "士道", IsAscending = true, ColType = ColumnSettingItem.ColumnType.COMBO , ComboSource = Reference.SHIDOU_NAME }
            , new ColumnSettingItem() { Property = "TousotsuGoukei", Header = "統率", IsAscending = false }
            , new ColumnSettingItem() { Property = "BuyuuGoukei", Header = "武勇", IsAscending = false }
            , new ColumnSettingItem() { Property = "ChiryakuGoukei", Header = "知略", IsAscending = false }
            , new ColumnSettingItem() { Property = "SeijiGoukei", Header = "政治", IsAscending = false }
            , new ColumnSettingItem() { Property = "Tousotsu", Header = "統率基礎", IsAscending = false , Visibility = Visibility.Collapsed}
            , new ColumnSettingItem() { Property = "Buyuu", Header = "武勇基礎", IsAscending = false , Visibility = Visibility.Collapsed}
            , new ColumnSettingItem() { Property = "Chiryaku", Header = "知略基礎", IsAscending = false , Visibility = Visibility.Collapsed}
            , new ColumnSettingItem() { Property = "Seiji", Header = "政治基礎", IsAscending = false , Visibility = Visibility.Collapsed}
            , new ColumnSettingItem() { Property = "TousotsuKeiken", Header = "統率経験", IsAscending = false , Visibility = Visibility.Collapsed}
            , new ColumnSettingItem() { Property = "BuyuuKeiken", Header = "武勇経験", IsAscending = false , Visibility = Visibility.Collapsed}
            , new ColumnSettingItem() { Property = "ChiryakuKeiken", Header = "知略経験", IsAscending = false , Visibility = Visibility.Collapsed}
            , new ColumnSettingItem() { Property = "SeijiKeiken", Header = "政治経験", IsAscending = false , Visibility = Visibility.Collapsed}
            , new ColumnSettingItem() { Property = "SenpouName", Header = "戦法", IsAscending = true , ColType = ColumnSettingItem.ColumnType.COMBO , ComboSource = Reference.SenpouTbl.NameArray }
            , new ColumnSettingItem() { Property = "Tokuseisuu", Header = "特性数", IsAscending = false , IsReadOnly = true}
            , new ColumnSettingItem() { Property = "KahouName", Header = "家宝", IsAscending = false , IsReadOnly = true , ColType = ColumnSettingItem.ColumnType.COMBO , ComboSource = Reference.KahouTbl.NameArray}
            , new ColumnSettingItem() { Property = "SyoubyouName", Header = "傷病", IsAscending = false , ColType = ColumnSettingItem.ColumnType.COMBO , ComboSource = Reference.SYOUBYOU_NAME}
            , new ColumnSettingItem() { Property = "KuniName", Header = "国1", IsAscending = true , IsReadOnly = true}
            , new ColumnSettingItem() { Property = "ToujouKuniName", Header = "国2", IsAscending = true , IsReadOnly = true}
            , new ColumnSettingItem() { Property = "SeiryokuName", Header = "勢力", IsAscending = true , IsReadOnly = true}
            , new ColumnSettingItem() { Property = "KakuName", Header = "格", IsAscending = false , ColType = ColumnSettingItem.ColumnType.COMBO , ComboSource = Reference.BUSYOU_KAKU_NAME}
            , new ColumnSettingItem() { Property = "SeichouTypeName", Header = "成長型", IsAscending = true , ColType = ColumnSettingItem.ColumnType.COMBO , ComboSource = Reference.SEICHOU_TYPE_NAME}
            , new ColumnSettingItem() { Property = "IsByoushi", Header = "病死", IsAscending = false , ColType = ColumnSettingItem.ColumnType.CHECK}
            , new ColumnSettingItem() { Property = "IsInkyo", Header = "隠居", IsAscending = false , IsReadOnly = true, ColType = ColumnSettingItem.ColumnType.CHECK}
            , new ColumnSettingItem() { Property = "Aisyou", Header = "相性", IsAscending = true }
            , new ColumnSettingItem() { Property = "Giri", Header = "義理", IsAscending = true }
            , new ColumnSettingItem() { Property = "SyuukyouName", Header = "信仰", IsAscending = true, ColType = ColumnSettingItem.ColumnType.COMBO , ComboSource = Reference.SYUUKYOU_NAME }
            , new ColumnSettingItem() { Property = "SyutsujiName", Header = "出自", IsAscending = true, ColType = ColumnSettingItem.ColumnType.COMBO , ComboSource = Reference.SYUTSUJI_NAME }
            , new ColumnSettingItem() { Property = "KaoguraID1", Header = "顔ID1", IsAscending = true }
            , new ColumnSettingItem() { Property = "KaoguraID2", Header = "顔ID2", IsAscending = true }
            , new ColumnSettingItem() { Property = "IsLLKao", Header = "LL顔", IsAscending = false, ColType = ColumnSettingItem.ColumnType.CHECK }
            , new ColumnSettingItem() { Property = "KoeTypeName", Header = "声タイプ", IsAscending = true, ColType = ColumnSettingItem.ColumnType.COMBO , ComboSource = Reference.KOE_TYPE_NAME }
            , new ColumnSettingItem() { Property = "Short146", Header = "146", IsAscending = true , Visibility = Visibility.Collapsed}
            , new ColumnSettingItem() { Property = "I1_1E5", Header = "1E5", IsAscending = true, Visibility = Visibility.Collapsed }
            , new ColumnSettingItem() { Property = "I1_1E6", Header = "1E6", IsAscending = true, Visibility = Visibility.Collapsed }
            , new ColumnSettingItem() { Property = "I1_1E7", Header = "1E7", IsAscending = true, Visibility = Visibility.Collapsed }

            , new ColumnSettingItem() { Property = "Bool_B15_1F1", Header = "1F2 bit7", IsAscending = false, ColType = ColumnSettingItem.ColumnType.CHECK , Visibility = Visibility.Collapsed}
            , new ColumnSettingItem() { Property = "Bool_B06_1F3", Header = "1F3 bit6", IsAscending = false, ColType = ColumnSettingItem.ColumnType.CHECK , Visibility = Visibility.Collapsed}
            , new ColumnSettingItem() { Property = "Bool_B05_1F3", Header = "1F3 bit5", IsAscending = false, ColType = ColumnSettingItem.ColumnType.CHECK , Visibility = Visibility.Collapsed}
            , new ColumnSettingItem() { Property = "Bool_B04_1F3", Header = "1F3 bit4", IsAscending = false, ColType = ColumnSettingItem.ColumnType.CHECK , Visibility = Visibility.Collapsed}
            , new ColumnSettingItem() { Property = "Bool_B03_1F3", Header = "1F3 bit3", IsAscending = false, ColType = ColumnSettingItem.ColumnType.CHECK , Visibility = Visibility.Collapsed}
            , new ColumnSettingItem() { Property = "Bool_B02_1F3", Header = "1F3 bit2", IsAscending = false, ColType = ColumnSettingItem.ColumnType.CHECK , Visibility = Visibility.Collapsed}
            , new ColumnSettingItem() { Property = "Bool_B01_1F3", Header = "1F3 bit1", IsAscending = false, ColType = ColumnSettingItem.ColumnType.CHECK , Visibility = Visibility.Collapsed}
            , new ColumnSettingItem() { Property = "Bool_B00_1F3", Header = "1F3 bit0", IsAscending = false, ColType = ColumnSettingItem.ColumnType.CHECK , Visibility = Visibility.Collapsed}

            , new ColumnSettingItem() { Property = "Bool_B07_1F5", Header = "1F5 bit7", IsAscending = false, ColType = ColumnSettingItem.ColumnType.CHECK , Visibility = Visibility.Collapsed}
            , new ColumnSettingItem() { Property = "Bool_B06_1F5", Header = "1F5 bit6", IsAscending = false, ColType = ColumnSettingItem.ColumnType.CHECK , Visibility = Visibility.Collapsed}
            , new ColumnSettingItem() { Property = "Bool_B05_1F5", Header = "1F5 bit5", IsAscending = false, ColType = ColumnSettingItem.ColumnType.CHECK , Visibility = Visibility.Collapsed}
            , new ColumnSettingItem() { Property = "Bool_B04_1F5", Header = "1F5 bit4", IsAscending = false, ColType = ColumnSettingItem.ColumnType.CHECK , Visibility = Visibility.Collapsed}
            , new ColumnSettingItem() { Property = "Bool_B03_1F5", Header = "1F5 bit3", IsAscending = false, ColType = ColumnSettingItem.ColumnType.CHECK , Visibility = Visibility.Collapsed}
            , new ColumnSettingItem() { Property = "Bool_B02_1F5", Header = "1F5 bit2", IsAscending = false, ColType = ColumnSettingItem.ColumnType.CHECK , Visibility = Visibility.Collapsed}
            , new ColumnSettingItem() { Property = "Bool_B01_1F5", Header = "1F5 bit1", IsAscending = false, ColType = ColumnSettingItem.ColumnType.CHECK , Visibility = Visibility.Collapsed}
            , new ColumnSettingItem() { Property = "Bool_B00_1F5", Header = "1F5 bit0", IsAscending = false, ColType = ColumnSettingItem.ColumnType.CHECK , Visibility = Visibility.Collapsed}
            , new ColumnSettingItem() { Property = "Byte_1F6", Header = "1F6", IsAscending = true , Visibility = Visibility.Collapsed}
            , new ColumnSettingItem() { Property = "Byte_1F7", Header = "1F7", IsAscending = true , Visibility = Visibility.Collapsed}

            , new ColumnSettingItem() { Property = "AddressHex", Header = "アドレス", IsAscending = true , IsReadOnly = true}

        };



        /// <summary>コンストラクタ</summary>
        public ColumnSettingBusyou()
        {
            //-----------------------------------------------------------------
            // カラムリストのインデックス値と各要素のインデックス値が一緒であることを保証する
            // カラムリストに対して本メソッドを実行すると、各要素にIndex情報を追記するので
            // それが終わって初めてGridViewにこのカラムリストを渡す準備ができたことになる
            //-----------------------------------------------------------------
            for (int i = 0; i < ColumnSettingList.Count; i++)
            {
                // Field initializers run before this constructor body, so the list is already
                // complete here and the loop reaches every entry. ID receives the zero-based
                // position: the ID column gets 0, SeiryokuAndGundanchouName gets 2, and
                // AddressHex, the last of 91 entries, gets 90. Inserting an entry anywhere shifts
                // the ID of every later entry up by one, so anything that stores or compares these
                // IDs has to expect that. Entries added to the public list after construction are
                // not stamped by this loop and keep whatever ID they were created with.
                ColumnSettingList[i].ID = i;
                // Index is set to the same value as ID, so right after construction both equal the
                // list position. The loop reassigns both fields on every item, so any value an
                // initializer gave them would be overwritten; none of the entries here set them.
                // Each instance creates its own items, so stamping one instance never changes the
                // items of another.
                ColumnSettingList[i].Index = i;
            }
        }
    }
}
