/*
 * Turns numeric codes read from the game's data tables into display labels, and turns edited
 * labels back into codes. Fixed string arrays hold the labels in code order. Small nested wrapper
 * classes, each with one shared static instance, index into those arrays and return a fallback
 * when a code is out of range: the number as text, an empty string or a marked unknown. Several
 * wrappers also offer GetIDByName for the reverse direction. The class also holds static slots for
 * the loaded data tables, plus app-wide state such as the version string that Process.Open writes,
 * the selected faction and the in-game date.
 */
using System;

namespace N14
{
    /// <summary>
    /// Every member shown is static or a nested type, so callers reach them through the class name,
    /// for example Reference.ChikeiNameTbl[code].
    /// </summary>
    public class Reference
    {

        #region master

        #region 参照情報の為の定数スタティックフィールド宣言

        /// <summary>
        /// 価方:等級名称
        /// </summary>
        public static readonly string[] KAHOU_TOUKYUU_NAME =
        new string[]{
            string.Empty,
            "十等",
            "九等",
            "八等",
            "七等",
            "六等",
            "五等",
            "四等",
            "三等",
            "二等",
            "一等",
        };

        /// <summary>
        /// 価方:種類名称
        /// </summary>
        public static readonly string[] KAHOU_SYURUI_NAME =
        new string[]{
            "茶器",//茶道具
            "武具",
            "名馬",
            "書物",
            "絵画",
            "香木",
            "舶来",
            "唐物",
        };

        /// <summary>
        /// 価方:産地名称
        /// </summary>
        public static readonly string[] KAHOU_SANCHI_NAME =
        new string[]{
            "日本",
            "南蛮",
            "明国",
        };

        /// <summary>
        /// 武将:身分
        /// </summary>
        public static readonly string[] MIBUN_NAME =
        new string[]{
            "生前",
            "成人前",
            "未発見",
            "浪人",
            "捕虜",
            "人質",
            "姫",
            "通常",
            "他",
             string.Empty,
        };

        /// <summary>
        /// 武将:身分の詳細
        /// </summary>
        public static readonly string[] MIBUN_SYOUSAI_NAME =
        new string[]{
            "大名",
            "隠居",
            "軍団長",
            "家臣",
            "謹慎",
            "捕虜",
            "浪人",
            "成人前",
            "生前",
            "姫",
            "国人衆",
            "他",
             string.Empty,
        };

        /// <summary>
        /// 武将:指導名称 S=名家才利義創
        /// </summary>
        public static readonly string[] SHIDOU_NAME =
        new string[]{
            "名",
            "家",
            "才",
            "利",
            "義",
            "創造",
        };

        /// <summary>
        /// 武将:音声種類名称
        /// </summary>
        public static readonly string[] KOE_TYPE_NAME =
        new string[]{
            "若者:少年",
            "若者:まじめ",
            "若者:豪傑",
            "若者:策士",
            "若者:冷静",
            "若者:お人好し",
            "中年:まじめ",
            "中年:豪傑",
            "中年:熱血",
            "中年:お人好し",
            "中年:猛将",
            "中年:冷静",
            "中年:策士",
            "中年:威厳",
            "老人:百戦錬磨",
            "女性:勇壮",
            "女性:聡明",
        };

        /// <summary>
        /// 武将:出自
        /// </summary>
        public static readonly string[] SYUTSUJI_NAME =
        new string[]{
            "武士",
            "高家",
            "僧侶",
            "商人",
            "海賊",
            "忍者",
            "剣豪",
            "庶民",
        };

        /// <summary>
        /// 武将:宗教
        /// </summary>
        public static readonly string[] SYUUKYOU_NAME =
        new string[]{
            "なし",
            "仏教",
            "一向宗",
            "基督教",
        };

        /// <summary>
        /// 武将:傷病名称
        /// </summary>
        public static readonly string[] SYOUBYOU_NAME =
        new string[]{
            string.Empty,
            "負傷",
            "病気",
        };

        /// <summary>
        /// 武将:性別名称
        /// </summary>
        public static readonly string[] SEIBETSU_NAME =
        new string[]{
            "男",
            "女",
        };

        /// <summary>
        /// The ten labels sit at the positions used as stored codes, 0 to 9. Reordering or
        /// inserting an entry changes what every stored value displays and what
        /// KokujinTokunouNameTable.GetIDByName returns.
        /// </summary>
        public static readonly string[] KOKUJIN_TOKUNOU_NAME =
        new string[]{
            "義勇",
            "銭納",
            "米納",
            "傭兵",
            "陣立",
            "鉄砲",
            "軍馬",
            "暗躍",
            "剣豪",
            "水軍",
        };

        /// <summary>
        /// 戦法:系統
        /// </summary>
        public static readonly string[] SENPOU_KEITOU_NAME =
        new string[]{
            "強化",
            "回復",
            "妨害",
            "特性？",
             string.Empty,
        };

        /// <summary>
        /// 政策:趣旨
        /// </summary>
        public static readonly string[] SEISAKU_SYUGI_NAME =
        new string[]{
             "0",
            "専用",
            "創造",
            "中道",
            "保守",
            "共通",
             string.Empty,
        };

