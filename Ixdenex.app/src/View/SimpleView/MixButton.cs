/*
 * Holds the label, bounds, input and output indices, checked state and per-state images and colors
 * for one mix item. It has no methods, so other code reads and writes these members directly.
 */
using System.Collections.Generic;
using System.Drawing;
using Ixdenex.bas.NetData;

namespace Ixdenex.app.View.SimpleView
{
    public class MixButton
    {
        public string MyText;
        public int InIndex;

        public Rectangle MixRect;

        /// <summary>
        /// Starts as null, since no initializer is given.
        /// </summary>
        public List<Color> UnEnabledColors { get; set; }

        public int OutIndex;
        /// <summary>
        /// Also null until assigned, so callers must set it before reading its value.
        /// </summary>
        public NotifyValue<bool> IsChecked { get; set; }

        private Image _checkedPic;
        public Image CheckedBackPic
        {
            get { return _checkedPic; }
            set { _checkedPic = value; }
        }

        private Image _unCheckedPic;
        public Image UnCheckedBackPic
        {
            get { return _unCheckedPic; }
            set { _unCheckedPic = value;}
        }


        public Color UnEnabledColor { get; set; } = Color.DimGray;

        public Color UnCheckedColor { get; set; } = Color.DarkGray;

        /// <summary>
        /// The three-argument FromArgb gives alpha 255, so this color is fully opaque.
        /// </summary>
        public Color CheckedColor { get; set; } = Color.FromArgb(11, 234, 206);



        private Image _unEnablePic;

        public Image UnEnablePic
        {
            get
            {
                return _unEnablePic;
            }
            set
            {
                _unEnablePic = value;
            }
        }

        public bool Enabled = true;
        public bool Visible = true;
        public bool IsShowPic = true;
    }
}
