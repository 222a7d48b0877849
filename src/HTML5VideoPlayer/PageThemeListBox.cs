using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace HTML5VideoPlayer
{
    /// <summary>
    /// Owner-drawn list whose items are Dictionary&lt;string, object&gt; entries. Each row shows a
    /// theme preview thumbnail with the theme name centred beneath it.
    /// </summary>
    class PageThemeListBox : ListBox
    {
        /// <summary>
        /// Row layout from the top is CST_TOP_PAD, a 144-pixel thumbnail band, CST_TEXT_HEIGHT for
        /// the name, then CST_BOTTOM_PAD. That is 10 + 144 + 30 + 10 = 194 pixels per row.
        /// </summary>
        private const int CST_TEXT_HEIGHT = 30;
        private const int CST_TOP_PAD = 10;
        private const int CST_LEFT_PAD = 6;
        private const int CST_BOTTOM_PAD = 10;
        
        /// <summary>
        /// ItemHeight here and e.ItemHeight in OnMeasureItem must use the same sum, so a change to
        /// any pad or to the 144 band goes in both places.
        /// </summary>
        public PageThemeListBox()
        {            
            //make sure the item is drawn by its user custom code
            this.DrawMode = DrawMode.OwnerDrawVariable;
            //set itemHeight
            this.ItemHeight = CST_TOP_PAD + 144 + CST_TEXT_HEIGHT + CST_BOTTOM_PAD;
        }

        /// <summary>
        /// called when the list item height is determined
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMeasureItem(MeasureItemEventArgs e)
        {
            //set the item height for every time updating
            e.ItemHeight = CST_TOP_PAD + 144 + CST_TEXT_HEIGHT + CST_BOTTOM_PAD;

        }

        /// <summary>
        /// called when the item is being draw
        /// </summary>
        /// <param name="e"></param>
        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            //if there is an item to draw
            if (e.Index >= 0)
            {
                Rectangle r = e.Bounds;
                //if the item is selected
                if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
                {
                    //create a solid brush and use it to draw the background of the item
                    SolidBrush brush = new SolidBrush(Color.FromArgb(192, 192, 192));
                    e.Graphics.FillRectangle(brush, r);
                    brush.Dispose();
                }
                else
                {
                    //fill the background of the item with list's background color
                    e.DrawBackground();
                }

                //make sure it is not draw when programmers design custom control
                if (!this.DesignMode)
                {
                    // Items that are not a Dictionary<string, object> get only the background and
                    // the focus rectangle.
                    Dictionary<string, object> item = Items[e.Index] as Dictionary<string, object>;
                    if (item != null)
                    {
                        //get the thumbnail image
                        Image thumbnail = null;
                        object tempObj;
                        // This key spelling must match the one used when the item is added; a
                        // mismatch leaves the row without a thumbnail and raises no error.
                        if (item.TryGetValue("imageThemePreivewThumb", out tempObj))
                        {
                            thumbnail = tempObj as Image;
                        }

                        int horizentalDelta;
                        if (thumbnail != null)
                        {
                            // Centring assumes a 256-pixel-wide thumbnail. A 300-pixel row gives
                            // an offset of 22; a row narrower than 256 gives a negative offset and
                            // the image is clipped on both sides.
                            horizentalDelta = (r.Width - 256) / 2;
                            e.Graphics.DrawImage(thumbnail, r.Left + horizentalDelta, r.Top + CST_TOP_PAD);
                        }

                        //draw the text beneath it
                        string themeName = null;
                        if (item.TryGetValue("ThemeName", out tempObj))
                        {
                            themeName = tempObj as string;
                        }

                        if (themeName != null)
                        {
                            Rectangle textRect = new Rectangle();
                            textRect.X = r.X;
                            // The text band always starts below the full 144-pixel band, whatever
                            // the thumbnail's real height.
                            textRect.Y = r.Y + CST_TOP_PAD + 144;
                            textRect.Width = r.Width;
                            textRect.Height = CST_TEXT_HEIGHT;

                            TextRenderer.DrawText(e.Graphics, themeName, e.Font, textRect, e.ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.HorizontalCenter);            
                        }
                    }
                }

                //call DrawFocusRect() and draw a cue rectangle if the item has the focus
                e.DrawFocusRectangle();
            }
        }

        /// <summary>
        /// DONOT NEED ANY LONGER
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.ResumeLayout(false);
        }

    }
}
