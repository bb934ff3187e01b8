/*
 * Label that holds two colors and an emphasis flag, and sets ForeColor from them whenever any of
 * the three changes. Emphasis is red and normal text is black by default.
 */
using System.Drawing;
using System.Windows.Forms;

namespace CommonControlsLib.Controls
{
    /// <summary>
    /// 強調表示のできるラベル
    /// </summary>
    public class CustomLabel : Label
    {
        private bool emphasis;
        private Color emphasisForeColor = Color.Red;
        private Color normalForeColor = Color.Black;

        /// <summary>グループのクリアで文字も消すか</summary>
        public bool ClearTextWithCleared { get; set; }

        /// <summary>強調表示するか</summary>
        public bool Emphasis
        {
            get { return this.emphasis; }
            set { this.emphasis = value; this.ApplyForeColor(); }
        }

        /// <summary>強調時の文字色</summary>
        public Color EmphasisForeColor
        {
            get { return this.emphasisForeColor; }
            set { this.emphasisForeColor = value; this.ApplyForeColor(); }
        }

        /// <summary>通常時の文字色</summary>
        public Color NormalForeColor
        {
            get { return this.normalForeColor; }
            set { this.normalForeColor = value; this.ApplyForeColor(); }
        }

        private void ApplyForeColor()
        {
            // A ForeColor set directly is overwritten the next time any of the three properties
            // changes.
            this.ForeColor = this.emphasis ? this.emphasisForeColor : this.normalForeColor;
        }
    }
}
