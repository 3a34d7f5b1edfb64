/*
 * Draws a Gosper-style curve on a WPF canvas as a single Polyline. DrawGeometry seeds the shared
 * gen0 list with a two-point segment and asks Telescope for every generation up to the requested
 * depth. Telescope builds each generation by handing every consecutive point pair of the previous
 * one to Generator, which appends that segment's seven-step replacement. Generator picks the step
 * pattern from the tag on the segment's end point and writes new tags, so the tags steer the next
 * pass. GenCoords then strips the tags from the last generation to get the Polyline's points.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;
using System.Windows.Media;

namespace FractalGeometryGeneratorV1beta
{
    class Gosper0Curve : Fractal
    {
        private string name = "Gosper Curve Try1";
        /// <summary>
        /// Holds the two seed points and is cleared and refilled on every draw; Telescope uses this
        /// same list as generation 0.
        /// </summary>
        private List<GenPoint> gen0 = new List<GenPoint>();
        /// <summary>
        /// Always returns the fixed display text; the setter body is empty, so assignments are
        /// discarded.
        /// </summary>
        public string Name
        {
            get { return name; }
            set
            {
            }
        }
        /// <summary>
        /// Replaces everything on the canvas with one curve; with 0 iterations the straight seed
        /// segment is drawn.
        /// </summary>
        public override void DrawGeometry(int iterations, Canvas space)
        {
            // The box only informs, and drawing continues once it is dismissed. Each pass turns
            // one segment into seven, so n iterations give 7^n + 1 points, e.g. 117,650 points at
            // 6.
            if (iterations >= 6) MessageBox.Show("Caution: Going above 6 iterations uses a lot of memory. If frozen or crashing, simply end task and start program again. :)", "Fractals");
            space.Children.Clear();

            double X1, X2, Y1, Y2;
            X1 = 150;
            // The seed ends lie 500 apart horizontally and 100√3 ≈ 173.2 apart vertically, so the
            // seed segment is about 529.2 long.
            Y1 = 350 + 100 *Math.Sqrt(3d);
            X2 = 650;
            Y2 = 350;
            // Both seed points carry tag 1, so the first pass runs case 1 of Generator on the only
            // segment.
            GenPoint a = new GenPoint(X1, Y1, 1);
            GenPoint b = new GenPoint(X2, Y2, 1);
            gen0.Clear();
            gen0.Add(a);
            gen0.Add(b);
            // Lines thin as detail grows: 0.8^n gives 1 at 0 iterations and about 0.26 at 6.
            double strokeWidth = Math.Pow(0.8, iterations);

            Polyline myGosper0Curve = new Polyline();
            myGosper0Curve.Stroke = Brushes.Black;
            myGosper0Curve.StrokeThickness = strokeWidth;

            List<GenPoint>[] genArray = Telescope(iterations);
            PointCollection toSubmit = GenCoords(genArray[iterations]);

            myGosper0Curve.Points = toSubmit;

            space.Children.Add(myGosper0Curve);

        }
            /// <summary>
            /// Returns every generation from 0 to iterations, though DrawGeometry only draws the
            /// last. Generator appends only the points after a segment's start, so each later
            /// generation is seeded with the first seed point before any segment is added.
            /// </summary>
            private List<GenPoint>[] Telescope(int iterations)
            {
                List<GenPoint>[] allGenerations = new List<GenPoint>[iterations + 1];
                allGenerations[0] = gen0;

                for (int i = 1; i < allGenerations.Length; i++)
                {
                    allGenerations[i] = new List<GenPoint>();
                    allGenerations[i].Add(gen0[0]);
                }

                // Generations are built in ascending order because each one reads the previous
                // generation, which must already be complete.
                for (int telescope = 0; telescope < iterations; telescope++)
                {
                    // A generation of k points has k - 1 segments, each joining a point to the
                    // next one.
                    for (int nextPnt = 0; nextPnt < allGenerations[telescope].Count() - 1; nextPnt++)
                    {
                        int endpntIndex = nextPnt + 1;

                        List<GenPoint> currentGen = allGenerations[telescope];
                        GenPoint startPnt = currentGen[nextPnt];
                        GenPoint endPnt = currentGen[endpntIndex];

                        Generator(startPnt, endPnt, allGenerations[telescope + 1]);
                    }
                }

                return allGenerations;
            }
            /// <summary>
            /// Appends the points that replace one segment to nextGen, leaving out the start point,
            /// which is already there. The end point's tag picks the step pattern.
            /// </summary>
            private void Generator(GenPoint startPnt, GenPoint endPnt, List<GenPoint> nextGen)
            {
                // Works out to about (0.9848 / 0.8660) / 3 ≈ 0.379, so each of the seven steps is
                // roughly 0.379 of the segment's length.
                double areaScale = 1d/3d * (Math.Sin(80d/180d *Math.PI)/Math.Sin(1d/3d * Math.PI)); //gen1area/gen2area
                // Tags 1 and 2 select two step sequences that mirror each other; any other tag
                // copies the segment unchanged.
                switch (endPnt.d)
                {
                    case 1:
                        {
                            GenPoint p0 = startPnt;
                            GenPoint p4 = endPnt;

                            double dx = p4.x - p0.x;
                            double dy = p4.y - p0.y;
                            double d = Math.Sqrt(dx * dx + dy * dy);

                            // For the seed segment, d ≈ 529.2, so gap ≈ 200.6.
                            double gap = d * areaScale;
                            //Gap is the new line length
                            double angle = 0d; // Angle is the supposed angle of the centered line, except when it is adjusted for the relative depth of layers

                            // The small offset is added when dx and dy have the same sign and
                            // subtracted otherwise. When dx or dy is exactly 0, angle stays 0. For
                            // the seed (dx = 500, dy ≈ -173.2), angle ≈ -0.3335 - 0.0156 ≈ -0.349
                            // rad.
                            if (dy > 0)
                            {
                                if (dx > 0) angle = Math.Atan2(dy, dx) + 0.01559268;
                                if (dx < 0) angle = Math.Atan2(dy, dx) - 0.01559268;
                            }
                            else
                            {
                                if (dy < 0) 
                                {
                                    if (dx > 0) angle = Math.Atan2(dy, dx) - 0.01559268;
                                    if (dx < 0) angle = Math.Atan2(dy, dx) + 0.01559268;
                                }
                            }

                            double x0 = p0.x;
                            double y0 = p0.y;

                            // Seven steps of length gap follow, turned from angle by +20°, -40°,
                            // -160°, -100°, +20°, +20° and +80°.
                            double x1 = x0 + gap * Math.Cos(angle + Math.PI / 9d);
                            double y1 = y0 + gap * Math.Sin(angle + Math.PI / 9d);

                            double x2 = x1 + gap * Math.Cos(angle - 2d / 9d * Math.PI);
                            double y2 = y1 + gap * Math.Sin(angle - 2d / 9d * Math.PI);

                            double x3 = x2 + gap * Math.Cos(angle - 8d/9d*Math.PI);
                            double y3 = y2 + gap * Math.Sin(angle - 8d/9d*Math.PI);

                            double x4 = x3 + gap * Math.Cos(angle - 5d/9d*Math.PI);
                            double y4 = y3 + gap * Math.Sin(angle - 5d/9d*Math.PI);

                            double x5 = x4 + gap * Math.Cos(angle + Math.PI / 9d);
                            double y5 = y4 + gap * Math.Sin(angle + Math.PI / 9d);

                            double x7 = x5 + gap * Math.Cos(angle + Math.PI / 9d);
                            double y7 = y5 + gap * Math.Sin(angle + Math.PI / 9d);

                            // endPnt is a struct copy, so changing it leaves the previous
                            // generation alone. The end point that gets appended is where the walk
                            // stops, not the input end point.
                            endPnt.x = x7 + gap * Math.Cos(angle + 4d / 9d * Math.PI);
                            endPnt.y = y7 + gap * Math.Sin(angle + 4d / 9d * Math.PI);

                            // The new tags are 1, 2, 2, 1, 1, 1 and 2 on the end, and they decide
                            // whether each new segment takes case 1 or case 2 on the next pass.
                            GenPoint pnt1 = new GenPoint(x1, y1, 1);
                            GenPoint pnt2 = new GenPoint(x2, y2, 2);
                            GenPoint pnt3 = new GenPoint(x3, y3, 2);
                            GenPoint pnt4 = new GenPoint(x4, y4, 1);
                            GenPoint pnt5 = new GenPoint(x5, y5, 1);
                            GenPoint pnt6 = new GenPoint(x7, y7, 1);
                            endPnt.d = 2;
                            nextGen.Add(pnt1);
                            nextGen.Add(pnt2);
                            nextGen.Add(pnt3);
                            nextGen.Add(pnt4);
                            nextGen.Add(pnt5);
                            nextGen.Add(pnt6);
                            nextGen.Add(endPnt);

                            break;
                        }

                    // Uses the same seven headings as case 1 in reverse order (+80°, +20°, +20°,
                    // -100°, -160°, -40°, +20°). Here the tags are 1, 2, 2, 2, 1, 1, with 2 on the
                    // end.
                    case 2:
                        {
                            GenPoint p0 = startPnt;
                            GenPoint p4 = endPnt;

                            double dx = p4.x - p0.x;
                            double dy = p4.y - p0.y;
                            double d = Math.Sqrt(dx * dx + dy * dy);

                            double gap = d * areaScale;
                            //Gap is the new line length
                            double angle = 0d; // Angle is the supposed angle of the centered line, except when it is adjusted for the relative depth of layers

                            if (dy > 0)
                            {
                                if (dx > 0) angle = Math.Atan2(dy, dx) + 0.01559268;
                                if (dx < 0) angle = Math.Atan2(dy, dx) - 0.01559268;
                            }
                            else
                            {
                                if (dy < 0)
                                {
                                    if (dx > 0) angle = Math.Atan2(dy, dx) - 0.01559268;
                                    if (dx < 0) angle = Math.Atan2(dy, dx) + 0.01559268;
                                }
                            }

                            double x0 = p0.x;
                            double y0 = p0.y;

                            double x1 = x0 + gap * Math.Cos(angle + 4d / 9d * Math.PI);
                            double y1 = y0 + gap * Math.Sin(angle + 4d / 9d * Math.PI);

                            double x2 = x1 + gap * Math.Cos(angle + Math.PI / 9d);
                            double y2 = y1 + gap * Math.Sin(angle + Math.PI / 9d);

                            double x3 = x2 + gap * Math.Cos(angle + Math.PI / 9d);
                            double y3 = y2 + gap * Math.Sin(angle + Math.PI / 9d);

                            double x4 = x3 + gap * Math.Cos(angle - 5d / 9d * Math.PI);
                            double y4 = y3 + gap * Math.Sin(angle - 5d / 9d * Math.PI);

                            double x5 = x4 + gap * Math.Cos(angle - 8d / 9d * Math.PI);
                            double y5 = y4 + gap * Math.Sin(angle - 8d / 9d * Math.PI);

                            double x7 = x5 + gap * Math.Cos(angle - 2d / 9d * Math.PI);
                            double y7 = y5 + gap * Math.Sin(angle - 2d / 9d * Math.PI);

                            endPnt.x = x7 + gap * Math.Cos(angle + Math.PI / 9d);
                            endPnt.y = y7 + gap * Math.Sin(angle + Math.PI / 9d);

                            GenPoint pnt1 = new GenPoint(x1, y1, 1);
                            GenPoint pnt2 = new GenPoint(x2, y2, 2);
                            GenPoint pnt3 = new GenPoint(x3, y3, 2);
                            GenPoint pnt4 = new GenPoint(x4, y4, 2);
                            GenPoint pnt5 = new GenPoint(x5, y5, 1);
                            GenPoint pnt6 = new GenPoint(x7, y7, 1);
                            endPnt.d = 2;
                            nextGen.Add(pnt1);
                            nextGen.Add(pnt2);
                            nextGen.Add(pnt3);
                            nextGen.Add(pnt4);
                            nextGen.Add(pnt5);
                            nextGen.Add(pnt6);
                            nextGen.Add(endPnt);

                            break;
                        }
                        // Copies only the end point and sets its tag to 0; a tag of 0 lands here
                        // again, so the segment stays straight in every later generation.
                        default:
                        {
                            GenPoint pnt1 = endPnt;
                            pnt1.d = 0;
                            nextGen.Add(pnt1);
                            break;
                        }
                }

            }
            /// <summary>
            /// Copies x and y in list order and drops the tags, so the Polyline follows the
            /// generated path point by point.
            /// </summary>
            private PointCollection GenCoords(List<GenPoint> generation)
            {
                PointCollection toOutput = new PointCollection();

                for (int i = 0; i < generation.Count(); i++)
                {
                    Point pnt1 = new Point(generation[i].x, generation[i].y);
                    toOutput.Add(pnt1);
                }

                return toOutput;
            }
        }
    }
