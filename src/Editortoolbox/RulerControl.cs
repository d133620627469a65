using System;
using System.Drawing;
using System.Windows.Forms;

namespace Editortoolbox
{
    /// <summary>
    /// A ruler in points, pixels, centimetres, inches or millimetres. Every MajorInterval units it
    /// draws a full mark with its number, and Divisions marks per interval, the one half way longer.
    /// The scale is moved left (or up) by StartValue pixels, and the mouse position is marked while
    /// MouseTrackingOn.
    /// </summary>
    public class RulerControl : Control
    {
        private bool actualSize = true;
        private int divisionMarkFactor = 5;
        private int divisions = 10;
        private int majorInterval = 100;
        private int middleMarkFactor = 3;
        private bool mouseTrackingOn;
        private enumOrientation orientation = enumOrientation.orHorizontal;
        private enumRulerAlignment rulerAlignment = enumRulerAlignment.raBottomOrRight;
        private enumScaleMode scaleMode = enumScaleMode.smPoints;
        private double startValue;
        private bool verticalNumbers;
        private double zoomFactor = 1;
        private int mousePosition = -1;

        public RulerControl()
        {
            this.SetStyle(ControlStyles.DoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
        }

        /// <summary>
        /// True: units are measured with the screen's DPI; false: at 96 DPI.
        /// </summary>
        public bool ActualSize
        {
            get { return actualSize; }
            set { actualSize = value; Invalidate(); }
        }

        /// <summary>
        /// A division mark is 1/DivisionMarkFactor of the ruler's depth.
        /// </summary>
        public int DivisionMarkFactor
        {
            get { return divisionMarkFactor; }
            set { divisionMarkFactor = value; Invalidate(); }
        }

        /// <summary>
        /// Number of parts a major interval is divided into.
        /// </summary>
        public int Divisions
        {
            get { return divisions; }
            set { divisions = value; Invalidate(); }
        }

        /// <summary>
        /// Units between two numbered marks.
        /// </summary>
        public int MajorInterval
        {
            get { return majorInterval; }
            set { majorInterval = value; Invalidate(); }
        }

        /// <summary>
        /// The middle mark is a division mark plus 1/MiddleMarkFactor of the depth.
        /// </summary>
        public int MiddleMarkFactor
        {
            get { return middleMarkFactor; }
            set { middleMarkFactor = value; Invalidate(); }
        }

        public bool MouseTrackingOn
        {
            get { return mouseTrackingOn; }
            set { mouseTrackingOn = value; Invalidate(); }
        }

        public enumOrientation Orientation
        {
            get { return orientation; }
            set { orientation = value; Invalidate(); }
        }

        /// <summary>
        /// Edge the marks hang from, or their centre line for raMiddle.
        /// </summary>
        public enumRulerAlignment RulerAlignment
        {
            get { return rulerAlignment; }
            set { rulerAlignment = value; Invalidate(); }
        }

        public enumScaleMode ScaleMode
        {
            get { return scaleMode; }
            set { scaleMode = value; Invalidate(); }
        }

        /// <summary>
        /// Pixels by which the scale is scrolled; the editor sets its horizontal offset here.
        /// </summary>
        public double StartValue
        {
            get { return startValue; }
            set { startValue = value; Invalidate(); }
        }

        public bool VerticalNumbers
        {
            get { return verticalNumbers; }
            set { verticalNumbers = value; Invalidate(); }
        }

        public double ZoomFactor
        {
            get { return zoomFactor; }
            set { zoomFactor = value; Invalidate(); }
        }

        /// <summary>
        /// Pixels per unit of ScaleMode at ZoomFactor.
        /// </summary>
        private double PixelsPerUnit(Graphics g)
        {
            double dpi = !actualSize ? 96 : orientation == enumOrientation.orHorizontal ? g.DpiX : g.DpiY;
            switch (scaleMode)
            {
                case enumScaleMode.smPixels:
                    return zoomFactor;
                case enumScaleMode.smPoints:
                    return dpi / 72 * zoomFactor;
                case enumScaleMode.smCentimetres:
                    return dpi / 2.54 * zoomFactor;
                case enumScaleMode.smInches:
                    return dpi * zoomFactor;
                default:
                    return dpi / 25.4 * zoomFactor;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.Clear(BackColor);
            bool horizontal = orientation == enumOrientation.orHorizontal;
            int length = horizontal ? Width : Height;
            int depth = horizontal ? Height : Width;
            int parts = Math.Max(1, divisions);
            double step = majorInterval * PixelsPerUnit(g) / parts;

            using (Pen pen = new Pen(ForeColor))
            using (Brush brush = new SolidBrush(ForeColor))
            using (StringFormat format = new StringFormat())
            {
                if (verticalNumbers)
                {
                    format.FormatFlags = StringFormatFlags.DirectionVertical;
                }
                if (step > 0)
                {
                    for (int i = (int)Math.Ceiling(startValue / step); i * step - startValue <= length; i++)
                    {
                        float position = (float)(i * step - startValue);
                        int mark = depth / Math.Max(1, divisionMarkFactor);
                        if (i % parts == 0)
                        {
                            mark = depth;
                            string number = ((long)i / parts * majorInterval).ToString();
                            PointF at = horizontal ? new PointF(position + 1, 0) : new PointF(0, position + 1);
                            g.DrawString(number, Font, brush, at, format);
                        }
                        else if (parts % 2 == 0 && i % parts == parts / 2)
                        {
                            mark += depth / Math.Max(1, middleMarkFactor);
                        }
                        DrawMark(g, pen, horizontal, position, depth, mark);
                    }
                }
                if (mouseTrackingOn && mousePosition >= 0)
                {
                    DrawMark(g, SystemPens.Highlight, horizontal, mousePosition, depth, depth);
                }
            }
        }

        /// <summary>
        /// Draws a mark of the given size across the ruler at position, placed by RulerAlignment.
        /// </summary>
        private void DrawMark(Graphics g, Pen pen, bool horizontal, float position, int depth, int size)
        {
            float from = rulerAlignment == enumRulerAlignment.raTopOrLeft ? 0
                : rulerAlignment == enumRulerAlignment.raMiddle ? (depth - size) / 2 : depth - size;
            if (horizontal)
            {
                g.DrawLine(pen, position, from, position, from + size);
            }
            else
            {
                g.DrawLine(pen, from, position, from + size, position);
            }
        }

        /// <summary>
        /// Follows the mouse from the raw messages: a move gives its position (x in the low word of
        /// LParam, y in the high word), a leave removes the mark.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            switch ((Msg)m.Msg)
            {
                case Msg.WM_MOUSEMOVE:
                    int point = (int)m.LParam.ToInt64();
                    mousePosition = orientation == enumOrientation.orHorizontal ? (short)(point & 0xFFFF) : (short)(point >> 16);
                    if (mouseTrackingOn)
                    {
                        Invalidate();
                    }
                    break;
                case Msg.WM_MOUSELEAVE:
                case Msg.WM_NCMOUSELEAVE:
                    mousePosition = -1;
                    Invalidate();
                    break;
            }
            base.WndProc(ref m);
        }
    }
}