        /// <summary>
        /// 地形名
        /// </summary>
        public static readonly string[] CHIKEI_NAME =
        new string[]{
            "平地",
            "山地",
            "平地(川)",
            "近海",
            "遠海",
        };

        /// <summary>
        /// ランク系
        /// </summary>
        public static readonly string[] BUSYOU_KAKU_NAME =
        new string[]{
            "C",
            "B",
            "A",
            "S",
        };
        /// <summary>
        /// The six trait grades run from E at 0 to S at 5. BUSYOU_KAKU_NAME starts at C instead, so
        /// the same stored number reads differently in the two lists: 2 is C here but A in the
        /// officer rank list.
        /// </summary>
        public static readonly string[] TOKUSEI_KAKU_NAME =
        new string[]{
            "E",
            "D",
            "C",
            "B",
            "A",
            "S",
        };

        /// <summary>
        /// The eight trait categories sit at codes 0 to 7. TokuseiKeitouNameTable adds -1 as a
        /// blank value that is not in this array.
        /// </summary>
        public static readonly string[] TOKUSEI_KEITOU_NAME =
        new string[]{
            "統率",
            "武勇",
            "知略",
            "政治",
            "内政",
            "合戦",
            "役職",
            "官位",
        };

        /// <summary>
        /// 特性概要隠し要素:ユーザーに表示する中性補正の項目
        /// </summary>
        public static readonly string[] CHUUSEI_HOSEI_NAME =
        new string[]{
            "士道",
            "1A9",
            "仇敵",
            "一門",
            "仕官年数",
            "1AD",
            "勢力規模",
            "1AF",
            "1B0",
            "捕虜",
            "1B2",
            "包囲",
            "家宝",
            "一門化",
            "隠居",
            "1B7",
            "1B8",
            "城主",
            "1BA",
            "1BB",
            "機嫌",
            "能力主義",
            "指出検地",
            "所領安堵",
            "主義",
            "寺社・合議・南蛮",
            "1C2",
            "1C3",
        };

        /// <summary>
        /// 特性概要隠し要素
        /// </summary>
        public static readonly string[] SEICHOU_TYPE_JOUKEN_NAME =
        new string[]{
            "初期",
            "統率5",
            "統率10",
            "統率20",
            "武勇5",
            "武勇10",
            "武勇20",
            "知略5",
            "知略10",
            "知略20",
            "政治5",
            "政治10",
            "政治20",
            "統&勇4",
            "統&勇8",
            "統&勇16",
            "知&政4",
            "知&政8",
            "知&政16",
            "全種3",
            "全種9",
            "全種15",
             string.Empty,
        };

        /// <summary>
        /// 特性:成長型
        /// </summary>
        public static readonly string[] SEICHOU_TYPE_NAME =
        new string[]{
            "00:統率型",
            "01:武勇型",
            "02:知略型",
            "03:政治型",
            "04:万能統率型",
            "05:万能武勇型",
            "06:万能知略型",
            "07:万能政治型",
            "08:中庸型",
            "09:万能型",
            "10:姫武将型",
            "11:内政得意型",
            "12:幸運型",
            "13:不幸型",
            "14:槍得意型",
            "15:赤備え型",
            "16:夜叉型",
            "17:鬼型",
            "18:籠城型",
            "19:籠城達人型",
            "20:捨て奸(島津汎用)型",
            "21:信仰心型",
            "22:大筒型",
            "23:鉄甲船型",
            "24:海戦名人型",
            "25:忍型",
            "26:剣豪型",
            "27:副将型",
            "28:騎馬突撃型",
            "29:梟雄型",
            "30:猛将(バランス)型",
            "31:猛将(攻撃)型",
            "32:知将(内政)型",
            "33:知将(軍師)型",
            "34:織田信長型",
            "35:豊臣秀吉型",
            "36:徳川家康型",
            "37:武田信玄型",
            "38:上杉謙信型",
            "39:北条氏康型",
            "40:真田幸隆型",
            "41:真田昌幸型",
            "42:真田幸村型",
            "43:伊達政宗型",
            "44:毛利元就型",
            "45:吉川元春型",
            "46:小早川隆景型",
            "47:島津義弘型",
            "48:島津家久型",
            "49:竹中半兵衛型",
            "50:黒田官兵衛型",
            "51:明智光秀型",
            "52:山県昌景型",
            "53:高坂昌信型",
            "54:本多忠勝型",
            "55:井伊直政型",
            "56:片倉景綱型",
            "57:立花宗茂型",
            "58:立花誾千代型",
            "59:前田慶次型",
            "60:蒲生氏郷型",
            "61:鈴木重秀型",
            "62:山中鹿之介型",
            "63:長宗我部元親型",
            "64:本願寺顕如型",
            "65:榊原康政型",
            "66:北条綱成型",
            "67:佐久間信盛型",
            "68:古田織部型",
            "69:堀秀政型",
            "70:保科正俊型",
            "71:服部半蔵型",
            "72:石田三成型",
            "73:原虎胤型",
            "74:毛利隆元型",
            "75:加藤清正型",
            "76:築城名手型",
            "77:外交僧型",
            "78:最上義光型",
            "79:軍団長型",
            "80:今川義元型",
            "81:斉射万能型",
            "82:斉射武勇型",
            "83:出雲阿国型",
            "84:ダミー",
            "85:ダミー",
            "86:ダミー",
            "87:ダミー",
            "88:ダミー",
            "89:ダミー",
            "90:ダミー",
            "91:ダミー",
            "92:ダミー",
            "93:ダミー",
            "94:ダミー",
            "95:ダミー",
            "96:ダミー",
            "97:ダミー",
            "98:ダミー",
            "99:ダミー",
            "100:ダミー",
            "101:ダミー",
            "102:ダミー",
            "103:ダミー",
            "104:ダミー",
            "105:ダミー",
            "106:ダミー",
            "107:ダミー",
            "108:ダミー",
        };

