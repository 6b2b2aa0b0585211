/*
 * Shows one checkbox per trait, labelled and tooltipped from Reference.TokuseiTbl, and ticks those
 * whose entry in BusyouData.TokuseiArray is 1. BusyouData must be set before the window loads,
 * because Window_Loaded reads it. Each click updates the clicked trait and its related traits in
 * TokuseiArray, then writes the whole array into Buf, recounts the held traits, calls WriteData
 * and refreshes the status bar.
 */
using System;
using System.Windows.Controls;
using System.Windows.Media;

namespace N14.Browse
{
    public partial class WindowTokusei
    {
        public CheckBox[] CheckBoxTokuseiArray { get; private set; }

        public Busyou BusyouData { get; set; }

        public WindowTokusei()
        {
            this.InitializeComponent();
        }

        private void Window_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            // Index i of this array is used as trait ID i in the table and in TokuseiArray, so
            // both need at least as many entries as there are checkboxes.
            CheckBoxTokuseiArray = Tool.Control.GetControlArrayByName(this, "CheckBoxTokusei") as CheckBox[];
            for (var i = 0; i < CheckBoxTokuseiArray.Length; i++)
            {
                CheckBoxTokuseiArray[i].Content = Reference.TokuseiTbl.NameArray[i];
                ToolTipService.SetInitialShowDelay(CheckBoxTokuseiArray[i], 0);
                CheckBoxTokuseiArray[i].ToolTip = Reference.TokuseiTbl.GetDataByID(i).HelpText1;
                var a = BusyouData.TokuseiArray[i];
                // Click fires on user clicks but not when IsChecked is set in code, so the
                // unticking done in the handler does not re-enter it.
                CheckBoxTokuseiArray[i].Click += CheckBoxTokusei_Checked;
                // Only the value 1 counts as held; the 0 and 2 written by the handler both leave
                // the box unticked.
                if (a == 1)
                {
                    CheckBoxTokuseiArray[i].IsChecked = true;
                    CheckBoxTokuseiArray[i].Foreground = Brushes.Red;
                }
            }
            
            StatusBarItem1.Content = string.Format(BusyouData.Sei + BusyouData.Mei + "  特性所持数:" + BusyouData.Tokuseisuu);
        }

        private void ButtonClose_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            Close();
        }

        private void CheckBoxTokusei_Checked(object sender, System.Windows.RoutedEventArgs e)
        {
            // The clicked box's index is also its trait ID.
            var n = -1;
            for (var i = 0; i < CheckBoxTokuseiArray.Length; i++)
            {
                if (CheckBoxTokuseiArray[i].Equals(sender))
                {
                    n = i;
                    break;
                }
            }
            // IsChecked is null only for a three-state box, and then nothing changes.
            if (CheckBoxTokuseiArray[n].IsChecked.HasValue)
            {
                if (CheckBoxTokuseiArray[n].IsChecked.Value)
                {
                    var p = Reference.TokuseiTbl.GetDataByID(n);

                    BusyouData.TokuseiArray[n] = 1;
                    CheckBoxTokuseiArray[n].Foreground = Brushes.Red;
                    // Follows KaiTokuseiID links until one is negative; if trait 10 links to 5 and
                    // 5 links to -1, only 5 is cleared and set to 2.
                    var k = p.KaiTokuseiID;
                    while (k >= 0)
                    {
                        CheckBoxTokuseiArray[k].IsChecked = false;
                        CheckBoxTokuseiArray[k].Foreground = Brushes.Black;
                        BusyouData.TokuseiArray[k] = 2;
                        k = Reference.TokuseiTbl.GetDataByID(k).KaiTokuseiID;
                    }
                    // The JouiTokuseiID chain is cleared the same way but set to 0, not 2.
                    var j = p.JouiTokuseiID;
                    while (j >= 0)
                    {
                        CheckBoxTokuseiArray[j].IsChecked = false;
                        CheckBoxTokuseiArray[j].Foreground = Brushes.Black;
                        BusyouData.TokuseiArray[j] = 0;
                        j = Reference.TokuseiTbl.GetDataByID(j).JouiTokuseiID;
                    }
                    // The opposite trait is a single link, not a chain.
                    if (p.HanTokuseiID >= 0)
                    {
                        CheckBoxTokuseiArray[p.HanTokuseiID].IsChecked = false;
                        CheckBoxTokuseiArray[p.HanTokuseiID].Foreground = Brushes.Black;
                        BusyouData.TokuseiArray[p.HanTokuseiID] = 2;
                    }
                }
                else
                {
                    // Unticking touches only this trait.
                    BusyouData.TokuseiArray[n] = 0;
                    CheckBoxTokuseiArray[n].Foreground = Brushes.Black;
                }

                for (var i = 0; i < BusyouData.TokuseiArray.Length; i++)
                {
                    // The whole array is rewritten each time. Entries 0 to 3 go to position 348
                    // with offsets 0, 2, 4 and 6, and entry 4 goes to position 349 with offset 0.
                    Tool.MyBitConverter.IntoBytes(BusyouData.TokuseiArray[i], BusyouData.Buf, 348 + i / 4, i % 4 * 2, 2);
                }
                // Entries set to 2 are not counted.
                var a = 0;
                foreach (var m in BusyouData.TokuseiArray)
                {
                    if (m == 1)
                    {
                        a++;
                    }
                }
                BusyouData.Tokuseisuu = a;
                // Buf and Tokuseisuu are updated before this call.
                BusyouData.WriteData();
                StatusBarItem1.Content = string.Format(BusyouData.Sei + BusyouData.Mei + "  特性所持数:" + BusyouData.Tokuseisuu);
            }
        }
    }
}
