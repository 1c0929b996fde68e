using PriviZo.UILibPlus;

namespace PriviZo.Plugin
{
    /// <summary>
    /// The library's progress bar, set by a float position out of an int maximum.
    /// </summary>
    public class ProgressBar : ndProgressBar
    {
        public new float Value
        {
            get { return base.Value; }
            set { base.Value = (long)value; }
        }

        public int MaxValue
        {
            get { return (int)this.Maximum; }
            set { this.Maximum = value; }
        }
    }
}