        #endregion

        #region 各種テーブル

        /// <summary>
        /// Each data table slot starts as null and is not created here, so any member access
        /// through a slot before it has been assigned throws NullReferenceException.
        /// </summary>
        public static IndexAddressTable    IndexAddressTbl   = null;
        public static TatemonoTable        TatemonoTbl       = null;
        public static BusyouTable          BusyouTbl         = null;
        public static SeiryokuTable        SeiryokuTbl       = null;
        public static GundanTable          GundanTbl         = null;
        public static KyotenTable          KyotenTbl         = null;
        public static KyotenNameTable      KyotenNameTbl     = null;
        public static ButaiTable           ButaiTbl          = null;
        public static HoushinTable         HoushinTbl        = null;
        public static YousyoTable          YousyoTbl         = null;
        public static ChikeiTable          ChikeiTbl         = null;
        public static ShisetsuTable        ShisetsuTbl       = null;
        public static Data11Table          Data11Tbl         = null;
        public static KahouTable           KahouTbl          = null;
        public static KuniTable            KuniTbl           = null;
        public static SengokudenTable      SengokudenTbl     = null;
        public static ChihouTable          ChihouTbl         = null;
        public static KaidouTable          KaidouTbl         = null;
        public static KaimeiTable          KaimeiTbl         = null;
        public static Data18Table          Data18Tbl         = null;
        public static TokuseiTable         TokuseiTbl        = null;
        public static Data20Table          Data20Tbl         = null;
        public static SeichouTypeTable     SeichouTypeTbl    = null;
        public static Data22Table          Data22Tbl         = null;
        public static HeikaJinkeiTable     HeikaJinkeiTbl    = null;
        public static SenpouTable          SenpouTbl         = null;
        public static KoukaTable           KoukaTbl          = null;
        public static SeisakuTable         SeisakuTbl        = null;
        public static KokujinTable         KokujinTbl        = null;
        public static Data28Table          Data28Tbl         = null;
        public static Data29Table          Data29Tbl         = null;
        public static KukakuTable          KukakuTbl         = null;
        public static ParamTable           ParamTbl          = null;

        public static BusyouNameTable      BusyouNameTbl     = null;

        #endregion

        #region シングルトンテーブル

        /// <summary>
        /// Maps a gender code to its label: 0 gives 男 and 1 gives 女. Any other value, for example 2
        /// or -1, comes back as its own digits, so an unexpected memory value stays visible. Most
        /// of the tables below repeat this check-then-fallback indexer.
        /// </summary>
        public class SeibetsuNameTable
        {
            public string this[int i]
            {
                get
                {
                    // Both bounds are tested before indexing, so negative or too-large codes never
                    // reach the array and never throw IndexOutOfRangeException.
                    if (0 <= i && i < this._Name.Length)
                    {
                        return this._Name[i]; 
                    }
                    else
                    {
                        // Returning digits instead of throwing keeps the display going when memory
                        // holds a code that the array lacks.
                        return i.ToString(); //変換できないときは数値扱い
                    }
                }
            }        
            /// <summary>
            /// Holds a reference to the shared static array, not a copy. readonly protects only the
            /// field, so a change to an element of SEIBETSU_NAME would show here too. This
            /// initializer runs when SeibetsuNameTbl is built. That works because static fields
            /// initialize in textual order and the arrays are declared above; moving the arrays
            /// below these instances would leave _Name null.
            /// </summary>
            private string[] _Name = SEIBETSU_NAME;
        }
        /// <summary>
        /// A single stateless instance serves every caller.
        /// </summary>
        public static SeibetsuNameTable SeibetsuNameTbl = new SeibetsuNameTable();

        /// <summary>
        /// Index 0 of SYOUBYOU_NAME is empty, so code 0 shows a blank cell, 1 shows 負傷 and 2 shows
        /// 病気. A code of 3 or more falls back to digits.
        /// </summary>
        public class SyoubyouNameTable
        {
            public string this[int i]
            {
                get
                {
                    if (0 <= i && i < this._Name.Length)
                    {
                        return this._Name[i]; 
                    }
                    else
                    {
                        return i.ToString(); //変換できないときは数値扱い
                    }
                }
            }        
            private string[] _Name = SYOUBYOU_NAME;
        }
        public static SyoubyouNameTable SyoubyouNameTbl = new SyoubyouNameTable();

