/*
 * A mutable description of one piece of text: its string, font, color and alignment. Category,
 * Description and DefaultValue attributes prepare it for a property grid. The
 * ExpandableObjectConverter lets a grid show an instance as a node whose properties can be
 * expanded. Each DefaultValue matches its field's initial value, so a grid counts those starting
 * values as defaults. Only values changed away from them are treated as modified.
 */
using System.Drawing;
using System.ComponentModel;

namespace PriviZo.Plugin
{
    /// <summary>
    /// 文本的封闭类。
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class TextItem
    {
        /// <summary>
        /// Starts as an empty string rather than null, which matches DefaultValue("").
        /// </summary>
        private string mText = string.Empty;
        /// <summary>
        /// 设置或获取显示的文本。
        /// </summary>
        [Category("TextItem")]
        [Description("设置或获取显示的文本。")]
        [DefaultValue("")]
        public string Text
        {
            get
            {
                return mText;
            }
            set
            {
                mText = value;
            }
        }
        /// <summary>
        /// Null means no font is set on this item. The setter accepts null without any check.
        /// </summary>
        private Font mFont = null;
        /// <summary>
        /// 设置或获取文本的字体。
        /// </summary>
        [Category("TextItem")]
        [Description("设置或获取文本的字体。")]
        [DefaultValue(null)]
        public Font Font
        {
            get
            {
                return mFont;
            }
            set
            {
                mFont = value;
            }
        }
        /// <summary>
        /// Starts as the WindowText system color, the same color that the DefaultValue string
        /// names.
        /// </summary>
        private Color mForeColor = System.Drawing.SystemColors.WindowText;
        /// <summary>
        /// 设置或获取文本的颜色。
        /// </summary>
        [Category("TextItem")]
        [Description("设置或获取文本的颜色。")]
        [DefaultValue(typeof(Color), "WindowText")]
        public Color ForeColor
        {
            get
            {
                return mForeColor;
            }
            set
            {
                mForeColor = value;
            }
        }
        private ContentAlignment mAlign = ContentAlignment.MiddleCenter;
        /// <summary>
        /// 设置或获取文本的对齐方式。
        /// </summary>
        [Category("TextItem")]
        [Description("设置或获取文本的对齐方式。")]
        [DefaultValue(typeof(ContentAlignment), "MiddleCenter")]
        public ContentAlignment Align
        {
            get
            {
                return mAlign;
            }
            set
            {
                mAlign = value;
            }
        }
    }
}
