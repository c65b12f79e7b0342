// Stand-in for the custom control library's dial (MeterControl.UCMeter): a small working
// replacement with the members the program sets, drawing its value for real.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MeterControl
{
    /// <summary>
    /// Where the dial writes its text.
    /// </summary>
    public enum MeterTextLocation
    {
        None
    }

    /// <summary>
    /// A dial: the pointer turns over MeterDegrees from MinValue to MaxValue, with SplitCount
    /// marked divisions.
    /// </summary>
    public class UCMeter : UserControl
    {
        private decimal value;

        public Color BoundaryLineColor { get; set; } = Color.DimGray;
        public Color ExternalRoundColor { get; set; } = Color.Maroon;
        public Color InsideRoundColor { get; set; } = Color.Black;
        public Color PointerColor { get; set; } = Color.Tomato;
        public Color ScaleColor { get; set; } = Color.Salmon;
        public Color ScaleValueColor { get; set; } = Color.Tomato;
        public Color TextColor { get; set; } = Color.Tomato;
        public Font TextFont { get; set; } = new Font("宋体", 9F);
        public MeterTextLocation TextLocation { get; set; }
        public string FixedText { get; set; }
        public string ThermoTitle { get; set; } = "";
        public int MeterDegrees { get; set; } = 180;
        public int SplitCount { get; set; } = 10;
        public decimal MaxValue { get; set; } = 100;
        public decimal MinValue { get; set; }

        public decimal Value
        {
            get { return value; }
            set { this.value = value; Invalidate(); }
        }

        public UCMeter()
        {
            DoubleBuffered = true;
        }

        /// <summary>
        /// The screen angle, in degrees, of a value on the dial.
        /// </summary>
        private double angleOf(decimal v)
        {
            decimal span = MaxValue - MinValue;
            double share = span == 0 ? 0 : (double)((Math.Max(MinValue, Math.Min(MaxValue, v)) - MinValue) / span);
            return 270 - MeterDegrees / 2.0 + MeterDegrees * share;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            int r = Math.Min(Width / 2, Height) - 10;
            if (r <= 0)
                return;
            PointF c = new PointF(Width / 2f, r + 5);
            using (Pen outer = new Pen(ExternalRoundColor, 3), scale = new Pen(ScaleColor), pointer = new Pen(PointerColor, 3), boundary = new Pen(BoundaryLineColor))
            using (Brush inside = new SolidBrush(InsideRoundColor), scaleText = new SolidBrush(ScaleValueColor))
            {
                g.DrawArc(outer, c.X - r, c.Y - r, 2 * r, 2 * r, (float)angleOf(MinValue) - 360, MeterDegrees);
                for (int i = 0; i <= SplitCount && SplitCount > 0; i++)
                {
                    decimal v = MinValue + (MaxValue - MinValue) * i / SplitCount;
                    double a = angleOf(v) * Math.PI / 180;
                    g.DrawLine(scale, c.X + (float)(Math.Cos(a) * (r - 8)), c.Y + (float)(Math.Sin(a) * (r - 8)), c.X + (float)(Math.Cos(a) * r), c.Y + (float)(Math.Sin(a) * r));
                    g.DrawString(v.ToString("0"), TextFont, scaleText, c.X + (float)(Math.Cos(a) * (r - 24)) - 8, c.Y + (float)(Math.Sin(a) * (r - 24)) - 6);
                }
                double p = angleOf(value) * Math.PI / 180;
                g.DrawLine(pointer, c, new PointF(c.X + (float)(Math.Cos(p) * (r - 12)), c.Y + (float)(Math.Sin(p) * (r - 12))));
                g.FillEllipse(inside, c.X - 5, c.Y - 5, 10, 10);
                g.DrawEllipse(boundary, c.X - 5, c.Y - 5, 10, 10);
            }
        }
    }
}
