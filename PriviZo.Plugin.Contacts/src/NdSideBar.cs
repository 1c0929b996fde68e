/*
 * Holds display settings for a side bar and exposes them as a component. Callers may set the
 * image, text and font. The width, text color and two gradient colors are read-only and keep their
 * field initializer values. Each DefaultValue attribute matches the initializer it describes, so a
 * designer treats the starting values as unchanged.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace PriviZo.Plugin
{
    [ToolboxItem(false)]
    public partial class NdSideBar : INotifyPropertyChanged, IComponent
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public event EventHandler Disposed;

        [DefaultValue(25)]
        public int Width { get { return mWidth; } }

        [DefaultValue(null)]
        public Image Image { get { return mImage; } set { mImage = value; } }

        private Image mImage = null;

        public string Text { get { return mText; } set { mText = value; } }

        private string mText = null;

        public Font Font { get { return mFont; } set { mFont = value; } }

        private Font mFont = null;

        [DefaultValue(typeof(Color), "White")]
        public Color TextColor { get { return mTextColor; } }

        [DefaultValue(typeof(Color), "42, 42, 42")]
        public Color EndGradient { get { return mSideBarEndGradient; } }

        [DefaultValue(typeof(Color), "142, 142, 142")]
        public Color StartGradient { get { return mSideBarStartGradient; } }

        private int mWidth = 25;
        private Color mTextColor = Color.White;
        private Color mSideBarEndGradient = Color.FromArgb(42, 42, 42);
        private Color mSideBarStartGradient = Color.FromArgb(142, 142, 142);

        private ISite mSite;
        /// <summary>
        /// Implemented explicitly, so the site can only be reached through an IComponent reference.
        /// It is stored as given, with no check and no change notification.
        /// </summary>
        ISite IComponent.Site
        {
            get { return mSite; }
            set { mSite = value; }
        }
    }
}
