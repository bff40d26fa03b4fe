/*
 * Paints and measures single layer property values inside grid cells with GDI+ and TextRenderer.
 * The abstract base fixes the two calls a column uses, MeasureItem and Paint. It also holds text
 * helpers that share one set of single-line, end-ellipsis, vertically centred flags, so measured
 * and drawn text agree. Icon painters turn a value into an ImageList index through an overridable
 * GetIcon, and text painters turn it into a string through GetText. The lineweight and color
 * painters draw a graphic left of the text, and GetTextOffset tells GetTextBounds how far the text
 * starts to the right. Across these painters a null value and DBNull.Value are handled separately
 * from real values.
 */
using System;
using System.Text;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Internal;
using Autodesk.AutoCAD.Windows;
using System.Drawing;
using System.Windows.Forms;

#pragma warning disable 1591

namespace Autodesk.AutoCAD.LayerManager
{
    /// <summary>
    /// Each subclass must make MeasureItem and Paint agree on layout, so a cell sized by
    /// MeasureItem fits what Paint draws.
    /// </summary>
    internal abstract class LayerPropertyPainter
    {
        /// <summary>
        /// Shared padding in pixels, added on both sides of icons and as the gap between the color
        /// swatch and its name.
        /// </summary>
        public const int Margin = 4;

        /// <summary>
        ///  Computes the dimensions of a paint box suitable to paint val.
        /// </summary>
        public abstract Size MeasureItem(object val, Graphics g, Rectangle bounds, Font font);

        /// <summary>
        /// ar is the row's record, and val is the property value, which may be null, DBNull.Value
        /// or a concrete value. Only some subclasses read ar.
        /// </summary>
        public abstract void Paint(
            AbstractRecord ar,
            object val,
            Graphics g,
            Rectangle bounds,
            Font font,
            Brush foreBrush);

        /// <summary>
        /// The int.MaxValue proposed size removes any width limit, so the result is the text's
        /// natural single-line size. The flags match DrawString so that measuring and drawing
        /// agree.
        /// </summary>
        protected Size MeasureString(Graphics g, string text, Font font)
        {
            Size size = new Size(int.MaxValue, int.MaxValue);
            g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            return TextRenderer.MeasureText(
                g,
                text,
                font,
                size,
                TextFormatFlags.EndEllipsis | TextFormatFlags.SingleLine | TextFormatFlags.VerticalCenter);
        }

        /// <summary>
        /// TextRenderer takes a Color rather than a Brush, so brush must be a SolidBrush; any other
        /// brush type makes the cast throw.
        /// </summary>
        public void DrawString(Graphics g, string text, Rectangle bounds, Font font, Brush brush)
        {
            SolidBrush solidBrush = (SolidBrush)brush;
            g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;

            TextRenderer.DrawText(
                g,
                text,
                font,
                bounds,
                solidBrush.Color,
                TextFormatFlags.EndEllipsis | TextFormatFlags.SingleLine | TextFormatFlags.VerticalCenter);
        }

        /// <summary>
        /// The base returns null; text painters override this to map values to display strings.
        /// </summary>
        public virtual string GetText(object val)
        {
            return null;
        }

        /// <summary>
        /// Width in pixels reserved left of the text; 0 means the text starts at the cell's left
        /// edge.
        /// </summary>
        protected virtual int GetTextOffset(Rectangle bounds, Font font)
        {
            return 0;
        }

        /// <summary>
        /// Shifts the rectangle right by the offset and narrows it by the same amount, e.g. X=10,
        /// Width=90 with offset 30 gives X=40, Width=60.
        /// </summary>
        public virtual Rectangle GetTextBounds(Rectangle bounds, Font font)
        {
            int textOffset = this.GetTextOffset(bounds, font);
            bounds.X += textOffset;
            bounds.Width -= textOffset;
            return bounds;
        }
    }

    /// <summary>
    /// Draws one icon per cell, chosen from an ImageList by GetIcon, either centred or flush left.
    /// </summary>
    internal class IconPropertyPainter : LayerPropertyPainter
    {
        protected System.Windows.Forms.ImageList icons_;
        /// <summary>
        /// These three fields are indexes into icons_, used for true, false and DBNull values
        /// respectively.
        /// </summary>
        protected int usedIcon_;
        protected int unusedIcon_;
        protected int nullIcon_;
        /// <summary>
        /// Chooses flush-left placement; when false the icon is centred.
        /// </summary>
        protected bool alignLeft_;

