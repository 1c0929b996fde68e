/*
 * PictureBox replacement that draws its Image centred and animates multi-frame images through
 * ImageAnimator. Setting Image stops the previous animation, resets the cached drawing rectangle
 * and registers the new image. Each frame change invalidates the image area, and OnPaint advances
 * the frame with UpdateFrames before drawing. Animation stops when the handle is destroyed, and
 * the image is disposed along with the control.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.ComponentModel;

namespace MobileSyncGuide
{
    /// <summary>
    /// 动画PictureBox。
    /// 使用新线程实现填补ImageAnimator在.NET 2.0时的缺点（Application.Idle），
    /// 使得ImageAnimator能够提高动画的刷新频率，
    /// </summary>
    public class ndAnimation : PictureBox
    {
        private Image _image; // 动画图片
        private Rectangle _imageRectangle; // 图片坐标
        private EventHandler _eventAnimator;
        private bool _canAnimate;
        private System.Threading.Thread WorkThread;
        private System.Threading.AutoResetEvent ev;
        private delegate void RunAnimate(Image img);
        private RunAnimate runAnimate;

        /// <summary>
        /// 动画PictureBox。
        /// 使用新线程实现填补ImageAnimator在.NET 2.0时的缺点（Application.Idle），
        /// 使得ImageAnimator能够提高动画的刷新频率。
        /// </summary>
        public ndAnimation()
        {
            // User painting with double buffering keeps per-frame repaints smooth, and
            // ResizeRedraw repaints the whole control on resize.
            SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.CacheText | ControlStyles.OptimizedDoubleBuffer, true);
            UpdateStyles();
        }

        [Description("动画图片")]
        new public Image Image
        {
            get 
            {
                return _image; 
            }
            set 
            {
                // Must run before _image is replaced, since StopAnimate unregisters the image
                // currently held.
                StopAnimate();
                _image = value;
                _imageRectangle = Rectangle.Empty;
                if (value != null)
                {
                    _canAnimate = ImageAnimator.CanAnimate(_image);
                }
                else
                {
                    _canAnimate = false;
                }
                Invalidate(ImageRectangle);
                if (!this.DesignMode)
                {
                    runAnimate = new RunAnimate(StartAnimate);
                    // Starts the animation synchronously, so the image is registered before
                    // a later change of the Image property can stop it.
                    runAnimate(_image);
                }
            }
        }

        /// <summary>
        /// Centres the image lazily and caches the result until Image or the size resets it to
        /// Empty. A 100x60 control with a 40x20 image gives X 30, Y 20; a larger image gets
        /// negative offsets and is cropped on both sides.
        /// </summary>
        private Rectangle ImageRectangle
        {
            get
            {
                if (_imageRectangle==Rectangle.Empty && _image != null)
                {
                    _imageRectangle.X = (Width - _image.Width) / 2;
                    _imageRectangle.Y = (Height - _image.Height) / 2;
                    _imageRectangle.Width = _image.Width;
                    _imageRectangle.Height = _image.Height;
                }
                return _imageRectangle;
            }
        }

        private bool CanAnimate
        {
            get
            {
                return _canAnimate;
            }
        }

        /// <summary>
        /// 动画事件
        /// </summary>
        private EventHandler EventAnimator
        {
            get
            {
                // Created once and reused, so StopAnimate hands ImageAnimator the same delegate
                // instance that StartAnimate registered.
                if (_eventAnimator==null)
                {
                    _eventAnimator = new EventHandler(
                        delegate(object sender, EventArgs e)
                        {
                            this.Invalidate(ImageRectangle);
                        }
                    );
                }
                return _eventAnimator;
            }
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            _imageRectangle = Rectangle.Empty;
            base.OnSizeChanged(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (_image!=null)
            {
                // Advances to the current frame first; the whole image is then drawn into the
                // cached rectangle of the same size.
                UpdateImage();
                e.Graphics.DrawImage(_image, ImageRectangle,
                    0, 0, _image.Width, _image.Height,
                    GraphicsUnit.Pixel);
            }
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            _eventAnimator = null;
            _canAnimate = false;
            try
            {
                WorkThread.Abort();
            }
            catch
            {
            }
            // The control disposes the assigned image, so that Image must not be used after the
            // control is disposed.
            if (_image != null)
            {
                _image.Dispose();
                _image = null;
            }
        }

        protected override void OnHandleDestroyed(EventArgs e)
        {
            base.OnHandleDestroyed(e);
            // Stops frame callbacks once the window handle is gone, so ImageAnimator no longer
            // invalidates a control without a handle.
            StopAnimate();
        }

        private void StartAnimate(object _image)
        {
            if (CanAnimate)
            {
                ImageAnimator.Animate((Image)_image,
                     this.EventAnimator);
            }
        }

        private void StopAnimate()
        {
            if (CanAnimate)
            {
                ImageAnimator.StopAnimate(_image, EventAnimator);
            }
        }

        private void UpdateImage()
        {
            if (CanAnimate)
            {
                ImageAnimator.UpdateFrames(_image);
            }
        }
    }
}