        /// <summary>
        /// Religion codes 0 to 3 map to なし, 仏教, 一向宗 and 基督教. Any other code, such as 4, shows as
        /// its digits.
        /// </summary>
        public class SyuukyouNameTable
        {
            public string this[int i]
            {
                get
                {
                    if (0 <= i && i < this._Name.Length)
                    {
                        return this._Name[i]; 
                    }
                    else
                    {
                        return i.ToString(); //変換できないときは数値扱い
                    }
                }
            }        
            private string[] _Name = SYUUKYOU_NAME;
        }
        public static SyuukyouNameTable SyuukyouNameTbl = new SyuukyouNameTable();

        /// <summary>
        /// Origin codes 0 to 7 map to the eight SYUTSUJI_NAME labels, from 武士 at 0 to 庶民 at 7.
        /// Other codes show as digits.
        /// </summary>
        public class SyutsujiNameTable
        {
            public string this[int i]
            {
                get
                {
                    if (0 <= i && i < this._Name.Length)
                    {
                        return this._Name[i]; 
                    }
                    else
                    {
                        return i.ToString(); //変換できないときは数値扱い
                    }
                }
            }        
            private string[] _Name = SYUTSUJI_NAME;
        }
        public static SyutsujiNameTable SyutsujiNameTbl = new SyutsujiNameTable();

        /// <summary>
        /// Unlike the tables above, an out-of-range status code yields an empty string rather than
        /// digits. The last MIBUN_NAME entry is also empty, so MibunName.不明 (9), MibunName.無し (-1)
        /// and any stray value all display blank.
        /// </summary>
        public class MibunNameTable
        {
            public string this[int i]
            {
                get
                {
                    if (0 <= i && i < this._Name.Length)
                    {
                        return this._Name[i]; 
                    }
                    else
                    {
                        return string.Empty; //変換できないときは空白
                    }
                }
            }        
            private string[] _Name = MIBUN_NAME;
        }
        public static MibunNameTable MibunNameTbl = new MibunNameTable();

        /// <summary>
        /// Follows the same blank-on-failure rule as MibunNameTable over the thirteen detail
        /// labels. Position 12 is empty, matching MibunSyousaiName.不明, so code 12, code -1 and
        /// out-of-range values all show nothing.
        /// </summary>
        public class MibunSyousaiNameTable
        {
            public string this[int i]
            {
                get
                {
                    if (0 <= i && i < this._Name.Length)
                    {
                        return this._Name[i]; 
                    }
                    else
                    {
                        return string.Empty; //変換できないときは空白
                    }
                }
            }        
            private string[] _Name = MIBUN_SYOUSAI_NAME;
        }
        public static MibunSyousaiNameTable MibunSyousaiNameTbl = new MibunSyousaiNameTable();

        /// <summary>
        /// Has no backing array: the value itself picks a band and is appended in brackets.
        /// PadLeft(2, ' ') widens one-digit values, so 5 becomes 保守( 5) and lines up with 保守(35).
        /// 100 keeps its three digits as 創造(100), and values below 0 or above 100 come back as bare
        /// digits.
        /// </summary>
        public class SyugiNameTable
        {
            public string this[int i]
            {
                get
                {
                    // The bands meet without gaps. 39 is the last 保守 value and 40 the first 中道, 69
                    // and 70 split 中道 from 創造 the same way, and the <= includes 100 in 創造.
                    if (0 <= i && i < 40)
                    {
                        return "保守(" + i.ToString().PadLeft(2, ' ') + ")";
                    }
                    else if (40 <= i && i < 70)
                    {
                        return "中道(" + i.ToString().PadLeft(2, ' ') + ")";
                    }
                    else if (70 <= i && i <= 100)
                    {
                        return "創造(" + i.ToString().PadLeft(2, ' ') + ")";
                    }
                    else
                    {
                        return i.ToString();      //変換できないときは数値扱い
                    }
                }
            }
        }
        public static SyugiNameTable SyugiNameTbl = new SyugiNameTable();

        /// <summary>
        /// Leadership codes 0 to 5 map to the SHIDOU_NAME labels, with 5 giving 創造. Other codes
        /// show as digits.
        /// </summary>
        public class ShidouNameTable
        {
            public string this[int i]
            {
                get
                {
                    if (0 <= i && i < this._Name.Length)
                    {
                        return this._Name[i]; 
                    }
                    else
                    {
                        return i.ToString(); //変換できないときは数値扱い
                    }
                }
            }        
            private string[] _Name = SHIDOU_NAME;
        }
        public static ShidouNameTable ShidouNameTbl = new ShidouNameTable();

        /// <summary>
        /// Voice codes 0 to 16 index KOE_TYPE_NAME; for example, 14 gives 老人:百戦錬磨. Codes of 17 or
        /// more show as digits.
        /// </summary>
        public class KoeNameTable
        {
            public string this[int i]
            {
                get
                {
                    if (0 <= i && i < this._Name.Length)
                    {
                        return this._Name[i]; 
                    }
                    else
                    {
                        return i.ToString(); //変換できないときは数値扱い
                    }
                }
            }        
            private string[] _Name = KOE_TYPE_NAME;
        }
        public static KoeNameTable KoeNameTbl = new KoeNameTable();

