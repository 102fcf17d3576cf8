using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Dalreria.ControlList
{
    /// <summary>
    /// 图片按钮: 默认、鼠标经过、按下、离开时各显示一张图片
    /// </summary>
    public class VasunPicButton : Control
    {
        private Image defaultImage;

        public VasunPicButton()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            BackgroundImageLayout = ImageLayout.Stretch;
        }

        [DefaultValue(null)]
        public Image DefaultImage
        {
            get { return defaultImage; }
            set
            {
                defaultImage = value;
                BackgroundImage = value;
            }
        }

        [DefaultValue(null)]
        public Image MouseOnImage { get; set; }

        [DefaultValue(null)]
        public Image MouseLeaveImage { get; set; }

        [DefaultValue(null)]
        public Image MouseOnClickImage { get; set; }

        [DefaultValue(null)]
        public Image ButtonEnabledFalseImage { get; set; }

        private void Show(Image image)
        {
            if (image != null)
                BackgroundImage = image;
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            Show(MouseOnImage);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            Show(MouseLeaveImage ?? defaultImage);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            Show(MouseOnClickImage);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            Show(MouseOnImage);
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            Show(Enabled ? defaultImage : ButtonEnabledFalseImage);
        }
    }
}
