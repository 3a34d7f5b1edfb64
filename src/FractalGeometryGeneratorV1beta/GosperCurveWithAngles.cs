/*
 * Draws a Gosper-style curve whose final shape comes from per-point direction tags rather than
 * from the computed coordinates. GenPoint2 holds coordinates, a pattern tag d and a snapped
 * direction angle. DrawGeometry seeds gen0 with two points, and Telescope grows generations by
 * passing consecutive pairs to Generator. Generator computes new points along tens-of-degree
 * directions and tags each one with Ang.Trans of the step that reaches it. Corrector then rebuilds
 * the polyline from a fixed start by walking equal steps along each point's angle, ignoring the
 * stored x and y.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;



namespace FractalGeometryGeneratorV1beta
{
    /// <summary>
    /// Being a struct, each copy into a local is an independent value, which lets Generator change
    /// e1 and e2 separately.
    /// </summary>
    public struct GenPoint2
    {
        public double x;
        public double y;
        public int d;
        public int angle;
        public GenPoint2(double x, double y, int d, int angle)
        {
            this.x = x; this.y = y; this.d = d; this.angle = angle;
        }
    }

    class GosperFix : Fractal
    {
        private string name = "Gosper Curve Fixed";
        private List<GenPoint2> gen0 = new List<GenPoint2>();

        /// <summary>
        /// Read-only in effect: the setter discards its value.
        /// </summary>
        public string Name
        {
            get { return name; }
            set { }
        }
        public override void DrawGeometry(int iterations, Canvas space)
        {
            // Only a warning; drawing continues.
            if (iterations >= 6)
                MessageBox.Show("Caution: Going above 6 iterations uses a lot of memory. If frozen or crashing, simply end task and start program again. :)", "Fractals");

            space.Children.Clear();
            double P1x = 150.0, P2x = 650.0, P1y = 450.0, P2y = 450.0;
            // Both seed points start with angle 50. Only the second one's angle is ever read by
            // Corrector, and only when iterations is 0.
            GenPoint2 startPnt = new GenPoint2(P1x, P1y, 1, 50); //P1 is d==1;
            GenPoint2 endPnt = new GenPoint2(P2x, P2y, 1, 50); //P2 is d==1
            gen0.Clear();
            gen0.Add(startPnt);
            gen0.Add(endPnt);
            // 0.8^iterations, for example 0.64 at two iterations.
            double strokeTh = Math.Pow(0.8, iterations);
            Polyline pregen = new Polyline();
            pregen.Stroke = Brushes.Black;
            pregen.StrokeThickness = strokeTh;

            List<GenPoint2>[] genList = Telescope(iterations);
            // Corrector, not GenCoords, supplies the drawn points, so the stored coordinates
            // matter only through the angles derived from them.
            PointCollection pnts = Corrector(genList[iterations], iterations);
            pregen.Points = pnts; //imports the Points for the geometry polyline.
            space.Children.Add(pregen);


        }

        private List<GenPoint2>[] Telescope(int iterations)
        {

            // List k+1 is built from list k. Each later list is seeded with gen0's first point
            // because Generator never appends a pair's start.
            List<GenPoint2>[] genList = new List<GenPoint2>[iterations + 1];
            genList[0] = gen0;

            for (int x = 1; x < genList.Length; x++)
            {
                genList[x] = new List<GenPoint2>();
                genList[x].Add(gen0[0]);
            }

            for (int x = 0; x < iterations; x++)
            {
                // n points give n-1 overlapping pairs; the generation index x is passed to
                // Generator, but Generator's body does not read it.
                for (int y = 0; y < (genList[x].Count() - 1); y++)
                {
                    int next = y + 1;
                    List<GenPoint2> gex = genList[x];
                    GenPoint2 sPnt = gex[y];
                    GenPoint2 ePnt = gex[next];
                    Generator(sPnt, ePnt, genList[x + 1], x); //Generates the points between the pair and adds them to nextGen.
                }
            }
            return genList;
        }

        void Generator(GenPoint2 startPnt, GenPoint2 endPnt, List<GenPoint2> nextGen, int iteration)
        {


            // Each step length is the segment length times f; g lengthens only the fourth step, by
            // 4.4%.
            double f = Trig.Sin(8) / Trig.Sin(6) / 3; //Small point division factor
            double g = 1.044; //Adjuster for gap divider in cos.

            switch (endPnt.d) //F block
            {
                case 1:
                    {
                        GenPoint2 s = startPnt, e1 = endPnt, e2 = endPnt;
                        double a = e1.x - s.x, b = e1.y - s.y; //dy dx between points.
                        // angN is the pair's direction in tens of degrees, rounded: a rightward
                        // horizontal pair gives 0 and one at 47° gives 5. Math.Round rounds half
                        // to even, so exactly 45° gives 4.
                        double theta = Math.Atan2(b, a);
                        double angR = Math.Round(theta * 180 / Math.PI / 10); //Angle Rounded, not as Radians;
                        int angN = (int)angR;
                        // The length comes from the x-difference alone, divided by Trig.Cos of the
                        // rounded direction.
                        double l = a / Trig.Cos(angN);
                        double Ld = l * f; //L divided
                        double Ldd = Ld * g; //Modified L divided to leave gap for next gen. 
                        double x = s.x, y = s.y;
                        // Step directions are angN plus 2, -4, -16, -10, 2, 2 and finally 8, in
                        // the same units as angN; only the fourth step uses Ldd.
                        double x1 = x + Ld * Trig.Cos(angN + 2), y1 = y + Ld * Trig.Sin(angN + 2); //New point 1
                        double x1b = x1 + Ld * Trig.Cos(angN - 4), y1b = y1 + Ld * Trig.Sin(angN - 4);
                        double x2 = x1b + Ld * Trig.Cos(angN - 16), y2 = y1b + Ld * Trig.Sin(angN - 16); //New point 2, LEFT GAP
                        double x3 = x2 + Ldd * Trig.Cos(angN - 10), y3 = y2 + Ldd * Trig.Sin(angN - 10); // 3 SEGMENT
                        double x3b = x3 + Ld * Trig.Cos(angN + 2), y3b = y3 + Ld * Trig.Sin(angN + 2);
                        double x4 = x3b + Ld * Trig.Cos(angN + 2), y4 = y3b + Ld * Trig.Sin(angN + 2); //New point 5, RIGHT GAP
                        e2.x = x4 + Ld * Trig.Cos(angN + 8); e2.y = y4 + Ld * Trig.Sin(angN + 8); // FINAL END POINT REPLACEMENT
                        // Each new point's angle is the snapped direction of the step that reaches
                        // it. For the seed pair, angN 0 gives 6, 0, -12, -6, 6 and 6 for p1 to p6,
                        // and 12 for e2.
                        int ang1 = Ang.Trans(angN + 2);
                        int ang2 = Ang.Trans(angN - 4);
                        int ang3 = Ang.Trans(angN - 16);
                        int ang4 = Ang.Trans(angN - 10);
                        int ang3b = Ang.Trans(angN + 2);
                        int ang5 = Ang.Trans(angN + 2);
                        int ang6 = Ang.Trans(angN + 8);
                        GenPoint2 p1 = new GenPoint2(x1, y1, 1, ang1), p2 = new GenPoint2(x1b, y1b, 2, ang2), p3 = new GenPoint2(x2, y2, 2, ang3),
                            p4 = new GenPoint2(x3, y3, 1, ang4), p5 = new GenPoint2(x3b, y3b, 1, ang3b), p6 = new GenPoint2(x4, y4, 1, ang5); //Creates Point GenClasses
                        // e1 is a separate copy, so changing its d does not touch e2, and e1 is
                        // not appended here. A pair therefore yields seven points, so generation 1
                        // holds 8.
                        e2.d = 2; //changing d to not 1
                        e1.d = 0;
                        e2.angle = ang6;
                        nextGen.Add(p1); nextGen.Add(p2); nextGen.Add(p3); nextGen.Add(p4); nextGen.Add(p5); nextGen.Add(p6); nextGen.Add(e2); //Adds Points in to nextGen
                        break;
                    }
                // Runs case 1's step directions in reverse order, 8 first and 2 last, with Ldd
                // still on the fourth step and p4 tagged 2.
                case 2:
                    {
                        GenPoint2 s = startPnt, e1 = endPnt, e2 = endPnt;
                        double a = e1.x - s.x, b = e1.y - s.y; //dy dx between points.
                        double theta = Math.Atan2(b, a);
                        double angR = Math.Round(theta * 180 / Math.PI / 10); //Angle Rounded, not as Radians;
                        int angN = (int)angR;
                        double l = a / Trig.Cos(angN);
                        double Ld = l * f; //L divided
                        double Ldd = Ld * g; //Modified L divided to leave gap for next gen. 
                        double x = s.x, y = s.y;
                        double x1 = x + Ld * Trig.Cos(angN + 8), y1 = y + Ld * Trig.Sin(angN + 8); //New point 1
                        double x1b = x1 + Ld * Trig.Cos(angN + 2), y1b = y1 + Ld * Trig.Sin(angN + 2);
                        double x2 = x1b + Ld * Trig.Cos(angN + 2), y2 = y1b + Ld * Trig.Sin(angN + 2); //New point 2, LEFT GAP
                        double x3 = x2 + Ldd * Trig.Cos(angN - 10), y3 = y2 + Ldd * Trig.Sin(angN - 10); // 4 SEGMENT
                        double x3b = x3 + Ld * Trig.Cos(angN - 16), y3b = y3 + Ld * Trig.Sin(angN - 16);
                        double x4 = x3b + Ld * Trig.Cos(angN - 4), y4 = y3b + Ld * Trig.Sin(angN - 4); //New point 5, RIGHT GAP
                        e2.x = x4 + Ld * Trig.Cos(angN + 2); e2.y = y4 + Ld * Trig.Sin(angN + 2); // FINAL END POINT REPLACEMENT
                        int ang1 = Ang.Trans(angN + 8);
                        int ang2 = Ang.Trans(angN + 2);
                        int ang3 = Ang.Trans(angN + 2);
                        int ang4 = Ang.Trans(angN - 10);
                        int ang3b = Ang.Trans(angN - 16);
                        int ang5 = Ang.Trans(angN - 4);
                        int ang6 = Ang.Trans(angN + 2);
                        GenPoint2 p1 = new GenPoint2(x1, y1, 1, ang1), p2 = new GenPoint2(x1b, y1b, 2, ang2), p3 = new GenPoint2(x2, y2, 2, ang3),
                            p4 = new GenPoint2(x3, y3, 2, ang4), p5 = new GenPoint2(x3b, y3b, 1, ang3b), p6 = new GenPoint2(x4, y4, 1, ang5); //Creates Point GenClasses
                        e2.d = 2; //changing d to not 1
                        e1.d = 0;
                        e2.angle = ang6;
                        nextGen.Add(p1); nextGen.Add(p2); nextGen.Add(p3); nextGen.Add(p4); nextGen.Add(p5); nextGen.Add(p6); nextGen.Add(e2); //Adds Points in to nextGen   
                        break;
                    }
                // Other tags copy the end point with d set to 0 and its angle kept.
                default:
                    {
                        GenPoint2 e = endPnt;
                        e.d = 0;
                        nextGen.Add(e);
                        break;
                    }
            }
        }

        /// <summary>
        /// Copies the coordinates in order into a PointCollection; DrawGeometry uses Corrector
        /// instead.
        /// </summary>
        PointCollection GenCoords(List<GenPoint2> generation)
        {
            PointCollection pcol = new PointCollection();
            for (int x = 0; x < generation.Count(); x++)
            {
                Point p = new Point(generation[x].x, generation[x].y); //Makes a point from the genPoints x and y ordered pairs.
                pcol.Add(p);
            }
            return pcol;
        }

        /// <summary>
        /// Builds the drawn points by dead reckoning. It starts at (150, 350) and, for each later
        /// point, steps mlen1 along that point's stored angle through Tcorr, so the output has as
        /// many points as the generation.
        /// </summary>
        PointCollection Corrector(List<GenPoint2> generation, int iterations)
        {
            PointCollection pcol = new PointCollection();
            pcol.Add(new Point(150, 350));
            // The step shrinks by a factor of 0.35 per iteration: 500 at 0, 175 at 1, and about
            // 61.3 at 2.
            double mlen1 = 500 * Math.Pow(0.35, iterations);
            for (int x = 1; x < generation.Count(); x++)
            {
                // Each step starts from the previously added point, so an offset in one angle
                // shifts every point after it.
                Point par = pcol[x - 1];
                double xt = par.X + mlen1 * Tcorr.Cos(generation[x].angle);
                double yt = par.Y + mlen1 * Tcorr.Sin(generation[x].angle);
                Point corr = new Point(xt, yt);
                pcol.Add(corr);
            }
            return pcol;
        }
    }
}
