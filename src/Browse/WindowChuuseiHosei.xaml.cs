/*
 * Shows one warrior's loyalty modifiers. On load it gathers the numbered name and value labels
 * into arrays, fills each pair from CHUUSEI_HOSEI_NAME and the warrior's modifier array, and
 * writes a status line with net loyalty, the clamped modifier total and the required loyalty.
 * BusyouData must be set before the window loads, because Window_Loaded reads it without a null
 * check.
 */
namespace N14.Browse
{
    using System.Windows;
    using System.Windows.Media;
    using System.Windows.Controls;
    using Tool;
    using System.Windows.Controls.Primitives;

    /// <summary>
    /// WindowChuuseiHosei.xaml の相互作用ロジック
    /// </summary>
    public partial class WindowChuuseiHosei : Window
    {
        /// <summary>
        /// ラベルコントロールの配列
        /// </summary>
        public Label[] LabelChuuseiHoseiNameArray { get; private set; }
        public Label[] LabelChuuseiHoseiValueArray { get; private set; }

        public Busyou BusyouData { get; set; }

        public WindowChuuseiHosei()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// 読み込み完了時
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // コントロールの一括設定

            this.LabelChuuseiHoseiNameArray = (Label[])Tool.Control.GetControlArrayByName(this, "LabelChuuseiHoseiName");
            this.LabelChuuseiHoseiValueArray = (Label[])Tool.Control.GetControlArrayByName(this, "LabelChuuseiHoseiValue");
            // Loops over the name labels, 28 in the XAML, so CHUUSEI_HOSEI_NAME, ChuuseiHoseiArray
            // and the value labels need at least that many items.
            for (int i = 0; i < this.LabelChuuseiHoseiNameArray.Length; i++)
            {
                this.LabelChuuseiHoseiNameArray[i].Content = Reference.CHUUSEI_HOSEI_NAME[i] + ":";
                this.LabelChuuseiHoseiNameArray[i].HorizontalContentAlignment = HorizontalAlignment.Right;
                sbyte hoseiValue = this.BusyouData.ChuuseiHoseiArray[i];
                // The format prints a sign on both sides, so 3 shows as +3 and -2 as -2, while
                // zero shows as blank.
                this.LabelChuuseiHoseiValueArray[i].Content = (hoseiValue != 0) ? hoseiValue.ToString("+#0;-#0;#0") : string.Empty;
                // Red for negative, blue for positive, black for zero.
                if (hoseiValue < 0)
                {
                    this.LabelChuuseiHoseiValueArray[i].Foreground = Brushes.Red;
                }
                else if (0 < hoseiValue)
                {
                    this.LabelChuuseiHoseiValueArray[i].Foreground = Brushes.Blue;
                }
                else
                {
                    this.LabelChuuseiHoseiValueArray[i].Foreground = Brushes.Black;
                }
            }

            var hoseiGokei = this.BusyouData.ChuuseiHoseiGoukei;
            bool isInvalidHoseiGokei = false;
            // The shown total is clamped to the range -10 to 10. When it is clamped, the raw total
            // follows in parentheses, so a raw 13 shows as +10(+13).
            if (hoseiGokei < -10)
            {
                hoseiGokei = -10;
                isInvalidHoseiGokei = true;
            }
            else if (10 < hoseiGokei)
            {
                hoseiGokei = 10;
                isInvalidHoseiGokei = true;
            }
            // The first figure is loyalty minus required loyalty, so 60 and 55 give +5.
            this.StatusBarItem1.Content = this.BusyouData.Sei + this.BusyouData.Mei + "  忠誠: " + (this.BusyouData.Chuusei - this.BusyouData.HitsuyouChuusei).ToString("+#0;-#0;#0") +
                                          "  (補正合計:" + hoseiGokei.ToString("+#0;-#0;#0") + (isInvalidHoseiGokei ? "(" + this.BusyouData.ChuuseiHoseiGoukei.ToString("+#0;-#0;#0") + ")" : string.Empty) + ", 必要忠誠:" + this.BusyouData.HitsuyouChuusei.ToString() + ")";
        }

        /// <summary>
        /// 閉じるボタンの押下イベント
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void ButtonClose_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
