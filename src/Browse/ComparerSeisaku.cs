/*
 * Orders pairs of Seisaku rows by one chosen column for a sortable grid. The constructor maps
 * every column ID to a parameterless callback in the inherited CompareCallbackArray.
 * CompareByColmunID stores the two rows and the direction in private properties, runs the callback
 * for the column, and negates the result for a descending sort. Text columns keep non-empty
 * entries ahead of empty ones in both directions, and every other column returns X minus Y.
 * Because the pair lives in shared properties, comparisons must not overlap.
 */
using System;
using System.ComponentModel;

namespace N14.Browse
{
    public class ComparerSeisaku : AbstractComparer
    {
        /// <summary>
        /// X and Y are replaced on every CompareByColmunID call and read by every callback. If an
        /// argument is not a Seisaku, the as-cast leaves it null, and the callback throws on its
        /// first member access.
        /// </summary>
        private Seisaku X { get; set; }
        private Seisaku Y { get; set; }
        /// <summary>
        /// The text callbacks read Direction so that their empty-entry results come out right after
        /// the final negation.
        /// </summary>
        private ListSortDirection Direction { get; set; }

        /// <summary>
        /// sortHistory is handed to the base class unchanged; this constructor only fills the
        /// dispatch table.
        /// </summary>
        public ComparerSeisaku(SortHistory sortHistory) : base(sortHistory) 
        {
            // Array position equals column ID, so this order must match the grid's columns. There
            // are 87 entries: 0 is CompareID, 3 to 6 are the four text columns from Riten1 to
            // Ketten2, 7 is CompareHiyou and 12 is CompareSyugiName. The 67 callbacks from
            // CompareSByte_111 to CompareSByte_153 fill 13 to 79, the Byte callbacks fill 80 to
            // 85, and 86 is CompareAddressHex. Moving one entry changes the meaning of every later
            // column ID.
            CompareCallbackArray = new CompareCallback[] 
            {   
                CompareID
                , CompareName                                          
                , CompareYomi                                          
                , CompareRiten1                                        
                , CompareRiten2                                        
                , CompareKetten1                                       
                , CompareKetten2                                       
                , CompareHiyou                                         
                , CompareSouzouseilowerlimit                           
                , CompareSouzouseiUpperlimit                           
                , CompareZenteiSeisakuName                             
                , CompareSenyouKetsuzokuID                             
                , CompareSyugiName                                     
                , CompareSByte_111
                , CompareSByte_112
                , CompareSByte_113
                , CompareSByte_114
                , CompareSByte_115
                , CompareSByte_116
                , CompareSByte_117
                , CompareSByte_118
                , CompareSByte_119
                , CompareSByte_11A
                , CompareSByte_11B
                , CompareSByte_11C
                , CompareSByte_11D
                , CompareSByte_11E
                , CompareSByte_11F
                , CompareSByte_120
                , CompareSByte_121
                , CompareSByte_122
                , CompareSByte_123
                , CompareSByte_124
                , CompareSByte_125
                , CompareSByte_126
                , CompareSByte_127
                , CompareSByte_128
                , CompareSByte_129
                , CompareSByte_12A
                , CompareSByte_12B
                , CompareSByte_12C
                , CompareSByte_12D
                , CompareSByte_12E
                , CompareSByte_12F
                , CompareSByte_130
                , CompareSByte_131
                , CompareSByte_132
                , CompareSByte_133
                , CompareSByte_134
                , CompareSByte_135
                , CompareSByte_136
                , CompareSByte_137
                , CompareSByte_138
                , CompareSByte_139
                , CompareSByte_13A
                , CompareSByte_13B
                , CompareSByte_13C
                , CompareSByte_13D
                , CompareSByte_13E
                , CompareSByte_13F
                , CompareSByte_140
                , CompareSByte_141
                , CompareSByte_142
                , CompareSByte_143
                , CompareSByte_144
                , CompareSByte_145
                , CompareSByte_146
                , CompareSByte_147
                , CompareSByte_148
                , CompareSByte_149
                , CompareSByte_14A
                , CompareSByte_14B
                , CompareSByte_14C
                , CompareSByte_14D
                , CompareSByte_14E
                , CompareSByte_14F
                , CompareSByte_150
                , CompareSByte_151
                , CompareSByte_152
                , CompareSByte_153
                , CompareByte_102
                , CompareByte_103
                , CompareByte_108
                , CompareByte_109
                , CompareByte_10A
                , CompareByte_10B
                , CompareAddressHex
            };
        }