        public IconPropertyPainter(System.Windows.Forms.ImageList icons, int usedIcon, int unusedIcon, int nullIcon)
        {
            icons_ = icons;
            usedIcon_ = usedIcon;
            unusedIcon_ = unusedIcon;
            nullIcon_ = nullIcon;
            alignLeft_ = false;
        }

        public IconPropertyPainter(System.Windows.Forms.ImageList icons, int usedIcon, int unusedIcon, int nullIcon, Boolean alignLeft)
        {
            icons_ = icons;
            usedIcon_ = usedIcon;
            unusedIcon_ = unusedIcon;
            nullIcon_ = nullIcon;
            alignLeft_ = alignLeft;
        }

        public override void Paint(
            AbstractRecord ar,
            object val,
            Graphics g,
            Rectangle bounds,
            Font font,
            Brush foreBrush)
        {
            // Left-aligned icons keep offset 0 and skip the width check, so they are drawn even in
            // a cell narrower than the icon.
            int xOffset = 0;
            // unless aligned left, center the icon
            if (!alignLeft_)
            {
                // E.g. a 40 px cell and a 16 px icon give 12 px. An odd remainder is truncated by
                // integer division.
                xOffset = (bounds.Width - icons_.ImageSize.Width) / 2;

                // no room for icon at all, so skip drawing
                if (xOffset < 0)
                    return;
            }


            // A negative index means nothing is drawn.
            int iconIndex = GetIcon(ar, val);

            if (iconIndex >= 0)
            {
                icons_.Draw(g, bounds.X + xOffset, bounds.Y, iconIndex);
            }
        }

        /// <summary>
        /// null yields -1 (no icon) and DBNull yields nullIcon_. Any other value must be a boxed
        /// bool, or the cast throws.
        /// </summary>
        protected virtual int GetIcon(AbstractRecord ar, object val)
        {
            if (val == null)
            {
                return -1;
            }
            if (val == DBNull.Value)
            {
                return nullIcon_;
            }
            return ((bool)val) ? usedIcon_ : unusedIcon_;
        }

        /// <summary>
        /// Width is the icon width plus Margin on each side, e.g. 16 + 2 × 4 = 24. Height is the
        /// bare icon height.
        /// </summary>
        public override System.Drawing.Size MeasureItem(object val, Graphics g, Rectangle bounds, Font font)
        {
            Size imageSize = icons_.ImageSize;
            return new Size(imageSize.Width + Margin * 2,
                            icons_.ImageSize.Height);
        }
    }

    /// <summary>
    /// Always left-aligned, because the base is constructed with alignLeft true. It maps
    /// AbstractRecord.StatusType values to icons instead of bools.
    /// </summary>
    internal class StatusIconPropertyPainter : IconPropertyPainter
    {
        int erasedIcon_;
        int currentIcon_;
        int vp_usedIcon_;
        int vp_unusedIcon_;
        int currentVPOverrideIcon_;

        public StatusIconPropertyPainter(
            System.Windows.Forms.ImageList icons,
            int usedIcon,
            int unusedIcon,
            int nullIcon,
            int erasedIcon,
            int currentIcon,
            int vp_usedIcon,
            int vp_unusedIcon,
            int currentVPOverrideIcon) : base(icons, usedIcon, unusedIcon, nullIcon, true)
        {
            erasedIcon_ = erasedIcon;
            currentIcon_ = currentIcon;
            vp_usedIcon_ = vp_usedIcon;
            vp_unusedIcon_ = vp_unusedIcon;
            currentVPOverrideIcon_ = currentVPOverrideIcon;
        }