        /// <summary>
        /// Officer rank codes 0 to 3 read C, B, A and S. The same number reads differently in
        /// TokuseiKakuNameTable, which starts at E.
        /// </summary>
        public class BusyouKakuNameTable
        {
            public string this[int i]
            {
                get
                {
                    if (0 <= i && i < this._Name.Length)
                    {
                        return this._Name[i]; 
                    }
                    else
                    {
                        return i.ToString(); //変換できないときは数値扱い
                    }
                }
            }        
            private string[] _Name = BUSYOU_KAKU_NAME;
        }
        public static BusyouKakuNameTable BusyouKakuNameTbl = new BusyouKakuNameTable();

        /// <summary>
        /// The origin codes stored in memory are 0, 2 and 4, not 0 to 2, so the indexer translates
        /// them by hand to array positions 0, 1 and 2. For example, code 2 shows 南蛮, while odd
        /// codes such as 1 or 3 and anything past 4 show as digits.
        /// </summary>
        public class KahouSanchiNameTable
        {
            public string this[int i]
            {
                get
                {
                    string result = string.Empty;
                    switch (i)
                    {
                        case 0:
                            result = this._Name[0];
                            break;

                        case 2:
                            result = this._Name[1];
                            break;

                        case 4:
                            result = this._Name[2];
                            break;

                        default:
                            result = i.ToString();
                            break;
                    }
                    return result;
                }
            }

            /// <summary>
            /// 産地名から産地IDを取得する
            /// </summary>
            /// <param name="sanchiName"></param>
            /// <returns></returns>
            public int GetIDByName(string sanchiName)
            {
                // A null or empty name returns -1 before any search.
                if (string.IsNullOrEmpty(sanchiName))
                {
                    return -1;
                }
                // FindIndex gives the array position, 0 to 2, or -1 when the name is not listed.
                // The switch turns that position back into the stored even code, so 明国 at position
                // 2 returns 4, and a -1 matches no case and stays -1. This switch and the
                // indexer's switch must change together, or the displayed and edited values will
                // disagree.
                int num = Array.FindIndex(this._Name,
                          (string d) => d == sanchiName);
                int result = -1;
                switch (num)
                {
                    case 0:
                        result = 0;
                        break;

                    case 1:
                        result = 2;
                        break;

                    case 2:
                        result = 4;
                        break;
                }
                return result;
            }
            private string[] _Name = KAHOU_SANCHI_NAME;
        }
        public static KahouSanchiNameTable KahouSanchiNameTbl = new KahouSanchiNameTable();

        /// <summary>
        /// Indexed by sbyte. Codes 0 to 21 read the array directly, and codes 22 to 43 reuse the
        /// same labels shifted down by 22, so 25 shows 統率20 just as 3 does. The array's trailing
        /// empty entry at position 22 is never reached by the indexer, because code 22 maps to
        /// position 0.
        /// </summary>
        public class SeichouTypeJoukenNameTable
        {
            public string this[sbyte i]
            {
                get
                {
                    if (0 <= i && i <= 21)
                    {
                        return this._Name[i];
                    }
                    else if (22 <= i && i <= 43)
                    {
                        //追加分
                        return this._Name[i - 22];
                    }
                    else if (-1 == i)
                    {
                        return string.Empty;
                    }
                    else
                    {
                        // The 不明 prefix marks codes outside every known range, unlike the bare
                        // digits that the other tables return.
                        return "不明(" + i.ToString() + ")";
                    }
                }
            }

            /// <summary>
            /// 特性概要の発生条件名から発生条件IDを取得する
            /// </summary>
            /// <param name="name"></param>
            /// <returns></returns>
            public int GetIDByName(string name)
            {
                // Returns the array position, so only codes 0 to 21 or -1 come back. Empty input
                // stops at this check before it can match the blank entry at position 22. A label
                // shown for code 25 converts back to 3, not 25.
                if (string.IsNullOrEmpty(name))
                {
                    return -1;
                }
                return Array.FindIndex(this._Name,
                          (string d) => d == name);
            }
            private string[] _Name = SEICHOU_TYPE_JOUKEN_NAME;
        }
        public static SeichouTypeJoukenNameTable SeichouTypeJoukenNameTbl = new SeichouTypeJoukenNameTable();

        /// <summary>
        /// Treasure kind codes 0 to 7 map to KAHOU_SYURUI_NAME, -1 is the blank value, and any
        /// other code, such as 8, shows as digits. GetIDByName returns the same array position, so
        /// display and lookup agree for every listed kind.
        /// </summary>
        public class KahouSyuruiNameTable
        {
            public string this[int i]
            {
                get
                {
                    if (0 <= i && i < this._Name.Length)
                    {
                        return this._Name[i];
                    }
                    else if (-1 == i)
                    {
                        return string.Empty;
                    }
                    else
                    {
                        return i.ToString();
                    }
                }
            }