        /// <summary>
        /// The result is negative when x sorts first, zero on a tie and positive when y sorts
        /// first. colmunID must be between 0 and 86; any other value makes the array access throw
        /// IndexOutOfRangeException.
        /// </summary>
        public override int CompareByColmunID(object x, object y, int colmunID, ListSortDirection direction)
        {
            X = x as Seisaku;
            Y = y as Seisaku;
            Direction = direction;

            // Example: column 7 with Hiyou 200 for x and 150 for y gives 50, so x follows y when
            // ascending. The value is also stored in the inherited ReturnValue.
            ReturnValue = CompareCallbackArray[colmunID]();

            // Only the sign changes for a descending sort; the callbacks always compute the
            // ascending result.
            if (direction == ListSortDirection.Descending)
                return -ReturnValue;

            return ReturnValue;
        }

        /// <summary>
        /// Subtraction yields the ordering sign directly: IDs 12 and 5 give 7, so 12 sorts after 5.
        /// </summary>
        private int CompareID()
        {
            return X.ID - Y.ID;
        }
        private int CompareName()
        {
            if (string.IsNullOrEmpty(X.Yomi) && string.IsNullOrEmpty(Y.Yomi))
                return 0;

            if (!string.IsNullOrEmpty(X.Yomi))
            {
                if (!string.IsNullOrEmpty(Y.Yomi))
                    return X.Yomi.CompareTo(Y.Yomi);
                
                if (Direction == ListSortDirection.Descending)
                    return 1;
                
                return -1;
            }

            if (Direction == ListSortDirection.Descending)
                return -1;
            
            return 1;
        }
        /// <summary>
        /// Two non-empty values are compared with string.CompareTo under the current culture. A
        /// null and an empty string both count as empty and tie with each other.
        /// </summary>
        private int CompareYomi()
        {
            if (string.IsNullOrEmpty(X.Yomi) && string.IsNullOrEmpty(Y.Yomi))
                return 0;

            // When exactly one side is empty, the non-empty side must lead in both directions.
            // Example: x "b" against an empty y returns -1 when ascending. Descending returns 1,
            // which CompareByColmunID negates to -1, so x still comes first.
            if (!string.IsNullOrEmpty(X.Yomi))
            {
                if (!string.IsNullOrEmpty(Y.Yomi))
                    return X.Yomi.CompareTo(Y.Yomi);

                if (Direction == ListSortDirection.Descending)
                    return 1;

                return -1;
            }

            // Here x is empty and y is not. The result is 1 when ascending, and -1 when
            // descending, which is negated to 1, so x always trails.
            if (Direction == ListSortDirection.Descending)
                return -1;

            return 1;
        }
        /// <summary>
        /// Riten1 is column 3 and uses the same empty-last rule.
        /// </summary>
        private int CompareRiten1()
        {
            if (string.IsNullOrEmpty(X.Riten1) && string.IsNullOrEmpty(Y.Riten1))
                return 0;

            if (!string.IsNullOrEmpty(X.Riten1))
            {
                if (!string.IsNullOrEmpty(Y.Riten1))
                    return X.Riten1.CompareTo(Y.Riten1);

                if (Direction == ListSortDirection.Descending)
                    return 1;

                return -1;
            }

            if (Direction == ListSortDirection.Descending)
                return -1;

            return 1;
        }
        /// <summary>
        /// Riten2 is column 4 and uses the same empty-last rule.
        /// </summary>
        private int CompareRiten2()
        {
            if (string.IsNullOrEmpty(X.Riten2) && string.IsNullOrEmpty(Y.Riten2))
                return 0;

            if (!string.IsNullOrEmpty(X.Riten2))
            {
                if (!string.IsNullOrEmpty(Y.Riten2))
                    return X.Riten2.CompareTo(Y.Riten2);

                if (Direction == ListSortDirection.Descending)
                    return 1;

                return -1;
            }

            if (Direction == ListSortDirection.Descending)
                return -1;

            return 1;
        }
        /// <summary>
        /// Ketten1 is column 5, with empty entries kept last.
        /// </summary>
        private int CompareKetten1()
        {
            if (string.IsNullOrEmpty(X.Ketten1) && string.IsNullOrEmpty(Y.Ketten1))
                return 0;

            if (!string.IsNullOrEmpty(X.Ketten1))
            {
                if (!string.IsNullOrEmpty(Y.Ketten1))
                    return X.Ketten1.CompareTo(Y.Ketten1);

                if (Direction == ListSortDirection.Descending)
                    return 1;

                return -1;
            }

            if (Direction == ListSortDirection.Descending)
                return -1;

            return 1;
        }
        /// <summary>
        /// Ketten2 is column 6, with empty entries kept last.
        /// </summary>
        private int CompareKetten2()
        {
            if (string.IsNullOrEmpty(X.Ketten2) && string.IsNullOrEmpty(Y.Ketten2))
                return 0;

            if (!string.IsNullOrEmpty(X.Ketten2))
            {
                if (!string.IsNullOrEmpty(Y.Ketten2))
                    return X.Ketten2.CompareTo(Y.Ketten2);

                if (Direction == ListSortDirection.Descending)
                    return 1;

                return -1;
            }

            if (Direction == ListSortDirection.Descending)
                return -1;

            return 1;
        }
        private int CompareHiyou()
        {
            return X.Hiyou - Y.Hiyou;
        }
        /// <summary>
        /// Columns 8 and 9 order by the two limits independently, each as X minus Y. Example: lower
        /// limits 1 and 4 give -3, so x comes first.
        /// </summary>
        private int CompareSouzouseilowerlimit()
        {
            return X.Souzouseilowerlimit - Y.Souzouseilowerlimit;
        }
        private int CompareSouzouseiUpperlimit()
        {
            return X.SouzouseiUpperlimit - Y.SouzouseiUpperlimit;
        }
        /// <summary>
        /// Column 10 orders by the number ZenteiSeisakuAddress rather than by any text, so rows
        /// sharing that value sit together.
        /// </summary>
        private int CompareZenteiSeisakuName()
        {
            return X.ZenteiSeisakuAddress - Y.ZenteiSeisakuAddress;
        }
        /// <summary>
        /// Column 11 subtracts the SenyouKetsuzokuID values, so IDs 2 and 2 tie at 0.
        /// </summary>
        private int CompareSenyouKetsuzokuID()
        {
            return X.SenyouKetsuzokuID - Y.SenyouKetsuzokuID;
        }
        /// <summary>
        /// Column 12 sorts by SyugiID, so rows come out in ID order rather than in text order.
        /// </summary>
        private int CompareSyugiName()
        {
            return X.SyugiID - Y.SyugiID;
        }
        /// <summary>
        /// Column 13 is the first of the SByte callbacks. Negative values sort before positive
        /// ones: -3 against 2 gives -5, so x leads when ascending.
        /// </summary>
        private int CompareSByte_111()
        {
            return X.SByte_111 - Y.SByte_111;
        }
        private int CompareSByte_112()
        {
            return X.SByte_112 - Y.SByte_112;
        }
        private int CompareSByte_113()
        {
            return X.SByte_113 - Y.SByte_113;
        }
        private int CompareSByte_114()
        {
            return X.SByte_114 - Y.SByte_114;
        }
        private int CompareSByte_115()
        {
            return X.SByte_115 - Y.SByte_115;
        }
        private int CompareSByte_116()
        {
            return X.SByte_116 - Y.SByte_116;
        }
        private int CompareSByte_117()
        {
            return X.SByte_117 - Y.SByte_117;
        }
        private int CompareSByte_118()
        {
            return X.SByte_118 - Y.SByte_118;
        }
        private int CompareSByte_119()
        {
            return X.SByte_119 - Y.SByte_119;
        }
        private int CompareSByte_11A()
        {
            return X.SByte_11A - Y.SByte_11A;
        }
        private int CompareSByte_11B()
        {
            return X.SByte_11B - Y.SByte_11B;
        }
        private int CompareSByte_11C()
        {
            return X.SByte_11C - Y.SByte_11C;
        }
        private int CompareSByte_11D()
        {
            return X.SByte_11D - Y.SByte_11D;
        }
        private int CompareSByte_11E()
        {
            return X.SByte_11E - Y.SByte_11E;
        }
        private int CompareSByte_11F()
        {
            return X.SByte_11F - Y.SByte_11F;
        }
        /// <summary>
        /// Column 28 sits in the middle of the SByte run; every callback in the run follows the
        /// same X minus Y rule.
        /// </summary>
        private int CompareSByte_120()
        {
            return X.SByte_120 - Y.SByte_120;
        }
        private int CompareSByte_121()
        {
            return X.SByte_121 - Y.SByte_121;
        }
        private int CompareSByte_122()
        {
            return X.SByte_122 - Y.SByte_122;
        }
        private int CompareSByte_123()
        {
            return X.SByte_123 - Y.SByte_123;
        }
        private int CompareSByte_124()
        {
            return X.SByte_124 - Y.SByte_124;
        }
        private int CompareSByte_125()
        {
            return X.SByte_125 - Y.SByte_125;
        }
        private int CompareSByte_126()
        {
            return X.SByte_126 - Y.SByte_126;
        }
        private int CompareSByte_127()
        {
            return X.SByte_127 - Y.SByte_127;
        }
        private int CompareSByte_128()
        {
            return X.SByte_128 - Y.SByte_128;
        }
        private int CompareSByte_129()
        {
            return X.SByte_129 - Y.SByte_129;
        }
        private int CompareSByte_12A()
        {
            return X.SByte_12A - Y.SByte_12A;
        }
        private int CompareSByte_12B()
        {
            return X.SByte_12B - Y.SByte_12B;
        }
        private int CompareSByte_12C()
        {
            return X.SByte_12C - Y.SByte_12C;
        }
        private int CompareSByte_12D()
        {
            return X.SByte_12D - Y.SByte_12D;
        }
        private int CompareSByte_12E()
        {
            return X.SByte_12E - Y.SByte_12E;
        }
        private int CompareSByte_12F()
        {
            return X.SByte_12F - Y.SByte_12F;
        }
        /// <summary>
        /// Column 44 sorts by SByte_130. Equal values return 0, so the relative order of those rows
        /// is left to the sort that calls this comparer.
        /// </summary>
        private int CompareSByte_130()
        {
            return X.SByte_130 - Y.SByte_130;
        }
        private int CompareSByte_131()
        {
            return X.SByte_131 - Y.SByte_131;
        }
        private int CompareSByte_132()
        {
            return X.SByte_132 - Y.SByte_132;
        }
        private int CompareSByte_133()
        {
            return X.SByte_133 - Y.SByte_133;
        }
        private int CompareSByte_134()
        {
            return X.SByte_134 - Y.SByte_134;
        }
        private int CompareSByte_135()
        {
            return X.SByte_135 - Y.SByte_135;
        }
        private int CompareSByte_136()
        {
            return X.SByte_136 - Y.SByte_136;
        }
        private int CompareSByte_137()
        {
            return X.SByte_137 - Y.SByte_137;
        }
        private int CompareSByte_138()
        {
            return X.SByte_138 - Y.SByte_138;
        }
        private int CompareSByte_139()
        {
            return X.SByte_139 - Y.SByte_139;
        }
        private int CompareSByte_13A()
        {
            return X.SByte_13A - Y.SByte_13A;
        }
        private int CompareSByte_13B()
        {
            return X.SByte_13B - Y.SByte_13B;
        }
        private int CompareSByte_13C()
        {
            return X.SByte_13C - Y.SByte_13C;
        }
        private int CompareSByte_13D()
        {
            return X.SByte_13D - Y.SByte_13D;
        }
        private int CompareSByte_13E()
        {
            return X.SByte_13E - Y.SByte_13E;
        }
        private int CompareSByte_13F()
        {
            return X.SByte_13F - Y.SByte_13F;
        }
        /// <summary>
        /// Column 60 sorts by SByte_140. For values 5 and -5 the difference is 10, so x goes after
        /// y when ascending and before y when descending.
        /// </summary>
        private int CompareSByte_140()
        {
            return X.SByte_140 - Y.SByte_140;
        }
        private int CompareSByte_141()
        {
            return X.SByte_141 - Y.SByte_141;
        }
        private int CompareSByte_142()
        {
            return X.SByte_142 - Y.SByte_142;
        }
        private int CompareSByte_143()
        {
            return X.SByte_143 - Y.SByte_143;
        }
        private int CompareSByte_144()
        {
            return X.SByte_144 - Y.SByte_144;
        }
        private int CompareSByte_145()
        {
            return X.SByte_145 - Y.SByte_145;
        }
        private int CompareSByte_146()
        {
            return X.SByte_146 - Y.SByte_146;
        }
        private int CompareSByte_147()
        {
            return X.SByte_147 - Y.SByte_147;
        }
        private int CompareSByte_148()
        {
            return X.SByte_148 - Y.SByte_148;
        }
        private int CompareSByte_149()
        {
            return X.SByte_149 - Y.SByte_149;
        }
        private int CompareSByte_14A()
        {
            return X.SByte_14A - Y.SByte_14A;
        }
        private int CompareSByte_14B()
        {
            return X.SByte_14B - Y.SByte_14B;
        }
        private int CompareSByte_14C()
        {
            return X.SByte_14C - Y.SByte_14C;
        }
        private int CompareSByte_14D()
        {
            return X.SByte_14D - Y.SByte_14D;
        }
        private int CompareSByte_14E()
        {
            return X.SByte_14E - Y.SByte_14E;
        }
        private int CompareSByte_14F()
        {
            return X.SByte_14F - Y.SByte_14F;
        }
        private int CompareSByte_150()
        {
            return X.SByte_150 - Y.SByte_150;
        }
        private int CompareSByte_151()
        {
            return X.SByte_151 - Y.SByte_151;
        }
        private int CompareSByte_152()
        {
            return X.SByte_152 - Y.SByte_152;
        }
        /// <summary>
        /// Column 79 is the last of the 67 SByte callbacks. The next IDs belong to the Byte
        /// callbacks declared below.
        /// </summary>
        private int CompareSByte_153()
        {
            return X.SByte_153 - Y.SByte_153;
        }
        /// <summary>
        /// Column 80 comes after the whole SByte run because its column ID depends only on its
        /// place in the constructor's array, not on the number in its name.
        /// </summary>
        private int CompareByte_102()
        {
            return X.Byte_102 - Y.Byte_102;
        }
        private int CompareByte_103()
        {
            return X.Byte_103 - Y.Byte_103;
        }
        /// <summary>
        /// Column 82 follows CompareByte_103 at column 81 directly, because the table has no
        /// entries for the numbers in between.
        /// </summary>
        private int CompareByte_108()
        {
            return X.Byte_108 - Y.Byte_108;
        }
        private int CompareByte_109()
        {
            return X.Byte_109 - Y.Byte_109;
        }
        private int CompareByte_10A()
        {
            return X.Byte_10A - Y.Byte_10A;
        }
        private int CompareByte_10B()
        {
            return X.Byte_10B - Y.Byte_10B;
        }
        /// <summary>
        /// Column 86 is the final entry in the dispatch table and orders rows by the numeric value
        /// of Address.
        /// </summary>
        private int CompareAddressHex()
        {
            return X.Address - Y.Address;
        }
    }
}
