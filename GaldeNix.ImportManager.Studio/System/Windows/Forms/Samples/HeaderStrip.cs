namespace System.Windows.Forms.Samples
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Drawing2D;

    /// <summary>
    /// A ToolStrip drawn as the header band of an area: Large is the dark title band with bold
    /// white text, Small the light band beneath it. Font, colours and size come from the designer
    /// code of the form that holds it.
    /// </summary>
    public class HeaderStrip : ToolStrip
    {
        private AreaHeaderStyle _HeaderStyle = AreaHeaderStyle.Large;

        /// <summary>
        /// Initializes a new instance of the HeaderStrip class, docked at the top as every
        /// ToolStrip is.
        /// </summary>
        public HeaderStrip()
        {
            this.Renderer = new HeaderStripRenderer();
        }

        /// <summary>
        /// Gets or sets whether the band is drawn as a Large or a Small header
        /// </summary>
        [DefaultValue(AreaHeaderStyle.Large)]
        public AreaHeaderStyle HeaderStyle
        {
            get { return _HeaderStyle; }
            set
            {
                if (_HeaderStyle != value)
                {
                    _HeaderStyle = value;
                    this.Invalidate();
                    this.OnHeaderStyleChanged(EventArgs.Empty);
                }
            }
        }

        #region HeaderStyle Changed
        public event EventHandler HeaderStyleChanged;
        protected virtual void OnHeaderStyleChanged(EventArgs e)
        {
            if (null != HeaderStyleChanged)
                HeaderStyleChanged(this, e);
        }
        #endregion

        /// <summary>
        /// Paints the band in a vertical gradient and leaves out the ToolStrip's border.
        /// </summary>
        private class HeaderStripRenderer : ToolStripProfessionalRenderer
        {
            protected override void OnRenderToolStripBackground(ToolStripRenderEventArgs e)
            {
                Rectangle bounds = new Rectangle(Point.Empty, e.ToolStrip.Size);
                if (bounds.Width <= 0 || bounds.Height <= 0)
                    return;

                bool large = ((HeaderStrip)e.ToolStrip).HeaderStyle == AreaHeaderStyle.Large;
                Color top = large ? Color.FromArgb(89, 135, 214) : Color.FromArgb(227, 239, 255);
                Color bottom = large ? Color.FromArgb(3, 56, 148) : Color.FromArgb(173, 209, 255);

                using (LinearGradientBrush brush = new LinearGradientBrush(bounds, top, bottom, LinearGradientMode.Vertical))
                {
                    e.Graphics.FillRectangle(brush, bounds);
                }
            }

            protected override void OnRenderToolStripBorder(ToolStripRenderEventArgs e)
            {
            }
        }
    }
}
