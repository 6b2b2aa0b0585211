/*
 * Holds the faction radio filter choice and raises PropertyChanged so bound radio buttons follow
 * it; EnumBooleanConverter parameters must name these members.
 */
namespace N14.Browse
{
    using System.ComponentModel;

    /// <summary>
    /// ラジオボタン条件クラス
    /// </summary>
    public class RadioJouken : INotifyPropertyChanged
    {
        public enum RadioSeiryoku
        {
            選 = 0,
            他 = 1,
            無 = 2,
            全 = 3
        }

        /// <summary>
        /// Starts at 全.
        /// </summary>
        public RadioSeiryoku _rSeiryoku = RadioSeiryoku.全;
        public RadioJouken.RadioSeiryoku RSeiryoku
        {
            get { return this._rSeiryoku; }
            set
            {
                // Raises the event only on a real change, so setting the same value sends no
                // notice.
                if (this._rSeiryoku != value)
                {
                    this._rSeiryoku = value;
                    this.OnPropertyChanged("RSeiryoku");
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            // Copied to a local so a handler removed between the null check and the call can't
            // leave a null delegate to invoke.
            var handler = this.PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
