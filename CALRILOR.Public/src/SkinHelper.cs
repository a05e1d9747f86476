/*
 * Turns an XML skin settings document into GDI+ drawing objects: fonts and text brushes come from
 * TextStyle entries, colour brushes from NamedColor entries, and composite images from
 * CompositeImage entries, whose child elements are painted in document order onto a new bitmap.
 * Most results are built on the first request for a name and kept in a per-instance Hashtable, so
 * later calls return the same object. Colours are written as "#RRGGBB" or a Color property name,
 * and gradients as "Mode:Start-End". Cached objects are shared, so no caller should dispose them.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Xml;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace CALRILOR.Public
{
    public class SkinHelper
    {
        /// <summary>
        /// Fonts keyed by TextStyle name, filled lazily by getNamedFont and never cleared, so each
        /// Font lives as long as this instance.
        /// </summary>
        private Hashtable fontCache;
        /// <summary>
        /// SolidBrushes for a TextStyle's color attribute, keyed by the same style name as
        /// fontCache but filled independently by getNamedFontBrush.
        /// </summary>
        private Hashtable fontBrushCache;
        /// <summary>
        /// Brushes keyed by NamedColor name and shared by both getNamedBrush overloads; a gradient
        /// stored here was always built by the one-argument overload over its fixed 50x50
        /// rectangle.
        /// </summary>
        private Hashtable namedBrushCache;
        /// <summary>
        /// Finished composite bitmaps keyed by generateKeyName, so one image name drawn with
        /// different parameters gets separate entries.
        /// </summary>
        private Hashtable imageCache;
        private XmlDocument document;
        private string resourceDirectory;

        /// <summary>
        /// A directory without a trailing backslash gets one, so "skins" becomes "skins\" and
        /// DrawImage can append a filename directly; a null directory throws at EndsWith.
        /// </summary>
        public SkinHelper(XmlDocument document, string resourceDirectory)
        {
            this.document = document;
            if (!resourceDirectory.EndsWith("\\")) resourceDirectory += "\\";
            this.resourceDirectory = resourceDirectory;
            fontCache = new Hashtable();
            fontBrushCache = new Hashtable();
            namedBrushCache = new Hashtable();
            imageCache = new Hashtable();
        }

        /// <summary>
        /// Returns the first node matching xpath; when nothing matches it logs an error and still
        /// returns null, so callers must check the result.
        /// </summary>
        public XmlNode getNode(string xpath)
        {
            XmlNode node = document.SelectSingleNode(xpath);
            if (node == null) Logger.Error("Unable to find node: " + xpath);
            return node;
        }

        /// <summary>
        /// Builds the Font for a TextStyle from its typeFace, size and style attributes on the
        /// first call and caches it. The size must be an integer string such as "12" and becomes
        /// the Font's em size. When no TextStyle matches, the error is logged and the attribute
        /// read below throws, so nothing is cached for that name.
        /// </summary>
        public Font getNamedFont(string name)
        {
            if (!fontCache.ContainsKey(name))
            {
                String xpath = "/settings/TextStyles/TextStyle[@name=\"" + name + "\"]";
                XmlNode style = document.SelectSingleNode(xpath);
                if (style == null) Logger.Error("Unable to find font: " + xpath);
                string typeFace = style.Attributes.GetNamedItem("typeFace").InnerText;
                int size = int.Parse(style.Attributes.GetNamedItem("size").InnerText);
                string rawstyle = style.Attributes.GetNamedItem("style").InnerText;
                FontStyle fontStyle = FontStyle.Regular;
                // Matching ignores case: "Bold" gives Bold, "italic" or "Italics" gives Italic,
                // and anything else, including an empty value or a combined style, gives Regular.
                if (rawstyle.ToLower().Equals("bold"))
                    fontStyle = FontStyle.Bold;
                else if (rawstyle.ToLower().Equals("italics") || rawstyle.ToLower().Equals("italic"))
                    fontStyle = FontStyle.Italic;
                fontCache[name] = new Font(typeFace, size, fontStyle);
            }
            return (Font)fontCache[name];
        }

        /// <summary>
        /// Caches a SolidBrush for the color attribute of the same TextStyle that getNamedFont
        /// reads; the text goes through getNamedColor, so "#FF8000" and "Red" are accepted but a
        /// gradient spec is not.
        /// </summary>
        public Brush getNamedFontBrush(string name)
        {
            if (!fontBrushCache.ContainsKey(name))
            {
                String xpath = "/settings/TextStyles/TextStyle[@name=\"" + name + "\"]";
                XmlNode style = document.SelectSingleNode(xpath);
                if (style == null) Logger.Error("Unable to find brush: " + xpath);
                Color color = getNamedColor(style.Attributes.GetNamedItem("color").InnerText);
                Brush brush = new SolidBrush(color);
                fontBrushCache[name] = brush;
            }
            return (Brush)fontBrushCache[name];
        }

        /// <summary>
        /// Returns a brush for a NamedColor entry with any gradient spanning rect. Solid colours
        /// are cached and shared with the one-argument overload. A gradient is built fresh on every
        /// call and not cached, so the caller owns it; but if the one-argument overload already
        /// cached a gradient under this name, that 50x50 brush is returned and rect is ignored.
        /// </summary>
        public Brush getNamedBrush(string name, Rectangle rect)
        {
            if (!namedBrushCache.ContainsKey(name))
            {
                String xpath = "/settings/NamedColors/NamedColor[@name=\"" + name + "\"]";
                XmlNode color = document.SelectSingleNode(xpath);
                if (color == null) Logger.Error("Unable to find brush: " + xpath);
                string colorname = color.Attributes.GetNamedItem("color").InnerText;
                // A colon marks a gradient spec such as "Vertical:Red-Blue", and the word the spec
                // starts with picks the mode.
                if (colorname.IndexOf(":") != -1)
                {
                    // we have a linear gradient here
                    LinearGradientMode mode = LinearGradientMode.Horizontal;
                    // Any prefix other than Vertical, ForwardDiagonal or BackwardDiagonal,
                    // including "Horizontal", leaves the mode at Horizontal.
                    if (colorname.StartsWith("Vertical")) mode = LinearGradientMode.Vertical;
                    else if (colorname.StartsWith("ForwardDiagonal")) mode = LinearGradientMode.ForwardDiagonal;
                    else if (colorname.StartsWith("BackwardDiagonal")) mode = LinearGradientMode.BackwardDiagonal;
                    // Example: "Vertical:SigmaBell:Red-Blue" leaves "SigmaBell:Red-Blue"; the
                    // segment before its colon equals SigmaBell, so the bell shape is set and the
                    // text is cut to "Red-Blue". Any other second segment is cut away too, without
                    // the bell shape.
                    string colordetails = colorname.Substring(colorname.IndexOf(":") + 1);
                    bool useSigmaBell = false;
                    // extended parameter
                    if (colordetails.IndexOf(":") != -1)
                    {
                        if (colordetails.Substring(0, colordetails.IndexOf(":")) == "SigmaBell")
                            useSigmaBell = true;
                        colordetails = colordetails.Substring(colordetails.IndexOf(":") + 1);
                    }
                    // The start colour is read from colordetails up to its first hyphen ("Red"),
                    // the end colour from the whole spec after its first hyphen ("Blue"); hex
                    // colours contain no hyphen, so they fit either side.
                    Color startcolor = getNamedColor(colordetails.Substring(0, colordetails.IndexOf("-")));
                    Color endcolor = getNamedColor(colorname.Substring(colorname.IndexOf("-") + 1));

                    LinearGradientBrush brush = new LinearGradientBrush(rect, startcolor, endcolor, mode);
                    // SetSigmaBellShape(0.5f, 0.5f) puts the blend's peak at the middle of rect,
                    // so the colour moves toward the end colour at the centre and back toward the
                    // start colour at the far edge.
                    if (useSigmaBell)
                        brush.SetSigmaBellShape(0.5f, 0.5f);
                    return brush;
                }
                else
                    namedBrushCache[name] = new SolidBrush(getNamedColor(colorname));
            }
            return (Brush)namedBrushCache[name];
        }

        /// <summary>
        /// Same parsing as the rect overload, but gradients are cached too, built once over a fixed
        /// 50 by 50 rectangle at 0,0, so a cached gradient spans those 50 pixels wherever it is
        /// used.
        /// </summary>
        public Brush getNamedBrush(string name)
        {
            if (!namedBrushCache.ContainsKey(name))
            {
                String xpath = "/settings/NamedColors/NamedColor[@name=\"" + name + "\"]";
                XmlNode color = document.SelectSingleNode(xpath);
                if (color == null) Logger.Error("Unable to find brush: " + xpath);
                string colorname = color.Attributes.GetNamedItem("color").InnerText;
                if (colorname.IndexOf(":") != -1)
                {
                    // we have a linear gradient here
                    LinearGradientMode mode = LinearGradientMode.Horizontal;
                    if (colorname.StartsWith("Vertical")) mode = LinearGradientMode.Vertical;
                    else if (colorname.StartsWith("ForwardDiagonal")) mode = LinearGradientMode.ForwardDiagonal;
                    else if (colorname.StartsWith("BackwardDiagonal")) mode = LinearGradientMode.BackwardDiagonal;
                    string colordetails = colorname.Substring(colorname.IndexOf(":") + 1);
                    // SigmaBell is found by prefix here: "SigmaBell:Red-Blue" sets it, and any
                    // remaining colon strips the leading segment just as in the other overload.
                    bool useSigmaBell = colordetails.StartsWith("SigmaBell:");
                    if (colordetails.IndexOf(":") != -1)
                        colordetails = colordetails.Substring(colordetails.IndexOf(":") + 1);
                    Color startcolor = getNamedColor(colordetails.Substring(0, colordetails.IndexOf("-")));
                    Color endcolor = getNamedColor(colorname.Substring(colorname.IndexOf("-") + 1));

                    LinearGradientBrush brush = new LinearGradientBrush(new Rectangle(0, 0, 50, 50), startcolor, endcolor, mode);
                    if (useSigmaBell)
                        brush.SetSigmaBellShape(0.5f, 0.5f);
                    namedBrushCache[name] = brush;
                }
                else
                    namedBrushCache[name] = new SolidBrush(getNamedColor(colorname));
            }
            return (Brush)namedBrushCache[name];
        }


        /// <summary>
        /// "#RRGGBB" is read as three hex pairs, so "#FF8000" gives 255, 128, 0 at full opacity;
        /// characters after the sixth digit are ignored and a shorter string throws from Substring.
        /// Other text is looked up by reflection as a static Color property, case-sensitively:
        /// "Red" works, while "red" finds no property and GetValue throws. An empty string throws
        /// at the index check.
        /// </summary>
        public Color getNamedColor(string colorName)
        {
            
            if(colorName[0] == '#')
            {
                int r = int.Parse(colorName.Substring(1, 2),System.Globalization.NumberStyles.HexNumber);
                int g = int.Parse(colorName.Substring(3, 2),System.Globalization.NumberStyles.HexNumber);
                int b = int.Parse(colorName.Substring(5, 2),System.Globalization.NumberStyles.HexNumber);
                
                return Color.FromArgb(r, g, b);
            }
            else
            {
                PropertyInfo pi = typeof(Color).GetProperty(colorName);
                return (Color)pi.GetValue(null, null);
            }


        }

        /// <summary>
        /// Builds one closed figure of four edges and four quarter arcs of diameter radius*2,
        /// clockwise from the top edge; GraphicsPath joins each segment to the previous end point.
        /// The path is stroked first and then filled when brush is not null, so the fill covers the
        /// inner half of the border pen.
        /// </summary>
        private void DrawRoundRect(Graphics g, Pen p, Brush brush, float X, float Y, float width, float height, float radius)
        {
            GraphicsPath gp = new GraphicsPath();

            gp.AddLine(X + radius, Y, X + width - (radius * 2), Y);
            // Example: X=0, Y=0, width=100, radius=10 gives this arc a 20 by 20 box at 80,0,
            // sweeping from 270 degrees at the top to 0 at the right.
            gp.AddArc(X + width - (radius * 2), Y, radius * 2, radius * 2, 270, 90);
            gp.AddLine(X + width, Y + radius, X + width, Y + height - (radius * 2));
            gp.AddArc(X + width - (radius * 2), Y + height - (radius * 2), radius * 2, radius * 2, 0, 90);
            gp.AddLine(X + width - (radius * 2), Y + height, X + radius, Y + height);
            gp.AddArc(X, Y + height - (radius * 2), radius * 2, radius * 2, 90, 90);
            gp.AddLine(X, Y + height - (radius * 2), X, Y + radius);
            gp.AddArc(X, Y, radius * 2, radius * 2, 180, 90);
            gp.CloseFigure();
            g.DrawPath(p, gp);
            if (brush != null) g.FillPath(brush, gp);
            gp.Dispose();
        }

        private string generateKeyName(string name, Hashtable parameters)
        {
            string retVal = name;
            foreach (string parameter in parameters.Keys)
            {
                retVal += ":" + parameter + "=" + parameters[parameter];
            }
            return retVal;
        }

        /// <summary>
        /// A cache hit returns the stored bitmap; otherwise a bitmap of the element's size is
        /// created and each child element is painted in document order, so later children cover
        /// earlier ones. Child names the switch does not match, including comment nodes, are
        /// skipped. The finished bitmap is cached and given to every later caller, so callers must
        /// not dispose or draw on it.
        /// </summary>
        public Image getNamedImage(string name, Hashtable parameters)
        {
            string keyname = generateKeyName(name, parameters);
            
            if (imageCache.Contains(keyname))
                return (Image)imageCache[keyname];

            String xpath = "/settings/CompositeImages/CompositeImage[@name=\"" + name + "\"]";
            XmlNode element = document.SelectSingleNode(xpath);
            if (element == null) Logger.Error("Unable to find named image: " + xpath);
            string size = element.Attributes.GetNamedItem("size").InnerText;
            // size is "width,height" with optional spaces: "200, 60" gives a 200 by 60 bitmap, and
            // a value without a comma throws from Substring.
            int xsize = int.Parse(size.Substring(0, size.IndexOf(",")).Trim());
            int ysize = int.Parse(size.Substring(size.IndexOf(",") + 1).Trim());
            Image newimg = new Bitmap(xsize, ysize);
            
            Graphics g = Graphics.FromImage(newimg);
            g.SmoothingMode = SmoothingMode.AntiAlias;

            for (int i = 0; i < element.ChildNodes.Count; i++)
            {
                XmlNode node = element.ChildNodes[i];
                switch (node.Name)
                {
                    // loc, size, radius, borderWidth, borderColor and fillColor are all required;
                    // a missing attribute throws on its InnerText read.
                    case "DrawRoundedRect":
                        {
                            string rectloc = node.Attributes.GetNamedItem("loc").InnerText;
                            int xrectloc = int.Parse(rectloc.Substring(0, rectloc.IndexOf(",")).Trim());
                            int yrectloc = int.Parse(rectloc.Substring(rectloc.IndexOf(",") + 1).Trim());

                            size = node.Attributes.GetNamedItem("size").InnerText;
                            int xrectsize = int.Parse(size.Substring(0, size.IndexOf(",")).Trim());
                            int yrectsize = int.Parse(size.Substring(size.IndexOf(",") + 1).Trim());
                            int radius = int.Parse(node.Attributes.GetNamedItem("radius").InnerText);
                            int borderWidth = int.Parse(node.Attributes.GetNamedItem("borderWidth").InnerText);
                            Brush borderBrush = null;
                            string borderColor = node.Attributes.GetNamedItem("borderColor").InnerText;
                            // Border and fill gradients here accept only "Mode:Start-End"; a
                            // SigmaBell segment is not stripped and would reach getNamedColor as
                            // part of the start colour.
                            if (borderColor.IndexOf(":") != -1)
                            {
                                // we have a linear gradient here
                                LinearGradientMode mode = LinearGradientMode.Horizontal;
                                if (borderColor.StartsWith("Vertical")) mode = LinearGradientMode.Vertical;
                                else if (borderColor.StartsWith("ForwardDiagonal")) mode = LinearGradientMode.ForwardDiagonal;
                                else if (borderColor.StartsWith("BackwardDiagonal")) mode = LinearGradientMode.BackwardDiagonal;
                                string colordetails = borderColor.Substring(borderColor.IndexOf(":") + 1);
                                Color startcolor = getNamedColor(colordetails.Substring(0, colordetails.IndexOf("-")));
                                Color endcolor = getNamedColor(borderColor.Substring(borderColor.IndexOf("-") + 1));

                                // The gradient box is widened by borderWidth on every side: loc
                                // 10,10, size 100,40 and width 2 give 8,8 with size 104,44, so it
                                // covers the part of the stroke outside the shape.
                                borderBrush = new LinearGradientBrush(new Rectangle(xrectloc - borderWidth, yrectloc - borderWidth, xrectsize + borderWidth * 2, yrectsize + borderWidth * 2), startcolor, endcolor, mode);
                            }
                            else
                                borderBrush = new SolidBrush(getNamedColor(borderColor));


                            Brush backBrush = null;
                            string backColor = node.Attributes.GetNamedItem("fillColor").InnerText;
                            if (backColor.IndexOf(":") != -1)
                            {
                                // we have a linear gradient here
                                LinearGradientMode mode = LinearGradientMode.Horizontal;
                                if (backColor.StartsWith("Vertical")) mode = LinearGradientMode.Vertical;
                                else if (backColor.StartsWith("ForwardDiagonal")) mode = LinearGradientMode.ForwardDiagonal;
                                else if (backColor.StartsWith("BackwardDiagonal")) mode = LinearGradientMode.BackwardDiagonal;
                                string colordetails = backColor.Substring(backColor.IndexOf(":") + 1);
                                Color startcolor = getNamedColor(colordetails.Substring(0, colordetails.IndexOf("-")));
                                Color endcolor = getNamedColor(backColor.Substring(backColor.IndexOf("-") + 1));

                                backBrush = new LinearGradientBrush(new Rectangle(xrectloc - borderWidth, yrectloc - borderWidth, xrectsize + borderWidth * 2, yrectsize + borderWidth * 2), startcolor, endcolor, mode);
                            }
                            else
                                backBrush = new SolidBrush(getNamedColor(backColor));

                            // The pen and both brushes are created for this element alone and
                            // disposed once it is drawn, unlike the cached brushes.
                            Pen borderPen = new Pen(borderBrush, borderWidth);
                            DrawRoundRect(g, borderPen, backBrush, xrectloc, yrectloc, xrectsize, yrectsize, radius);
                            borderPen.Dispose();
                            borderBrush.Dispose();
                            backBrush.Dispose();
                        }
                        break;
                    // Align "RIGHT" or "CENTER" in any case sets the alignment; anything else
                    // keeps the default. Text starting with '@' is swapped for the parameter with
                    // that exact key, such as "@title"; with no match the literal text, '@'
                    // included, is drawn. Empty text throws at the first-character check.
                    case "DrawText":
                        {
                            string rectloc = node.Attributes.GetNamedItem("loc").InnerText;
                            int xrectloc = int.Parse(rectloc.Substring(0, rectloc.IndexOf(",")).Trim());
                            int yrectloc = int.Parse(rectloc.Substring(rectloc.IndexOf(",") + 1).Trim());

                            size = node.Attributes.GetNamedItem("size").InnerText;
                            int xrectsize = int.Parse(size.Substring(0, size.IndexOf(",")).Trim());
                            int yrectsize = int.Parse(size.Substring(size.IndexOf(",") + 1).Trim());

                            string align = node.Attributes.GetNamedItem("align").InnerText;
                            string text = node.Attributes.GetNamedItem("text").InnerText;
                            string textStyle = node.Attributes.GetNamedItem("textStyle").InnerText;
                            StringFormat format = StringFormat.GenericDefault;
                            if (align.ToUpper() == "RIGHT")
                                format.Alignment = StringAlignment.Far;
                            else
                                if (align.ToUpper() == "CENTER")
                                    format.Alignment = StringAlignment.Center;

                            // check for variables
                            if (text[0] == '@')
                            {
                                // we have one of the variables here
                                if (parameters.ContainsKey(text))
                                    text = (string)parameters[text];
                            }
                            // Font and brush come from the shared style caches, so they are not
                            // disposed here; the text is laid out inside the loc and size
                            // rectangle.
                            g.DrawString(text, getNamedFont(textStyle), getNamedFontBrush(textStyle), new RectangleF(xrectloc, yrectloc, xrectsize, yrectsize), format);
                        }
                        break;
                    // The file is loaded from resourceDirectory plus filename on each render,
                    // scaled to size at loc, and disposed at once, which also releases the file
                    // lock Image.FromFile holds.
                    case "DrawImage":
                        {
                        string rectloc = node.Attributes.GetNamedItem("loc").InnerText;
						int xrectloc = int.Parse(rectloc.Substring(0,rectloc.IndexOf(",")).Trim());
						int yrectloc = int.Parse(rectloc.Substring(rectloc.IndexOf(",") + 1).Trim());

						size = node.Attributes.GetNamedItem("size").InnerText;
						int xrectsize = int.Parse(size.Substring(0,size.IndexOf(",")).Trim());
						int yrectsize = int.Parse(size.Substring(size.IndexOf(",") + 1).Trim());
						string filename = node.Attributes.GetNamedItem("filename").InnerText;

						Image simage = Image.FromFile(resourceDirectory + filename);
						g.DrawImage(simage,xrectloc, yrectloc, xrectsize, yrectsize);
						simage.Dispose();
                        }
                        break;
                    // Takes the DrawRoundedRect attributes except radius. The fill is drawn before
                    // the border, the reverse of DrawRoundRect, so here the border stroke sits on
                    // top of the fill's edge.
                    case "DrawRect":
                        {
						string rectloc = node.Attributes.GetNamedItem("loc").InnerText;
						int xrectloc = int.Parse(rectloc.Substring(0,rectloc.IndexOf(",")).Trim());
						int yrectloc = int.Parse(rectloc.Substring(rectloc.IndexOf(",") + 1).Trim());

						size = node.Attributes.GetNamedItem("size").InnerText;
						int xrectsize = int.Parse(size.Substring(0,size.IndexOf(",")).Trim());
						int yrectsize = int.Parse(size.Substring(size.IndexOf(",") + 1).Trim());
						int borderWidth = int.Parse(node.Attributes.GetNamedItem("borderWidth").InnerText);
						Brush borderBrush = null;
        				string borderColor = node.Attributes.GetNamedItem("borderColor").InnerText;
                        if(borderColor.IndexOf(":") != -1)
                        {
                            // we have a linear gradient here
                            LinearGradientMode mode = LinearGradientMode.Horizontal;
                            if(borderColor.StartsWith("Vertical")) mode = LinearGradientMode.Vertical;
                            else if(borderColor.StartsWith("ForwardDiagonal")) mode = LinearGradientMode.ForwardDiagonal;
                            else if(borderColor.StartsWith("BackwardDiagonal")) mode = LinearGradientMode.BackwardDiagonal;
                            string colordetails = borderColor.Substring(borderColor.IndexOf(":") + 1);
                            Color startcolor = getNamedColor(colordetails.Substring(0,colordetails.IndexOf("-")));
                            Color endcolor = getNamedColor(borderColor.Substring(borderColor.IndexOf("-") + 1));

                            borderBrush = new LinearGradientBrush(new Rectangle(xrectloc - borderWidth,yrectloc - borderWidth,xrectsize + borderWidth * 2,yrectsize + borderWidth * 2),startcolor,endcolor,mode);
                        }
                        else
                            borderBrush = new SolidBrush(getNamedColor(borderColor));
						

						Brush backBrush = null;
                        string backColor = node.Attributes.GetNamedItem("fillColor").InnerText;
                        if (backColor.IndexOf(":") != -1)
                        {
                            // we have a linear gradient here
                            LinearGradientMode mode = LinearGradientMode.Horizontal;
                            if (backColor.StartsWith("Vertical")) mode = LinearGradientMode.Vertical;
                            else if (backColor.StartsWith("ForwardDiagonal")) mode = LinearGradientMode.ForwardDiagonal;
                            else if (backColor.StartsWith("BackwardDiagonal")) mode = LinearGradientMode.BackwardDiagonal;
                            string colordetails = backColor.Substring(backColor.IndexOf(":") + 1);
                            Color startcolor = getNamedColor(colordetails.Substring(0, colordetails.IndexOf("-")));
                            Color endcolor = getNamedColor(backColor.Substring(backColor.IndexOf("-") + 1));

                            backBrush = new LinearGradientBrush(new Rectangle(xrectloc - borderWidth, yrectloc - borderWidth, xrectsize + borderWidth * 2, yrectsize + borderWidth * 2), startcolor, endcolor, mode);
                        }
						else
							backBrush = new SolidBrush(getNamedColor(backColor));

						g.FillRectangle(backBrush,xrectloc, yrectloc, xrectsize, yrectsize);
						Pen borderPen = new Pen(borderBrush,borderWidth);
						g.DrawRectangle(borderPen,xrectloc, yrectloc, xrectsize, yrectsize);
						borderPen.Dispose();
						borderBrush.Dispose();
						backBrush.Dispose();
                        }
                        break;
                }
            }
            g.Dispose();
            imageCache[keyname] = newimg;
            return newimg;
        }
    }
}