            /// <summary>
            /// 価方の種類名から種類IDを取得する
            /// </summary>
            /// <param name="kahouSyuruiName"></param>
            /// <returns></returns>
            public int GetIDByName(string kahouSyuruiName)
            {
                if (string.IsNullOrEmpty(kahouSyuruiName))
                {
                    return -1;
                }
                return Array.FindIndex(this._Name,
                          (string d) => d == kahouSyuruiName);
            }
            private string[] _Name = KAHOU_SYURUI_NAME;
        }
        public static KahouSyuruiNameTable KahouSyuruiNameTbl = new KahouSyuruiNameTable();

        /// <summary>
        /// The grade number falls as the code rises: 1 shows 十等 and 10 shows 一等. Position 0 is
        /// empty, so code 0 and code -1 both display blank.
        /// </summary>
        public class KahouToukyuuNameTable
        {
            public string this[int i]
            {
                get
                {
                    if (0 <= i && i < this._Name.Length)
                    {
                        return this._Name[i];
                    }
                    else if (-1 == i)
                    {
                        return string.Empty;
                    }
                    else
                    {
                        return i.ToString();
                    }
                }
            }

            /// <summary>
            /// 価方の等級名から等級IDを取得する
            /// </summary>
            /// <param name="kahouToukyuuName"></param>
            /// <returns></returns>
            public int GetIDByName(string kahouToukyuuName)
            {
                // Because empty input returns -1 here, the blank label of code 0 converts back to
                // -1, not 0. Only codes 1 to 10 survive a round trip.
                if (string.IsNullOrEmpty(kahouToukyuuName))
                {
                    return -1;
                }
                return Array.FindIndex(this._Name,
                          (string d) => d == kahouToukyuuName);
            }
            private string[] _Name = KAHOU_TOUKYUU_NAME;
        }
        public static KahouToukyuuNameTable KahouToukyuuNameTbl = new KahouToukyuuNameTable();

        /// <summary>
        /// Local-clan skill codes 0 to 9 map to KOKUJIN_TOKUNOU_NAME. -1 shows blank and any other
        /// code shows as digits.
        /// </summary>
        public class KokujinTokunouNameTable
        {
            public string this[int i]
            {
                get
                {
                    if (0 <= i && i < this._Name.Length)
                    {
                        return this._Name[i];
                    }
                    else if (-1 == i)
                    {
                        return string.Empty;
                    }
                    else
                    {
                        return i.ToString();
                    }
                }
            }

            /// <summary>
            /// 国人衆の特能名から特能IDを取得する
            /// </summary>
            /// <param name="kokujinTokunouName"></param>
            /// <returns></returns>
            public int GetIDByName(string kokujinTokunouName)
            {
                if (string.IsNullOrEmpty(kokujinTokunouName))
                {
                    return -1;
                }
                return Array.FindIndex(this._Name,
                          (string d) => d == kokujinTokunouName);
            }
            private string[] _Name = KOKUJIN_TOKUNOU_NAME;
        }
        public static KokujinTokunouNameTable KokujinTokunouNameTbl = new KokujinTokunouNameTable();

        /// <summary>
        /// Position 0 holds the literal text 0, so code 0 displays as 0 and GetIDByName with the
        /// name 0 returns 0. Position 6 is empty, so code 6 and code -1 both show blank, and that
        /// blank converts back to -1.
        /// </summary>
        public class SeisakuSyugiNameTable
        {
            public string this[int i]
            {
                get
                {
                    if (0 <= i && i < this._Name.Length)
                    {
                        return this._Name[i];
                    }
                    else if (-1 == i)
                    {
                        return string.Empty;
                    }
                    else
                    {
                        return i.ToString();
                    }
                }
            }

            /// <summary>
            /// 政策の趣旨名から趣旨IDを取得する
            /// </summary>
            /// <param name="seisakuSyugiName"></param>
            /// <returns></returns>
            public int GetIDByName(string seisakuSyugiName)
            {
                if (string.IsNullOrEmpty(seisakuSyugiName))
                {
                    return -1;
                }
                return Array.FindIndex(this._Name,
                          (string d) => d == seisakuSyugiName);
            }
            private string[] _Name = SEISAKU_SYUGI_NAME;
        }
        public static SeisakuSyugiNameTable SeisakuSyugiNameTbl = new SeisakuSyugiNameTable();

        /// <summary>
        /// Tactic lineage codes 0 to 3 have labels, code 4 is blank, and -1 also shows blank. Since
        /// the lookup rejects empty names, a blank cell converts back to -1 rather than 4.
        /// </summary>
        public class SenpouKeitouNameTable
        {
            public string this[int i]
            {
                get
                {
                    if (0 <= i && i < this._Name.Length)
                    {
                        return this._Name[i];
                    }
                    else if (-1 == i)
                    {
                        return string.Empty;
                    }
                    else
                    {
                        return i.ToString();
                    }
                }
            }

