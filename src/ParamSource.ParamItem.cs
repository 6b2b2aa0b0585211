/*
 * ParamItem is a plain record that pairs a parameter ID with a name, help text, a default value
 * and an ID taken from a memory address, and ParamSource only nests it.
 */
namespace N14
{
    /// <summary>
    /// パラメータセットの保存
    /// </summary>
    public partial class ParamSource
    {
        /// <summary>
        /// Every property is an unchecked auto-property, so Name and HelpText may be null and each
        /// int starts at 0 until a caller sets it.
        /// </summary>
        public class ParamItem
        {
            /// <summary>
            /// パラメータID
            /// </summary>
            public int ParamID { get; set; }

            /// <summary>
            /// パラメータ名称
            /// </summary>
            public string Name { get; set; }

            /// <summary>
            /// 種別
            /// </summary>
            public string HelpText { get; set; }

            /// <summary>
            /// 初期値
            /// </summary>
            public int DefaultValue { get; set; }

            /// <summary>
            /// メモリ上のアドレスから引いたID
            /// </summary>
            public int IDinMemory { get; set; }
        }
    }
}