        /// <summary>
        /// null and DBNull are handled as in the base. After that, val is treated as a StatusType.
        /// </summary>
        protected override int GetIcon(AbstractRecord ar, object val)
        {
            if (val == null)
            {
                return -1;
            }
            if (val == DBNull.Value)
            {
                return nullIcon_;
            }

            switch ((AbstractRecord.StatusType)val)
            {
                case AbstractRecord.StatusType.kNull:
                case AbstractRecord.StatusType.kUsed:
                    // kNull uses unusedIcon_ and kUsed uses usedIcon_.
                    return (AbstractRecord.StatusType)val == AbstractRecord.StatusType.kNull ? unusedIcon_ : usedIcon_;
                case AbstractRecord.StatusType.kCurrent:
                case AbstractRecord.StatusType.kVPUsed:
                case AbstractRecord.StatusType.kVPUnused:
                case AbstractRecord.StatusType.kVPCurrent:
                    // Equals compares the boxed enum with another boxed StatusType, so each of the
                    // four cases picks its own icon.
                    if (val.Equals(AbstractRecord.StatusType.kCurrent))
                        return currentIcon_;
                    else if (val.Equals(AbstractRecord.StatusType.kVPUsed))
                        return vp_usedIcon_;
                    else if (val.Equals(AbstractRecord.StatusType.kVPUnused))
                        return vp_unusedIcon_;
                    else if (val.Equals(AbstractRecord.StatusType.kVPCurrent))
                        return currentVPOverrideIcon_;
                    break;
                // kErased has its own icon. Any unlisted status falls through to nullIcon_.
                case AbstractRecord.StatusType.kErased:
                    return erasedIcon_;
                default:
                    break;
            }
            return nullIcon_;
        }
    }

    /// <summary>
    /// Like its base, except the layer that SymbolUtilityServices reports as the defpoints layer
    /// always shows defLayerIcon_, whatever the value.
    /// </summary>
    internal class PlottablePropertyPainter : IconPropertyPainter
    {
        private int defLayerIcon_;

        public PlottablePropertyPainter(
            System.Windows.Forms.ImageList icons,
            int usedIcon,
            int unusedIcon,
            int nullIcon,
            int defLayerIcon) : base(icons, usedIcon, unusedIcon, nullIcon)
        {
            defLayerIcon_ = defLayerIcon;
        }

        protected override int GetIcon(AbstractRecord ar, object val)
        {
            // Only LayerRecord rows can be the defpoints layer; other records go straight to the
            // bool mapping.
            if (ar is LayerRecord)
            {
                LayerTableRecord realLayer = ((LayerRecord)ar).RealLayer;
                // The defpoints id is looked up in the layer's own database, so each drawing's own
                // defpoints layer is matched.
                if (SymbolUtilityServices.GetLayerDefpointsId(realLayer.Database) == realLayer.ObjectId)
                    return defLayerIcon_;
            }
            return base.GetIcon(ar, val);
        }
    }

    /// <summary>
    /// Paints a value as plain text.
    /// </summary>
    internal class TextPropertyPainter : LayerPropertyPainter
    {
        private string noLayersToken_;
        private string variesToken_;
        private bool readOnly_;

        /// <summary>
        /// Both tokens are read once from LocalResources here, not on every paint.
        /// </summary>
        public TextPropertyPainter(bool readOnly)
        {
            noLayersToken_ = LocalResources.GetString("NoLayers");
            variesToken_ = LocalResources.GetString("Varies");
            readOnly_ = readOnly;
        }

        // From object to string
        public override string GetText(object val)
        {
            // null shows the "NoLayers" resource string and DBNull shows the "Varies" resource
            // string. Any other value must be a string, or the cast throws.
            if (val == null)
            {
                return noLayersToken_;
            }
            else if (val == DBNull.Value)
            {
                return variesToken_;
            }
            return (string)val;
        }

        public override void Paint(
            AbstractRecord ar,
            object val,
            Graphics g,
            Rectangle bounds,
            Font font,
            Brush foreBrush)
        {
            if (readOnly_)
            {
                // Read-only cells are drawn with the system GrayText color, using a brush created
                // here.
                foreBrush = new System.Drawing.SolidBrush(Color.FromKnownColor(KnownColor.GrayText));
            }
            string text = GetText(val);
            DrawString(g, text, bounds, font, foreBrush);
            if (readOnly_)
            {
                // Only the brush created above is disposed. The caller's brush is left untouched,
                // because this block runs only when foreBrush was replaced.
                foreBrush.Dispose();
            }
        }

