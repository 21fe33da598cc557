/*
 * Renders each standard's waveform preview into a bitmap and measures the pixels drawn in a pen's
 * colour, to check the shape of the test waveform. Start opens FormMain at zoom ratio 0 with a
 * standard chosen, and Set commits combo box values as Enter does. Preview paints pictureWave into
 * a bitmap, and Rows collects the rows of pixels that Drawn accepts for a pen colour between two x
 * positions. Span and MeanRow reduce those rows to a trace height or a mean row, measured over x
 * ranges given in cycles from X0. Some tests also check trigger positions, repainting on zoom,
 * scrolling from the context menu, and that a grid edit stays with its sequence tab.
 */
namespace Talvabex.Tests
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using System.Reflection;
    using System.Windows.Forms;
    using Xunit;

    /// <summary>
    /// The preview of each standard's test waveform: conditions entered in the controls, the
    /// preview painted through its Paint handler into a bitmap, the trace of a pen looked at.
    /// </summary>
    public class PreviewTests
    {
        /// <summary>
        /// A new instance per test means each test starts with the registry cleared.
        /// </summary>
        public PreviewTests()
        {
            Ui.ClearRegistry();
        }

        // One cycle at 50 Hz is 1024 samples of 3 / 50 / zoom px (zoom 2^ratio / 2); the wave
        // starts at x 20.
        private const double X0 = 20;

        /// <summary>
        /// Example: ratio 0 gives a zoom of 0.5 and 1024 * 3 / 50 / 0.5 = 122.88 px per cycle.
        /// Ratio 1 gives 61.44 px. Ratio 8 gives a zoom of 128 and 0.48 px, so 50 cycles, one
        /// second, take 24 px.
        /// </summary>
        private static double Cycle(int ratio, double freq = 50)
        {
            return 1024 * 3.0 / freq / (Math.Pow(2, ratio) / 2);
        }

        private static FormMain Start(string std)
        {
            FormMain main = Ui.Start();
            // The ratio is set before the standard is chosen, so every preview starts at 122.88 px
            // per cycle.
            main.gPreViewRatio = 0;
            Ui.Control<RadioButton>(main, "LargeBtn" + std).PerformClick();
            return main;
        }

        // A value typed into a combo box and committed with Enter, as the user does: the program
        // takes one changed value per commit.
        private static void Set(FormMain main, string combo, string text)
        {
            ComboBox box = Ui.Control<ComboBox>(main, combo);
            box.Text = text;
            // OnKeyDown is protected and is reached through reflection.
            typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(box, new object[] { new KeyEventArgs(Keys.Return) });
        }

        private static Bitmap Preview(FormMain main)
        {
            PictureBox pic = main.pictureWave;
            var bmp = new Bitmap(pic.Width, pic.Height);
            // DrawToBitmap runs the PictureBox's Paint handler, so the bitmap holds what the form
            // would draw.
            pic.DrawToBitmap(bmp, new Rectangle(Point.Empty, pic.Size));
            return bmp;
        }

        // Whether pixel p is pen colour c drawn over the white background (anti-aliased lines
        // blend towards white evenly in every channel; the grey axes do not).
        private static bool Drawn(Color p, Color c)
        {
            // t is the share of the way from white to the pen colour, shared by the channels. -1
            // means no channel has given one yet.
            double t = -1;
            foreach (var ch in new[] { Tuple.Create(p.R, c.R), Tuple.Create(p.G, c.G), Tuple.Create(p.B, c.B) })
            {
                // A pen channel above 240 is near white: the pixel must stay at 225 or more there,
                // and it is left out of t, which also avoids dividing by nearly zero. Example: pen
                // (0,0,255) rejects a grey axis pixel (128,128,128) on blue.
                if (ch.Item2 > 240) { if (ch.Item1 < 225) return false; continue; }
                // Example: pen (0,0,255) and pixel (128,128,255) give tc = 127/255 ≈ 0.50 for red
                // and for green, so they agree.
                double tc = (255.0 - ch.Item1) / (255 - ch.Item2);
                if (t < 0) t = tc;
                else if (Math.Abs(t - tc) > 0.2) return false;
            }
            // A pixel blended less than 30 % of the way to the pen is not counted. A pen near
            // white in all three channels never sets t, so it matches nothing.
            return t > 0.3;
        }

        // The rows of the pixels drawn in pen colour c between x0 and x1.
        private static List<int> Rows(Bitmap b, Color c, double x0, double x1)
        {
            var rows = new List<int>();
            // Columns run from x0 up to, but not including, x1, cut off at the bitmap's width. A
            // row is added once for each column it is drawn in, so rows may repeat.
            for (int x = (int)x0; x < (int)x1 && x < b.Width; x++)
                for (int y = 0; y < b.Height; y++)
                {
                    Color p = b.GetPixel(x, y);
                    if (Drawn(p, c)) rows.Add(y);
                }
            return rows;
        }

        // Height of the trace between x0 and x1 (0 when nothing is drawn there).
        private static int Span(Bitmap b, Color c, double x0, double x1)
        {
            List<int> rows = Rows(b, c, x0, x1);
            // Example: rows 30, 31 and 90 give a span of 60.
            return rows.Count == 0 ? 0 : rows.Max() - rows.Min();
        }

        private static double MeanRow(Bitmap b, Color c, double x0, double x1)
        {
            List<int> rows = Rows(b, c, x0, x1);
            // Average would throw on an empty list, so an empty trace fails here as a test failure
            // instead.
            Assert.NotEmpty(rows);
            return rows.Average();
        }

        [Fact]
        public void Preview411_DipToZeroForOneCycle_SineFlatLineSine_TriggersKept_ZoomRepaints_NextTriggerScrolls()
        {
            Ui.Run(() =>
            {
                using (var answers = new DialogAnswerer { Wiring = "1P2W" })
                {
                    FormMain main = Start("411");
                    // Level 0 for one cycle at angle 0 makes the second cycle a flat line at zero.
                    Set(main, "combo411DipsLevel1", "0");
                    Set(main, "combo411DipsCycle1", "1");
                    Set(main, "combo411DipsAngle1", "0");
                    main.check411Trigger1Seq1.Checked = true;
                    main.check411Trigger2Seq1.Checked = true;

                    Bitmap b = Preview(main);
                    Color a = main.penWaveUa[0].Color;
                    // c is 122.88 px: the lead-in cycle fills X0 to X0 + c, the dip the next
                    // cycle, and the sine comes back after it.
                    double c = Cycle(0);
                    // The windows keep to 0.1-0.9 of each cycle, away from the joins between
                    // cycles.
                    int sine = Span(b, a, X0 + 0.1 * c, X0 + 0.9 * c);
                    Assert.True(sine > 40, "nominal sine " + sine);
                    // Up to 4 px is allowed for the line's own width.
                    Assert.True(Span(b, a, X0 + 1.1 * c, X0 + 1.9 * c) <= 4, "flat at zero");
                    Assert.InRange(Span(b, a, X0 + 2.1 * c, X0 + 2.9 * c), sine - 3, sine + 3);
                    // The dip starts after the lead-in cycle and the interval after the dip.
                    Assert.Equal(X0 + c, main.TriggerPos[0], 0);
                    Assert.Equal(X0 + 2 * c, main.TriggerPos[1], 0);

                    // Zoom out: the preview is painted again, a cycle now half as wide.
                    int paints = 0;
                    main.pictureWave.Paint += (s, e) => paints++;
                    Application.DoEvents();
                    // Paints still pending are flushed first, so the count afterwards holds only
                    // repaints caused by the zoom.
                    paints = 0;
                    Ui.Click(main, "toolButtonZoomOut");
                    Assert.True(paints > 0);
                    // After zooming out the ratio is 1, so the first trigger moves to 20 + 61.44 ≈
                    // 81.
                    Assert.Equal(X0 + Cycle(1), main.TriggerPos[0], 0);

                    // The preview's context menu scrolls it on to the next trigger.
                    main.pictureWave.ContextMenuStrip.Items["contextNextTrigger"].PerformClick();
                    // AutoScrollPosition.X is the negated scroll offset, so scrolling to the
                    // second trigger gives minus its truncated x.
                    Assert.Equal(-(int)main.TriggerPos[1], main.splitWave.Panel1.AutoScrollPosition.X);
                    main.Close();
                }
            });
        }

        [Fact]
        public void Preview413_FlatCurve_ClipsTheSineAfterTheLeadIn()
        {
            Ui.Run(() =>
            {
                using (var answers = new DialogAnswerer { Wiring = "1P2W" })
                {
                    FormMain main = Start("413");
                    Set(main, "combo413FlatUT", "0.7");

                    Bitmap b = Preview(main);
                    Color a = main.penWaveUa[0].Color;
                    double c = Cycle(0);
                    int sine = Span(b, a, X0, X0 + c);
                    int flat = Span(b, a, X0 + 1.1 * c, X0 + 3 * c);
                    // The clipped cycles keep between half and nine tenths of the free sine's
                    // height.
                    Assert.InRange(flat, sine / 2, sine * 9 / 10);
                    main.Close();
                }
            });
        }

        [Fact]
        public void Preview413_FrequencySweepGrid_DrawsItsStepsWithTheirTrigger()
        {
            Ui.Run(() =>
            {
                using (var answers = new DialogAnswerer { Wiring = "1P2W" })
                {
                    FormMain main = Start("413");
                    Ui.Control<RadioButton>(main, "radio413FreqSweep1").PerformClick();
                    DataGridView grid = Ui.Control<DataGridView>(main, "dataGrid413Sweep");
                    // The current cell is in edit; Mono shows another cell's value as it is set.
                    grid.CurrentCell = grid[1, 4];
                    grid[0, 0].Value = "1";

                    Bitmap b = Preview(main);
                    Color a = main.penWaveUa[0].Color;
                    double c = Cycle(0);
                    // After the lead-in the steps go on over the whole preview, the first with
                    // its trigger.
                    Assert.True(Span(b, a, X0 + 1.1 * c, b.Width - 20) > 40);
                    Assert.Equal(X0 + c, main.TriggerPos[0], 0);

                    // A time step entered on the second tab stays that sequence's own.
                    Ui.Control<TabControl>(main, "tabSeq").SelectedIndex = 1;
                    Application.DoEvents();
                    Ui.Control<RadioButton>(main, "radio413FreqSweep1").PerformClick();
                    // The current cell is moved on and off [4, 0] before the value is set, as on
                    // the first tab, so that the value set is shown.
                    grid.CurrentCell = grid[4, 0];
                    grid.CurrentCell = grid[1, 4];
                    grid[4, 0].Value = "400.000";
                    Preview(main);
                    // Ticking a sequence takes the shown conditions in again.
                    typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance)
                        .Invoke(Ui.Control<CheckBox>(main, "checkSeq2"), new object[] { EventArgs.Empty });
                    Assert.Equal("400.000", grid[4, 0].Value);
                    Assert.Equal(400.0, main.TTestCond.FreqSweepGrid[1].dTimeStep[0]);
                    main.Close();
                }
            });
        }

        [Fact]
        public void Preview414_Fluctuation_RaisesTheLevelForTwoSeconds()
        {
            Ui.Run(() =>
            {
                using (var answers = new DialogAnswerer { Wiring = "1P2W" })
                {
                    FormMain main = Start("414");
                    Set(main, "combo414VoltageDelta1", "40");
                    // At ratio 8 one second is 24 px, so the whole fluctuation fits in the
                    // preview.
                    main.gPreViewRatio = 8;

                    Bitmap b = Preview(main);
                    Color a = main.penWaveUa[0].Color;
                    double s = Cycle(8) * 50;
                    // The raised window covers 0.5-1.5 s and the steady one 3-4.5 s. A 40 % raise
                    // gives about 1.4 times the steady height, inside the 1.3-1.5 range.
                    int raised = Span(b, a, X0 + 0.5 * s, X0 + 1.5 * s);
                    int steady = Span(b, a, X0 + 3 * s, X0 + 4.5 * s);
                    Assert.True(steady > 20, "steady " + steady);
                    Assert.InRange(raised, steady * 1.3, steady * 1.5);
                    main.Close();
                }
            });
        }

        [Fact]
        public void Preview417_Ripple_FlatCycleThenRippleOnTheDcLevel()
        {
            Ui.Run(() =>
            {
                using (var answers = new DialogAnswerer { Wiring = "1P2W" })
                {
                    FormMain main = Start("417");
                    Set(main, "combo417Level1P", "20");

                    Bitmap b = Preview(main);
                    Color a = main.penWaveUa[0].Color;
                    double c = Cycle(0);
                    // The lead-in cycle is flat, at most 4 px high, and the ripple after it is at
                    // least 8 px high.
                    Assert.True(Span(b, a, X0 + 0.1 * c, X0 + 0.9 * c) <= 4);
                    Assert.True(Span(b, a, X0 + 1.1 * c, X0 + 3 * c) >= 8);
                    // The DC level lies above the zero line at 70 % of the height.
                    Assert.True(MeanRow(b, a, X0, X0 + 3 * c) < b.Height * 0.4);
                    main.Close();
                }
            });
        }

        [Fact]
        public void Preview427_Unbalance_HalvesPhaseAOnly()
        {
            Ui.Run(() =>
            {
                // Three-phase wiring gives the Ub trace checked below.
                using (var answers = new DialogAnswerer { Wiring = "3P" })
                {
                    FormMain main = Start("427");
                    Set(main, "combo427Ua", "50");

                    Bitmap b = Preview(main);
                    double c = Cycle(0);
                    Color a = main.penWaveUa[0].Color, bb = main.penWaveUb[0].Color;
                    int before = Span(b, a, X0, X0 + c);
                    // From 1.5 cycles on, Ua is about half its first-cycle height and Ub keeps its
                    // full height, each within 4 px.
                    Assert.InRange(Span(b, a, X0 + 1.5 * c, X0 + 3.5 * c), before / 2 - 4, before / 2 + 4);
                    Assert.InRange(Span(b, bb, X0 + 1.5 * c, X0 + 3.5 * c), before - 4, before + 4);
                    main.Close();
                }
            });
        }

        [Fact]
        public void Preview428_FrequencyVariation_LongerCyclesAtTheLowerFrequency()
        {
            Ui.Run(() =>
            {
                using (var answers = new DialogAnswerer { Wiring = "1P2W" })
                {
                    FormMain main = Start("428");
                    Set(main, "combo428f12", "0.02");
                    Set(main, "combo428tp1", "0.001");
                    Set(main, "combo428df1", "-50");

                    Bitmap b = Preview(main);
                    Color a = main.penWaveUa[0].Color;
                    double c = Cycle(0);
                    // Rising zero crossings: the lead-in and one cycle at 50 Hz, then 25 Hz.
                    int zero = b.Height / 2;
                    var rising = new List<int>();
                    int last = -1;
                    for (int x = (int)X0 + 2; x < b.Width - 10; x++)
                    {
                        List<int> r = Rows(b, a, x, x + 1);
                        if (r.Count == 0) continue;
                        // Side is 1 when the trace's mean row lies above the zero line. last
                        // starts at -1, so the first column drawn cannot count as a crossing.
                        int side = r.Average() < zero ? 1 : 0;
                        if (last == 0 && side == 1) rising.Add(x);
                        last = side;
                    }
                    // The first two rising crossings are one 50 Hz cycle apart, 122.88 px ±3. The
                    // last two are two such cycles apart, 245.76 px ±6.
                    Assert.InRange(rising[1] - rising[0], c - 3, c + 3);
                    Assert.InRange(rising.Last() - rising[rising.Count - 2], 2 * c - 6, 2 * c + 6);
                    main.Close();
                }
            });
        }

        [Fact]
        public void Preview429_ShortInterruption_DropsTheDcLevelToZero()
        {
            Ui.Run(() =>
            {
                using (var answers = new DialogAnswerer { Wiring = "1P2W" })
                {
                    FormMain main = Start("429");
                    Ui.Control<RadioButton>(main, "radio429Short").PerformClick();
                    Set(main, "combo429ShortDuration", "0.1");

                    Bitmap b = Preview(main);
                    Color a = main.penWaveUa[0].Color;
                    double c = Cycle(0);
                    // The DC trace's zero line lies at 70 % of the height.
                    double zero = b.Height * 0.7;
                    // Before the interruption the mean row is at least 20 px above zero. From 2 to
                    // 4 cycles it lies within 3 px of zero.
                    Assert.True(MeanRow(b, a, X0 + 0.2 * c, X0 + 0.8 * c) < zero - 20, "DC level");
                    Assert.InRange(MeanRow(b, a, X0 + 2 * c, X0 + 4 * c), zero - 3, zero + 3);
                    main.Close();
                }
            });
        }

        [Fact]
        public void Preview434_DipToZeroForOneCycle_SineFlatLineSine()
        {
            Ui.Run(() =>
            {
                using (var answers = new DialogAnswerer { Wiring = "1P2W" })
                {
                    FormMain main = Start("434");
                    Set(main, "combo434DipsLevel", "0");
                    Set(main, "combo434DipsCycle", "1");
                    Set(main, "combo434DipsAngle", "0");

                    Bitmap b = Preview(main);
                    Color a = main.penWaveUa[0].Color;
                    double c = Cycle(0);
                    // The same three-window check as for 4-11, here without triggers.
                    int sine = Span(b, a, X0 + 0.1 * c, X0 + 0.9 * c);
                    Assert.True(sine > 40, "nominal sine " + sine);
                    Assert.True(Span(b, a, X0 + 1.1 * c, X0 + 1.9 * c) <= 4, "flat at zero");
                    Assert.InRange(Span(b, a, X0 + 2.1 * c, X0 + 2.9 * c), sine - 3, sine + 3);
                    main.Close();
                }
            });
        }
    }
}
