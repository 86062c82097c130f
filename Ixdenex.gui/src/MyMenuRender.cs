/*
 * Paints menus, tool strips and their drop-downs with colours read from the ColorConfig passed to
 * the constructor. Each override handles one part: strip backgrounds, plain and drop-down button
 * backgrounds, menu item highlights, separators and arrows, while the image-margin and border
 * overrides draw nothing. Highlighted states are filled through FillLineGradient as a vertical
 * gradient, mostly shaped by a blend that peaks in the middle. States that are not handled fall
 * through to ToolStripProfessionalRenderer.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace Ixdenex.gui.UserControls
{
    public class MyMenuRender : ToolStripProfessionalRenderer
    {
        /// <summary>
        /// The config is read at each paint, not copied, so every paint uses the colour values it
        /// holds at that moment.
        /// </summary>
        private readonly ColorConfig _colorconfig;


        /// <summary>
        /// 生成一个新实例
        /// </summary>
        public MyMenuRender(ColorConfig colorconf)

        {
            this._colorconfig = colorconf;

        }


        /// <summary>
        /// 绘制背景颜色
        /// </summary>
        protected override void OnRenderToolStripBackground(ToolStripRenderEventArgs e)
        {
            // Setting the strip's ForeColor here applies FontColor to the items that take their
            // text colour from the strip.
            e.ToolStrip.ForeColor = this._colorconfig.FontColor;

            // ToolStripDropDown is tested before MenuStrip, so context menus and opened submenus,
            // which derive from ToolStripDropDown, take the first branch.
            if (e.ToolStrip is ToolStripDropDown)
            {
                e.Graphics.FillRectangle(new SolidBrush(_colorconfig.DropDownItemBackColor), e.AffectedBounds);

            }
            else if (e.ToolStrip is MenuStrip)
            {
                e.Graphics.FillRectangle(new SolidBrush(Color.Red), e.AffectedBounds);
            }
            else
            {
                base.OnRenderToolStripBackground(e);
            }

        }


        protected override void OnRenderButtonBackground(ToolStripItemRenderEventArgs e)
        {
            ToolStripButton toolstripbutton = e.Item as ToolStripButton;
            Graphics g = e.Graphics;

            if (toolstripbutton != null)
            {
                // Item painting is in item coordinates, so the fill starts at (0,0) with the
                // item's size rather than at its position on the strip.
                Rectangle bounds = new Rectangle(Point.Empty, toolstripbutton.Size);

                // Only the selection decides the fill: a hovered button gets MenuItemSColor, any
                // other gets its own BackColor, whatever its check state.
                if (toolstripbutton.Selected)
                {
                    if (toolstripbutton.CheckState == CheckState.Unchecked)
                    {

                        using (Brush b = new SolidBrush(this._colorconfig.MenuItemSColor))
                        {
                            g.FillRectangle(b, bounds);
                        }
                    }
                    else
                    {
                        using (Brush b = new SolidBrush(this._colorconfig.MenuItemSColor))
                        {
                            g.FillRectangle(b, bounds);
                        }
                    }

                }
                else
                {
                    if (toolstripbutton.CheckState == CheckState.Unchecked)
                    {
                        using (Brush brush = new SolidBrush(e.Item.BackColor))
                        {
                            g.FillRectangle(brush, bounds);
                        }
                    }
                    else
                    {
                        using (Brush b = new SolidBrush(e.Item.BackColor))
                        {
                            g.FillRectangle(b, bounds);
                        }
                    }
                }

            }
        }

        protected override void OnRenderDropDownButtonBackground(ToolStripItemRenderEventArgs e)
        {
            ToolStrip ts = e.ToolStrip;
            ToolStripDropDownItem tsb = e.Item as ToolStripDropDownItem;

            if (tsb != null)
            {
                Orientation orientation = ts.Orientation;
                Graphics g = e.Graphics;
                Rectangle bounds = new Rectangle(Point.Empty, tsb.Size);

                // A pressed button gets the pressed gradient only when it has items to open;
                // otherwise it goes on to the Selected test.
                if (tsb.Pressed && tsb.HasDropDownItems)
                {
                    Blend objblend = new Blend();
                    // Positions and Factors pair up: at 0%, 30%, 50%, 80% and 100% of the height,
                    // the mix toward the end colour is 0, 0.5, 1, 0.5 and 0. The top and bottom
                    // edges therefore show the start colour and the middle shows the end colour.
                    float[] blendPositions = { 0.0F, 0.3F, 0.5F, 0.8F, 1.0F };
                    float[] blendFactors = { 0.0F, 0.5F, 1.0F, 0.5F, 0.0F };
                    objblend.Positions = blendPositions;
                    objblend.Factors = blendFactors;

                    FillLineGradient(e.Graphics, new Rectangle(0, 0, e.Item.Size.Width, e.Item.Size.Height), Color.Red, Color.Green, 90, objblend);

                }
                else if (tsb.Selected)
                {

                    Blend objblend = new Blend();
                    float[] blendPositions = { 0.0F, 0.3F, 0.5F, 0.8F, 1.0F };
                    float[] blendFactors = { 0.0F, 0.5F, 1.0F, 0.5F, 0.0F };
                    objblend.Positions = blendPositions;
                    objblend.Factors = blendFactors;

                    FillLineGradient(e.Graphics, new Rectangle(0, 0, e.Item.Size.Width, e.Item.Size.Height), Color.Red, Color.Green, 90, objblend);
                }
                else
                {
                    // On an overflow strip, an unselected drop-down button gets no background
                    // painted here at all.
                    if (!(ts is ToolStripOverflow))
                    {
                        base.OnRenderDropDownButtonBackground(e);
                    }
                }

            }
        }





        /// <summary>
        /// This empty override removes the image-margin band that the professional renderer draws
        /// beside drop-down items.
        /// </summary>
        protected override void OnRenderImageMargin(ToolStripRenderEventArgs e)
        {
        }

        protected override void OnRenderMenuItemBackground(ToolStripItemRenderEventArgs e)
        {


            // Top-level menu items get the blended MenuItemStart-to-End gradient when selected or
            // pressed; otherwise the base renderer draws them.
            if (e.ToolStrip is MenuStrip)
            {
                if (e.Item.Selected || e.Item.Pressed)
                {
                    Blend objblend = new Blend();
                    float[] blendPositions = { 0.0F, 0.3F, 0.5F, 0.8F, 1.0F };
                    float[] blendFactors = { 0.0F, 0.5F, 1.0F, 0.5F, 0.0F };
                    objblend.Positions = blendPositions;
                    objblend.Factors = blendFactors;

                    this.FillLineGradient(e.Graphics, new Rectangle(0, 0, e.Item.Size.Width, e.Item.Size.Height), this._colorconfig.MenuItemStartColor, this._colorconfig.MenuItemEndColor, 90, objblend);

                }
                else
                {
                    base.OnRenderMenuItemBackground(e);
                }
            }

            else if (e.ToolStrip is ToolStripDropDown)
            {
                // Inside drop-downs only Selected counts. Unselected items paint nothing here,
                // leaving the background filled in OnRenderToolStripBackground.
                if (e.Item.Selected)
                {
                    // Passing null leaves the brush's plain linear blend, so the colour runs
                    // straight from DropDownItemStartColor at the top to DropDownItemEndColor at
                    // the bottom.
                    this.FillLineGradient(e.Graphics, new Rectangle(0, 0, e.Item.Size.Width, e.Item.Size.Height), this._colorconfig.DropDownItemStartColor, this._colorconfig.DropDownItemEndColor, 90, null);
                }
            }

            else
            {
                // Pressed is tested before Selected, so an item that is both pressed and selected
                // gets the start-to-end gradient.
                if (e.Item.Pressed)
                {
                    Blend objblend = new Blend();
                    float[] blendPositions = { 0.0F, 0.3F, 0.5F, 0.8F, 1.0F };
                    float[] blendFactors = { 0.0F, 0.5F, 1.0F, 0.5F, 0.0F };
                    objblend.Positions = blendPositions;
                    objblend.Factors = blendFactors;

                    this.FillLineGradient(e.Graphics, new Rectangle(0, 0, e.Item.Size.Width, e.Item.Size.Height), this._colorconfig.MenuItemStartColor, this._colorconfig.MenuItemEndColor, 90, objblend);
                }
                else if (e.Item.Selected)
                {
                    Blend objblend = new Blend();
                    float[] blendPositions = { 0.0F, 0.3F, 0.5F, 0.8F, 1.0F };
                    float[] blendFactors = { 0.0F, 0.5F, 1.0F, 0.5F, 0.0F };
                    objblend.Positions = blendPositions;
                    objblend.Factors = blendFactors;
                    // With the same colour at both ends, the blend has no visible effect and the
                    // result is a flat MenuItemSColor fill.
                    this.FillLineGradient(e.Graphics, new Rectangle(0, 0, e.Item.Size.Width, e.Item.Size.Height), this._colorconfig.MenuItemSColor, this._colorconfig.MenuItemSColor, 90, objblend);

                }
                else
                {
                    base.OnRenderMenuItemBackground(e);
                }
            }

        }


        //设置分隔符颜色
        protected override void OnRenderSeparator(ToolStripSeparatorRenderEventArgs e)
        {
            // Draws a horizontal line two pixels below the separator's top edge, across the item's
            // full width, in SeparatorColor.
            e.Graphics.DrawLine(new Pen(this._colorconfig.SeparatorColor), 0, 2, e.Item.Width, 2);
        }

        //取消外边框
        protected override void OnRenderToolStripBorder(ToolStripRenderEventArgs e)
        {

        }

        protected override void OnRenderArrow(ToolStripArrowRenderEventArgs e)
        {
            // Setting ArrowColor on the event args before calling the base renderer makes it draw
            // the arrow in blue.
            e.ArrowColor = Color.Blue;
            base.OnRenderArrow(e);
        }

        //渐变功能
        private void FillLineGradient(Graphics g, Rectangle rect, Color startcolor, Color endcolor, float angle, Blend blend)
        {
            // An angle of 90 degrees makes the colour change from top to bottom: startcolor along
            // the top edge of rect, endcolor along the bottom.
            LinearGradientBrush linearbrush = new LinearGradientBrush(rect, startcolor, endcolor, angle);



            if (blend != null)
            {
                linearbrush.Blend = blend;
            }

            GraphicsPath linepath = new GraphicsPath();
            linepath.AddRectangle(rect);
            // The AntiAlias setting stays on this Graphics for any drawing that follows during the
            // same paint.
            g.SmoothingMode = SmoothingMode.AntiAlias;
            g.FillPath(linearbrush, linepath);
        }



    }
}