        public override System.Drawing.Size MeasureItem(
            object val,
            Graphics g,
            Rectangle bounds,
            Font font)
        {
            // Measures the same token or string that Paint draws.
            string strValue = GetText(val);
            Size sizeText = MeasureString(g, strValue, font);
            return sizeText;
        }
    }

    //property LineWeight used and painted in different ways so it has been moved 
    //to a different painter class
    internal class LineWeightPropertyPainter : TextPropertyPainter
    {
        /// <summary>
        /// The TypeDescriptor converter for LineWeight, used to format values that are not strings.
        /// </summary>
        private System.ComponentModel.TypeConverter converter_;

        public LineWeightPropertyPainter() : base(false)
        {
            Type lwType = typeof(LineWeight);
            converter_ =
                System.ComponentModel.TypeDescriptor.GetConverter(lwType);
        }

        /// <summary>
        /// null, DBNull and strings go through the base mapping. Everything else is formatted by
        /// converter_.
        /// </summary>
        public override string GetText(object val)
        {
            if (val == null || val == DBNull.Value || val is string)
            {
                return base.GetText(val);
            }
            else
            {
                return converter_.ConvertToString(val);
            }
        }

        public override void Paint(
           AbstractRecord ar,
           object val,
           Graphics g,
           Rectangle bounds,
           Font font,
           Brush foreBrush)
        {
            string text = GetText(val);

            // Only a real LineWeight value gets a sample bar. Tokens and strings are drawn as text
            // alone.
            if (val != null &&
                val != DBNull.Value &&
                !(val is string))
            {
                // Draw a line, with width reflecting LW in mm,
                // bounded to available height

                int widthlw = bounds.Width / 3;

                // The thickness comes from LayerUtilities and is clamped to the cell height. E.g.
                // for a 90×16 cell and 3 px: the bar is 30 px wide at Y+8−1 = Y+7, 3 px tall, and
                // the text then starts at X+34 with width 56.
                int pixelWidth =
                    LayerUtilities.LineWeightToPixel((LineWeight)val);

                if (pixelWidth > bounds.Height)
                    pixelWidth = bounds.Height;

                Rectangle lineRect =
                    new Rectangle(
                        bounds.X,
                        bounds.Y + (bounds.Height / 2) - (pixelWidth / 2),
                        widthlw,
                        pixelWidth);

                g.FillRectangle(foreBrush, lineRect);

                // Now offset the bounds for text, so that it doesn't overlap

                bounds.X += widthlw + 4;
                bounds.Width -= (widthlw + 4);
            }


            // Paint uses a width/3 + 4 offset of its own rather than GetTextOffset.
            DrawString(g, text, bounds, font, foreBrush);
        }

        public override System.Drawing.Size MeasureItem(
            object val,
            Graphics g,
            Rectangle bounds,
            Font font)
        {
            string text = GetText(val);
            Size size = MeasureString(g, text, font);

            if (val != null &&
                val != DBNull.Value &&
                !(val is string))
            {
                // Widens so that text plus a 4 px gap fills two thirds of the cell, leaving one
                // third for the bar. E.g. 40 px text gives (44 × 3) / 2 = 66, and 66 / 3 = 22 for
                // the bar.
                size.Width = ((size.Width + 4) * 3) / 2;
            }

            return size;
        }

        /// <summary>
        /// Reports a third of the cell width as the text offset.
        /// </summary>
        protected override int GetTextOffset(Rectangle bounds, Font font)
        {
            return bounds.Width / 3;
        }
    }

    // Special painter to overlay a color swatch on top of the text color name
    internal class ColorPropertyPainter : LayerPropertyPainter
    {
        /// <summary>
        /// Index into icons_ drawn instead of a swatch when the value is DBNull.
        /// </summary>
        int variesIcon_;
        ImageList icons_;
        string byLayerText_;

        public ColorPropertyPainter(System.Windows.Forms.ImageList imageList, int iconVaries)
        {
            variesIcon_ = iconVaries;
            icons_ = imageList;

            // Caches the text of a default-constructed AutoCAD Color; the using block disposes
            // that Color right away. GetText shows this text for DBNull values.
            using (Autodesk.AutoCAD.Colors.Color asharpcolor =
                new Autodesk.AutoCAD.Colors.Color())
            {
                byLayerText_ = asharpcolor.ToString();
            }
        }