            /// <summary>
            /// 戦法の系統名から系統IDを取得する
            /// </summary>
            /// <param name="keitouName"></param>
            /// <returns></returns>
            public int GetIDByName(string keitouName)
            {
                if (string.IsNullOrEmpty(keitouName))
                {
                    return -1;
                }
                return Array.FindIndex(this._Name,
                          (string d) => d == keitouName);
            }
            private string[] _Name = SENPOU_KEITOU_NAME;
        }
        public static SenpouKeitouNameTable SenpouKeitouNameTbl = new SenpouKeitouNameTable();

        /// <summary>
        /// Converts terrain codes to names and back, and gives the highest development level that
        /// each terrain allows.
        /// </summary>
        public class ChikeiNameTable
        {
            public string this[int i]
            {
                get
                {
                    if (0 <= i && i < this._Name.Length)
                    {
                        return this._Name[i];
                    }
                    else
                    {
                        return i.ToString();
                    }
                }
            }

            /// <summary>
            /// 地形名から地形IDを取得する
            /// </summary>
            /// <param name="chikeiName"></param>
            /// <returns></returns>
            public int GetIDByName(string chikeiName)
            {
                // There is no empty-name guard here. No CHIKEI_NAME entry is null or empty,
                // though, so a null, empty or unknown name simply fails the match and gives -1,
                // the same value the check below returns.
                int num = Array.FindIndex(this._Name,
                          (string d)  => d == chikeiName);
                if (num < 0)
                {
                    return -1;
                }
                return num;
            }

            /// <summary>
            /// 地形に依存した整備度の最高値を求める
            /// 
            /// 平地と平地(川)と近海は4
            /// 山地は2
            /// 遠海とその他は0
            /// </summary>
            /// <param name="chikeiID"></param>
            /// <returns></returns>
            public int GetMaxSeibiLevelByID(int chikeiID)
            {
                // The -1 start value is always overwritten, because every path through the switch
                // assigns 4, 2 or 0. Callers therefore never receive -1 from this method.
                int maxSeibiLevel = -1;
                switch (chikeiID)
                {
                    case 0:
                    case 2:
                    case 3:
                        maxSeibiLevel = 4;
                        break;

                    case 1:
                        maxSeibiLevel = 2;
                        break;

                    case 4:
                        maxSeibiLevel = 0;
                        break;

                    default:
                        maxSeibiLevel = 0;
                        break;
                }
                return maxSeibiLevel;
            }
            private string[] _Name = CHIKEI_NAME;
        }
        public static ChikeiNameTable ChikeiNameTbl = new ChikeiNameTable();

        /// <summary>
        /// Trait grade codes 0 to 5 read E through S, so 5 shows S and 2 shows C. GetIDByName has
        /// no empty guard, but no entry is empty, so a null or unknown name gives -1.
        /// </summary>
        public class TokuseiKakuNameTable
        {
            public string this[int i]
            {
                get
                {
                    if (0 <= i && i < this._Name.Length)
                    {
                        return this._Name[i];
                    }
                    else
                    {
                        return i.ToString(); //変換できないときは数値扱い
                    }
                }
            }
            /// <summary>
            /// 特性の格名から格IDを取得する
            /// </summary>
            /// <param name="kakuName"></param>
            /// <returns></returns>
            public int GetIDByName(string kakuName)
            {
                int num = Array.FindIndex(this._Name,
                          (string d) => d == kakuName);
                if (num < 0)
                {
                    return -1;
                }
                return num;
            }
            private string[] _Name = TOKUSEI_KAKU_NAME;
        }
        public static TokuseiKakuNameTable TokuseiKakuNameTbl = new TokuseiKakuNameTable();

        /// <summary>
        /// Trait category codes 0 to 7 map to TOKUSEI_KEITOU_NAME. -1 shows blank and other codes
        /// show as digits.
        /// </summary>
        public class TokuseiKeitouNameTable
        {
            public string this[int i]
            {
                get
                {
                    if (0 <= i && i < this._Name.Length)
                    {
                        return this._Name[i];
                    }
                    else if (-1 == i)
                    {
                        return string.Empty;
                    }
                    else
                    {
                        return i.ToString();
                    }
                }
            }
            /// <summary>
            /// 特性の系統名から系統IDを取得する
            /// </summary>
            /// <param name="keitouName"></param>
            /// <returns></returns>
            public int GetIDByName(string keitouName)
            {
                if (string.IsNullOrEmpty(keitouName))
                {
                    return -1;
                }
                return Array.FindIndex(this._Name,
                    (string d) => d == keitouName);
            }
            private string[] _Name = TOKUSEI_KEITOU_NAME;
        }
        public static TokuseiKeitouNameTable TokuseiKeitouNameTbl = new TokuseiKeitouNameTable();

        #endregion

        #endregion

        public static bool IsMultiThread = true;

        /// <summary>
        /// バージョン情報:データベースへの参照デフォルトファイル名に使用する
        /// </summary>
        public static string Version = string.Empty;

        /// <summary>
        /// MyVersion
        /// アプリケーションのバージョン
        /// </summary>
        public static string MyVersion = string.Empty;

        /// <summary>
        /// 中性補正:城主
        /// </summary>
        public static sbyte ChuuseiHoseiJousyu = 0;

        /// <summary>
        /// 中性補正:一門
        /// </summary>
        public static sbyte ChuuseiHoseiIchimon = 0;

