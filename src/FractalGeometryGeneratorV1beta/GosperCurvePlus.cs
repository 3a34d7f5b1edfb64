/*
 * Draws a Gosper-style curve on a WPF Canvas by repeatedly replacing each segment of a point list
 * with a seven-step path. DrawGeometry seeds the gen0 field with two end points. Telescope builds
 * every generation from the previous one by feeding consecutive point pairs to Generator, and
 * GenCoords turns the last generation into the Polyline's points. The tag d on a pair's end point
 * picks the path: 1 and 2 choose mirrored step orders, and any other value just copies the end
 * point forward. gen0 is cleared and refilled on each draw, so repeated calls start from the same
 * two points.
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
    class GosperCurvePlus : Fractal
    {
        private string name = "Gosper Curve Try2";
        /// <summary>
        /// Generation 0; Telescope stores this same list as genList[0] and copies its first point
        /// into every later generation.
        /// </summary>
        private List<GenPoint> gen0 = new List<GenPoint>();

        /// <summary>
        /// Read-only in effect: the setter ignores its value, so Name always returns the field's
        /// initial text.
        /// </summary>
        public string Name
        {
            get { return name; }
            set { }
        }
        public override void DrawGeometry(int iterations, Canvas space)
        {
            // Only a warning; drawing still goes ahead for any count.
            if (iterations >= 6)
                MessageBox.Show("Caution: Going above 6 iterations uses a lot of memory. If frozen or crashing, simply end task and start program again. :)", "Fractals");

            // Removes whatever an earlier draw left, so only this curve is shown.
            space.Children.Clear();
            // The start sits 100·√3 ≈ 173.2 below the end and 476 to its left, which gives a first
            // segment about 506.5 long.
            double P1x = 150.0, P1y = 350.0 + 100.0 * Math.Sqrt(3.0), P2x = 626.0, P2y = 350.0;
            GenPoint startPnt = new GenPoint(P1x, P1y, 1); //P1 is d==1;
            GenPoint endPnt = new GenPoint(P2x, P2y, 1); //P2 is d==1
            gen0.Clear();
            gen0.Add(startPnt);
            gen0.Add(endPnt);
            // Lines thin as detail grows: 0.8^iterations is 1 at zero iterations and about 0.33 at
            // five.
            double strokeTh = Math.Pow(0.8, iterations);
            Polyline pregen = new Polyline();
            pregen.Stroke = Brushes.Black;
            pregen.StrokeThickness = strokeTh;

            // Only the last generation is drawn; the earlier ones stay in the array unused here.
            List<GenPoint>[] genList = Telescope(iterations);
            PointCollection pnts = GenCoords(genList[iterations]);
            pregen.Points = pnts; //imports the Points for the geometry polyline.
            space.Children.Add(pregen);


        }

        /// <summary>
        /// Returns iterations+1 lists, where list k+1 is built from list k; with iterations 0 it
        /// returns just gen0.
        /// </summary>
        private List<GenPoint>[] Telescope(int iterations)
        {

            List<GenPoint>[] genList = new List<GenPoint>[iterations + 1];
            genList[0] = gen0;

            for (int x = 1; x < genList.Length; x++)
            {
                // Each new generation starts with the start point, because Generator appends only
                // what follows a pair's start, never the start itself.
                genList[x] = new List<GenPoint>();
                genList[x].Add(gen0[0]);
            }

            for (int x = 0; x < iterations; x++)
            {
                // Pairs overlap: point y+1 ends one pair and starts the next, so n points give n-1
                // Generator calls. For example, gen0's two points with d 1 give one call that adds
                // 8 points, so generation 1 holds 9.
                for (int y = 0; y < (genList[x].Count() - 1); y++)
                {
                    int next = y + 1;
                    List<GenPoint> gex = genList[x];
                    GenPoint sPnt = gex[y];
                    GenPoint ePnt = gex[next];
                    Generator(sPnt, ePnt, genList[x + 1]); //Generates the points between the pair and adds them to nextGen.
                }
            }
            return genList;
        }

        /// <summary>
        /// Appends to nextGen the points that follow startPnt, ending with a recomputed end point,
        /// and picks the step pattern by endPnt.d; startPnt is only read.
        /// </summary>
        void Generator(GenPoint startPnt, GenPoint endPnt, List<GenPoint> nextGen)
        {


            // About 0.379 (sin 80° / sin 60° / 3). Each step length is the segment length times
            // this, so a 506.5-long segment gives steps near 192.
            double f = Math.Sin(80 * Math.PI / 180) / Math.Sin(60 * Math.PI / 180) / 3; //Small point division factor

            switch (endPnt.d) //F block
            {
                // Walks from the start in six steps of length Ld at t+20°, t-40°, t-160°, t-100°,
                // t+20° and t+20°, then takes a shorter Ldd step at t+80°. The walk's end, not the
                // old end point, becomes e2.
                case 1:
                    {
                        GenPoint s = startPnt, e1 = endPnt, e2 = endPnt;
                        double a = e1.x - s.x, b = e1.y - s.y; //dy dx between points.
                        double c = Math.Sqrt(a * a + b * b); //Line Length
                        double Ld = c * f; //L divided
                        double Ldd = 0.95812 * Ld; //Modified L divided to leave gap for next gen. 
                        // Atan2 gives the correct quadrant for every direction; screen y grows
                        // downward.
                        double t = Math.Atan2(b, a); //Theta angle
                        double x = s.x, y = s.y;
                        double x1 = x + Ld * Math.Cos(t + 20 * Math.PI / 180), y1 = y + Ld * Math.Sin(t + 20 * Math.PI / 180); //New point 1
                        double x1b = x1 + Ld * Math.Cos(t - 40 * Math.PI / 180), y1b = y1 + Ld * Math.Sin(t - 40 * Math.PI / 180);
                        double x2 = x1b + Ld * Math.Cos(t - 160 * Math.PI / 180), y2 = y1b + Ld * Math.Sin(t - 160 * Math.PI / 180); //New point 2, LEFT GAP
                        double x3 = x2 + Ld * Math.Cos(t - 100 * Math.PI / 180), y3 = y2 + Ld * Math.Sin(t - 100 * Math.PI / 180); // 3 SEGMENT
                        double x3b = x3 + Ld * Math.Cos(t + 20 * Math.PI / 180), y3b = y3 + Ld * Math.Sin(t + 20 * Math.PI / 180);
                        double x4 = x3b + Ld * Math.Cos(t + 20 * Math.PI / 180), y4 = y3b + Ld * Math.Sin(t + 20 * Math.PI / 180); //New point 5, RIGHT GAP
                        e2.x = x4 + Ldd * Math.Cos(t + 80 * Math.PI / 180); e2.y = y4 + Ldd * Math.Sin(t + 80 * Math.PI / 180); // FINAL END POINT REPLACEMENT
                        // A point's tag decides which pattern the pair ending at that point uses
                        // in the next generation: 1 picks case 1 and 2 picks case 2.
                        GenPoint p1 = new GenPoint(x1, y1, 1), p2 = new GenPoint(x1b, y1b, 2), p3 = new GenPoint(x2, y2, 2), p4 = new GenPoint(x3, y3, 1), p5 = new GenPoint(x3b, y3b, 1), p6 = new GenPoint(x4, y4, 1); //Creates Point GenClasses
                        e2.d = 2; //changing d to not 1
                        // e1 is appended last with d 0, so in the next round the pair ending at it
                        // falls to the default branch and it is only copied.
                        e1.d = 0;
                        nextGen.Add(p1); nextGen.Add(p2); nextGen.Add(p3); nextGen.Add(p4); nextGen.Add(p5); nextGen.Add(p6); nextGen.Add(e2); nextGen.Add(e1); //Adds Points in to nextGen
                        break;
                    }
                // Same as case 1 with the seven steps in reverse order: Ldd at t+80° first, then
                // +20°, +20°, -100°, -160°, -40°, and a final full Ld step at +20°.
                case 2:
                    {
                        GenPoint s = startPnt, e1 = endPnt, e2 = endPnt;
                        double a = e1.x - s.x, b = e1.y - s.y; //dy dx between points.
                        double c = Math.Sqrt(a * a + b * b); //Line Length
                        double Ld = c * f; //L divided
                        double Ldd = 0.95812 * Ld; //Modified L divided to leave gap for next gen. 
                        double t = Math.Atan2(b, a); //Theta angle
                        double x = s.x, y = s.y;
                        double x1 = x + Ldd * Math.Cos(t + 80 * Math.PI / 180), y1 = y + Ldd * Math.Sin(t + 80 * Math.PI / 180); //New point 1
                        double x1b = x1 + Ld * Math.Cos(t + 20 * Math.PI / 180), y1b = y1 + Ld * Math.Sin(t + 20 * Math.PI / 180);
                        double x2 = x1b + Ld * Math.Cos(t + 20 * Math.PI / 180), y2 = y1b + Ld * Math.Sin(t + 20 * Math.PI / 180); //New point 2, LEFT GAP
                        double x3 = x2 + Ld * Math.Cos(t - 100 * Math.PI / 180), y3 = y2 + Ld * Math.Sin(t - 100 * Math.PI / 180); // 4 SEGMENT
                        double x3b = x3 + Ld * Math.Cos(t - 160 * Math.PI / 180), y3b = y3 + Ld * Math.Sin(t - 160 * Math.PI / 180);
                        double x4 = x3b + Ld * Math.Cos(t - 40 * Math.PI / 180), y4 = y3b + Ld * Math.Sin(t - 40 * Math.PI / 180); //New point 5, RIGHT GAP
                        e2.x = x4 + Ld * Math.Cos(t + 20 * Math.PI / 180); e2.y = y4 + Ld * Math.Sin(t + 20 * Math.PI / 180); // FINAL END POINT REPLACEMENT
                        // Unlike case 1, p4 is tagged 2 here.
                        GenPoint p1 = new GenPoint(x1, y1, 1), p2 = new GenPoint(x1b, y1b, 2), p3 = new GenPoint(x2, y2, 2), p4 = new GenPoint(x3, y3, 2), p5 = new GenPoint(x3b, y3b, 1), p6 = new GenPoint(x4, y4, 1); //Creates Point GenClasses
                        e2.d = 2; //changing d to not 1
                        e1.d = 0;
                        nextGen.Add(p1); nextGen.Add(p2); nextGen.Add(p3); nextGen.Add(p4); nextGen.Add(p5); nextGen.Add(p6); nextGen.Add(e2); nextGen.Add(e1); //Adds Points in to nextGen                      
                        break;
                    }
                // Any tag other than 1 or 2 copies the end point with d set to 0, so such a point
                // is carried unchanged into every later generation.
                default:
                    {
                        GenPoint e = endPnt;
                        e.d = 0;
                        nextGen.Add(e);
                        break;
                    }
            }
        }

        /// <summary>
        /// Keeps point order and drops the d tags, since the Polyline needs only coordinates.
        /// </summary>
        PointCollection GenCoords(List<GenPoint> generation)
        {
            PointCollection pcol = new PointCollection();
            for (int x = 0; x < generation.Count(); x++)
            {
                Point p = new Point(generation[x].x, generation[x].y); //Makes a point from the genPoints x and y ordered pairs.
                pcol.Add(p);
            }
            return pcol;
        }
    }
}