        /// <summary>
        /// An empty result signals "draw nothing": Paint returns early and MeasureItem adds no
        /// swatch width. Non-null values must be AutoCAD Colors.
        /// </summary>
        public override string GetText(object val)
        {
            if (val == null)
            {
                return string.Empty;
            }
            if (val == DBNull.Value)
            {
                return byLayerText_;
            }

            return ((Autodesk.AutoCAD.Colors.Color)val).ToString();
        }

        public override void Paint(
            AbstractRecord ar,
            object val,
            Graphics g,
            Rectangle bounds,
            Font font,
            Brush foreBrush)
        {
            string text = GetText(val);

            if (text == string.Empty)
            {
                return;
            }
            // The swatch is a square four fifths of the font height

            int margin = 1;

            // Integer math, e.g. a font height of 15 gives a 12 px square.
            int swatchSize = (4 * font.Height) / 5;

            // Now draw a color swatch

            if (val == DBNull.Value)
            {
                // The varies icon is drawn at its own size at the top-left corner, inset by 1 px,
                // rather than in the swatch square.
                icons_.Draw(g, bounds.X + margin, bounds.Y + margin, variesIcon_);
            }
            else
            {
                Autodesk.AutoCAD.Colors.Color color = (Autodesk.AutoCAD.Colors.Color)val;

                // The swatch sits at the bottom of the cell, e.g. a height of 18 and a size of 12
                // put it at Y + 18 − 1 − 12 = Y + 5.
                Rectangle swatchRect = new Rectangle(
                    bounds.X + margin,
                    bounds.Y + bounds.Height - margin - swatchSize,
                    swatchSize,
                    swatchSize);

                using (Brush colorBrush =
                    new SolidBrush(color.ColorValue))
                {
                    // Filling with the text brush and then filling the square shrunk by 1 px with
                    // the color leaves a 1 px border in the text color.
                    g.FillRectangle(foreBrush, swatchRect);
                    swatchRect.Inflate(-1, -1);
                    g.FillRectangle(colorBrush, swatchRect);
                }
            }


            // Now offset the bounds for text, so that it doesn't overlap

            margin += swatchSize + Margin;
            // The text starts 1 + swatch + Margin to the right, e.g. 1 + 12 + 4 = 17. This matches
            // GetTextOffset and the width MeasureItem adds.
            bounds.X += margin;
            bounds.Width -= margin;

            DrawString(g, text, bounds, font, foreBrush);
        }

        public override System.Drawing.Size MeasureItem(
            object val,
            Graphics g,
            Rectangle bounds,
            Font font)
        {
            string text = GetText(val);

            Size size = MeasureString(g, text, font);

            if (text != string.Empty)
            {
                // Adds the same swatch span that Paint skips over, but only when there is text to
                // draw.
                size.Width += 1 + ((4 * font.Height) / 5) + Margin;
            }
            return size;
        }

        protected override int GetTextOffset(Rectangle bounds, Font font)
        {
            // Reports the same swatch span that Paint and MeasureItem use.
            return 1 + ((4 * font.Height) / 5) + Margin;
        }
    }

    // The color swatch/name column is extra wide (plot style is merged into it)
    // Clean up that with a dummy painter for the second sub-column
    internal class FillColumnPropertyPainter : LayerPropertyPainter
    {
        /// <summary>
        /// Has no state; it paints nothing, reports empty text and measures as zero size.
        /// </summary>
        public FillColumnPropertyPainter()
        {
        }

        public override string GetText(object val)
        {
            return "";
        }

        public override void Paint(
            AbstractRecord ar,
            object val,
            Graphics g,
            Rectangle bounds,
            Font font,
            Brush foreBrush)
        {
        }
        public override System.Drawing.Size MeasureItem(
            object val,
            Graphics g,
            Rectangle bounds,
            Font font)
        {
            // A zero size means this sub-column asks for no room of its own.
            return new System.Drawing.Size(0, 0);
        }
    }
}