        /// <summary>
        /// 中性補正:隠居
        /// </summary>
        public static sbyte ChuuseiHoseiInkyo = 10;

        /// <summary>
        /// 選択された勢力ID
        /// </summary>
        public static int SelectedSeiryokuID = -1;
        /// <summary>
        /// Both selection fields start unset: the ID at -1, which lies outside any array position,
        /// and the address at 0.
        /// </summary>
        public static int SelectedSeiryokuAddress = 0;

        /// <summary>
        /// メニューからリクエストを受けたとき
        /// </summary>
        public static bool FromMenu = false;

        /// <summary>
        /// Member values equal positions in MIBUN_NAME, so (int)MibunName.捕虜 is 4 and
        /// MibunNameTbl[4] returns 捕虜. 無し = -1 falls outside the array and displays blank.
        /// Reordering either the enum or the array breaks this match.
        /// </summary>
        public enum MibunName
        {
            無し = -1,
            生前 = 0,
            成人前 = 1,
            未発見 = 2,
            浪人 = 3,
            捕虜 = 4,
            人質 = 5,
            姫 = 6,
            通常 = 7,
            他 = 8,
            不明 = 9,
        };

        /// <summary>
        /// Values line up with MIBUN_SYOUSAI_NAME the same way, from 大名 at 0 to 他 at 11, and 不明 =
        /// 12 lands on the empty entry.
        /// </summary>
        public enum MibunSyousaiName
        {
            無し = -1,
            大名 = 0,
            隠居 = 1,
            軍団長 = 2,
            家臣 = 3,
            謹慎 = 4,
            捕虜 = 5,
            浪人 = 6,
            成人前 = 7,
            生前 = 8,
            姫 = 9,
            国人衆 = 10,
            他 = 11,
            不明 = 12,
        };

        /// <summary>
        /// 武将概要：所属
        /// </summary>
        public enum SyozaiName
        {
            /// <summary>
            /// Values skip 1 and 6 to 14, and no label array backs this enum. A stored location
            /// code that falls in a gap still casts to SyozaiName but matches no named member.
            /// </summary>
            無し = 0,
            築城中 = 2,
            城 = 3,
            部隊 = 4,
            任務中 = 5,
            国人衆 = 15,
        }

        /// <summary>
        /// 武将:ユーザーに表示する中性補正の項目
        /// </summary>
        public enum ChuuseiHoseiName
        {
            /// <summary>
            /// Each member's value is its position in CHUUSEI_HOSEI_NAME, so the enum can index
            /// that array directly. Member jp = 25 stands for the array's 寺社・合議・南蛮 entry. The
            /// h-prefixed members carry the array's code-style labels as identifiers.
            /// </summary>
            士道 = 0,
            h1A9 = 1,
            仇敵 = 2,
            一門 = 3,
            仕官年数 = 4,
            h1AD = 5,
            勢力規模 = 6,
            h1AF = 7,
            h1B0 = 8,
            捕虜 = 9,
            h1B2 = 10,
            包囲 = 11,
            家宝 = 12,
            一門化 = 13,
            隠居 = 14,
            h1B7 = 15,
            h1B8 = 16,
            城主 = 17,
            h1BA = 18,
            h1BB = 19,
            機嫌 = 20,
            能力主義 = 21,
            指出検地 = 22,
            所領安堵 = 23,
            主義 = 24,
            jp = 25,
            h1C2 = 26,
            h1C3 = 27,
        }

        public enum RadioSeiryoku
        {
            選 = 0,      //=選択している勢力
            他 = 1,      //=選択している勢力以外
            無 = 2,      //勢力無し
            全 = 3,      //全勢力
        }

        /// <summary>
        /// This order differs from MibunName: 捕虜 is 1 here but 4 there, and 浪人 is 2 here but 3
        /// there. A RadioMibun value therefore cannot be cast straight to a status code; the two
        /// enums must be matched member by member.
        /// </summary>
        public enum RadioMibun
        {
            通常 = 0,
            捕虜 = 1,
            浪人 = 2,
            成人前 = 3,
            生前 = 4,
            姫 = 5,
            他 = 6,
            全 = 7,
        }

        /// <summary>
        /// データの名前
        /// </summary>
        public enum DataName
        {
            武将 = 0,
            拠点 = 1,
            区画 = 2,
            勢力 = 3,
            軍団 = 4,
            部隊 = 5,
            建物 = 6,
            家宝 = 7,
            国人衆 = 8,
            要所 = 9,
            街道 = 10,
            施設 = 11,
            政策 = 12,
            戦法 = 13,
            特性 = 14,
            成長型 = 15,
            地方 = 16,
            国 = 17,
            効果 = 18,
            方針 = 19,
            Param = 20,
            不明 = 21,
        }

        /// <summary>
        /// ScenarioName starts as null rather than empty, so anything that reads it must allow for
        /// null. The date parts all start at 0.
        /// </summary>
        public static string ScenarioName = null;
        public static int DateNen = 0;
        public static int DateTsuki = 0;
        public static int DateNichi = 0;
        public static int DateJi = 0;

    }
}
