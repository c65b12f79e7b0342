// Stand-in for the custom control library's thermometer (myControl.UserControl1): a small
// working replacement with the members the program sets, drawing its value for real.
using System.Drawing;
using System.Windows.Forms;

namespace myControl
{
    /// <summary>
    /// A thermometer: the column fills from MinValue to CurValue against MaxValue, with a tick
    /// and its value every Interval.
    /// </summary>
    public class UserControl1 : UserControl
    {
        private float curValue;

        public Color BackGroundColor { get; set; } = Color.SkyBlue;
        public Color ThermoColor { get; set; } = Color.Red;
        public Font ThermoFont { get; set; } = new Font("宋体", 10F);
        public string ThermoTitle { get; set; } = "";
        public bool ShowTip { get; set; }
        public int Interval { get; set; } = 10;
        public int MaxValue { get; set; } = 50;
        public int MinValue { get; set; }

        public float CurValue
        {
            get { return curValue; }
            set { curValue = value; Invalidate(); }
        }

        public UserControl1()
        {
            DoubleBuffered = true;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            g.Clear(BackGroundColor);
            int top = 30, bottom = Height - 30, x = Width / 2 - 6;
            float span = MaxValue - MinValue;
            if (span <= 0 || bottom <= top)
                return;
            float level = bottom - (bottom - top) * (System.Math.Max(MinValue, System.Math.Min(MaxValue, curValue)) - MinValue) / span;
            g.DrawRectangle(Pens.Black, x, top, 12, bottom - top);
            using (Brush thermo = new SolidBrush(ThermoColor))
            {
                g.FillRectangle(thermo, x + 1, level, 11, bottom - level);
                g.FillEllipse(thermo, x - 4, bottom - 2, 20, 20);
            }
            for (int v = MinValue; Interval > 0 && v <= MaxValue; v += Interval)
            {
                float y = bottom - (bottom - top) * (v - MinValue) / span;
                g.DrawLine(Pens.Black, x - 6, y, x, y);
                g.DrawString(v.ToString(), ThermoFont, Brushes.Black, 0, y - 7);
            }
            g.DrawString(ThermoTitle + curValue.ToString("0.0"), ThermoFont, Brushes.Black, 0, 2);
        }
    }
}
