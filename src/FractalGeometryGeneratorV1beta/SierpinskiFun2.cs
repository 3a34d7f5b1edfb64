/*
 * Draws a single polyline fractal on a WPF Canvas by repeatedly replacing every segment of a point
 * list with six segments, each a third of its length. DrawGeometry resets the shared gen0 field to
 * a horizontal base segment. Telescope then builds one list per generation by passing each
 * consecutive pair of the previous list to Generator, and GenCoords turns the last list into
 * canvas points. Each GenPoint carries a d tag of 1 or 2 that picks which side of its incoming
 * segment the detour bends to. Generator rewrites these tags on the points it emits, so later
 * generations mix both sides.
 */
using System;
using System.Windows.Controls;
using System.Windows.Media;
using System.Collections.Generic;
using System.Windows.Shapes;
using System.Windows;
using System.Linq;

namespace FractalGeometryGeneratorV1beta
{
    class SierpinskiFun2 : Fractal
    {
        /// <summary>
        /// Returned by Name; the Name setter discards any value, so this text never changes.
        /// </summary>
        string name = "Sierpinski's Family Fun 2";
        /// <summary>
        /// Generation 0, refilled by every DrawGeometry call and read by Telescope, so Telescope
        /// works only after DrawGeometry has set its two points.
        /// </summary>
        List<GenPoint> gen0 = new List<GenPoint>();

        public string Name
        {
            get { return name; }
            set { }
        }
        public override void DrawGeometry(int iterations, Canvas space)
        {
            // Each pass multiplies the segment count by six, so 7 iterations gives 6^7 = 279,936
            // segments, and Telescope keeps every earlier generation as well. The box is modal, so
            // drawing starts only after it is closed.
            if (iterations >= 7)
                            MessageBox.Show("Caution: Going above 7 iterations uses a lot of memory. If frozen or crashing, simply end task and start program again. :)", "Fractals");
            // Each call replaces whatever the canvas held before.
            space.Children.Clear();

            double x = 120, y = 200, X = 620, Y = 200;

            // The end point is tagged 2, so the first Generator call takes the case 2 branch.
            GenPoint start = new GenPoint(x, y, 1), end = new GenPoint(X, Y, 2);
            // gen0 is reused across calls; clearing it keeps gen0[0] and gen0[1] as exactly this
            // base segment.
            gen0.Clear();
            gen0.Add(start);
            gen0.Add(end);

            // Lines thin as detail grows, e.g. 0.9^7 ≈ 0.478 at 7 iterations.
            double thickness = Math.Pow(0.9, iterations);
            Polyline curve = new Polyline();
            curve.Stroke = Brushes.Black;
            curve.StrokeThickness =  thickness;
            // With 0 iterations only gen0 exists, and the straight base line is drawn.
            List<GenPoint>[] generations = Telescope(iterations);
            PointCollection points = GenCoords(generations[iterations]);
            curve.Points = points;
            space.Children.Add(curve);
        }
        /// <summary>
        /// Returns generations 0 to iterations, where index k holds 6^k + 1 points. Each later list
        /// starts with gen0[0], and every Generator call appends only the points after its
        /// segment's start, so consecutive calls join without duplicating shared endpoints.
        /// </summary>
        protected List<GenPoint>[] Telescope(int iterations) //Telescoping
        {
            List<GenPoint>[] generations = new List<GenPoint>[iterations + 1];
            generations[0] = gen0;
            for(int k = 1; k < generations.Length; k++)
            {
                generations[k] = new List<GenPoint>();
                // The start point is added once here because Generator never emits a segment's
                // start point.
                generations[k].Add(gen0[0]);
            }
            for (int genNum = 0; genNum < iterations; genNum++)
            {
                // Pairs t and t+1 cover every segment of the previous generation in order, and
                // appending in that order keeps the path continuous.
                for (int t = 0; t < generations[genNum].Count() - 1; t++)
                {
                    int pos = t + 1;
                    List<GenPoint> prevGen = generations[genNum];
                    GenPoint startPnt = prevGen[t];
                    GenPoint endPnt = prevGen[pos];
                    Generator(startPnt, endPnt, generations[genNum + 1]);
                }
            }
            return generations;
        }
        /// <summary>
        /// Appends five new interior points of segment startPnt→endPnt and then endPnt itself.
        /// endPnt.d selects the branch; a tag other than 1 or 2 appends nothing for that segment.
        /// </summary>
        void Generator(GenPoint startPnt, GenPoint endPnt, List<GenPoint> nextGen)
        {
            switch (endPnt.d)
            {
                case 1:
                    GenPoint A, B;
                    A = startPnt;
                    B = endPnt;
                    double dx, dy, d;
                    dx = B.x - A.x; dy = B.y - A.y;
                    d = Math.Sqrt(dx * dx + dy * dy) / 3; // setting of 'base' length
                    double angle = Math.Atan2(dy, dx);   // angle of dog's walk
                    double Ax, Ay, midC1x, midC1y, C1x, C1y, C2x, C2y, C3x, C3y, C4x, C4y;
                    Ax = A.x; Ay = A.y;

                    // midC1 lies one third of the way along AB; the zero multiple of π/6 leaves
                    // the heading unchanged.
                    midC1x = Ax + d * Math.Cos(angle + 0 * Math.PI / 6);
                    midC1y = Ay + d * Math.Sin(angle + 0 * Math.PI / 6);
                    // A turn of −4π/6 puts C1 on the smaller-y side when AB points toward +x. C2
                    // and C3 then run parallel to AB, and the +4π/6 turn to C4 lands back on AB at
                    // two thirds of its length, because the five steps sum to 2d along AB.
                    C1x = midC1x + d * Math.Cos(angle - 4 * Math.PI / 6);
                    C1y = midC1y + d * Math.Sin(angle - 4 * Math.PI / 6);

                    C2x = C1x + d * Math.Cos(angle - 0 * Math.PI / 6);
                    C2y = C1y + d * Math.Sin(angle - 0 * Math.PI / 6);
                    C3x = C2x + d * Math.Cos(angle + 0 * Math.PI / 6);
                    C3y = C2y + d * Math.Sin(angle + 0 * Math.PI / 6);

                    C4x = C3x + d * Math.Cos(angle + 4 * Math.PI / 6);
                    C4y = C3y + d * Math.Sin(angle + 4 * Math.PI / 6);

                    // A point's tag decides which branch the segment ending at it uses in the next
                    // generation.
                    GenPoint midC1 = new GenPoint(midC1x, midC1y, 2);
                    GenPoint C1 = new GenPoint(C1x, C1y, 1);
                    GenPoint C2 = new GenPoint(C2x, C2y, 2);
                    GenPoint C3 = new GenPoint(C3x, C3y, 2);
                    GenPoint C4 = new GenPoint(C4x, C4y, 1);
                    // B's tag is set before B is appended, so B's incoming segment bends to the
                    // case 2 side next pass.
                    B.d = 2;
                    nextGen.Add(midC1);
                    nextGen.Add(C1);
                    nextGen.Add(C2);
                    nextGen.Add(C3);
                    nextGen.Add(C4);
                    nextGen.Add(B);
                    break;
                // First pass traced: A=(120,200), B=(620,200), d≈166.67 and angle 0 give
                // (286.67,200), (203.33,344.34), (370,344.34), (536.67,344.34), (453.33,200) and
                // then B. The detour lies on the larger-y side, mirroring case 1.
                case 2:
                    A = startPnt;
                    B = endPnt;
                    dx = B.x - A.x; dy = B.y - A.y;
                    d = Math.Sqrt(dx * dx + dy * dy) / 3; // setting of 'base' length
                    angle = Math.Atan2(dy, dx);       // angle of dog's walk

                    Ax = A.x; Ay = A.y;

                    midC1x = Ax + d * Math.Cos(angle + 0 * Math.PI / 6);
                    midC1y = Ay + d * Math.Sin(angle + 0 * Math.PI / 6);
                    C1x = midC1x + d * Math.Cos(angle + 4 * Math.PI / 6);
                    C1y = midC1y + d * Math.Sin(angle + 4 * Math.PI / 6);

                    C2x = C1x + d * Math.Cos(angle - 0 * Math.PI / 6);
                    C2y = C1y + d * Math.Sin(angle - 0 * Math.PI / 6);
                    C3x = C2x + d * Math.Cos(angle + 0 * Math.PI / 6);
                    C3y = C2y + d * Math.Sin(angle + 0 * Math.PI / 6);

                    C4x = C3x + d * Math.Cos(angle - 4 * Math.PI / 6);
                    C4y = C3y + d * Math.Sin(angle - 4 * Math.PI / 6);

                    // Each tag is the opposite of the one case 1 gives the point in the same
                    // position.
                    midC1 = new GenPoint(midC1x, midC1y, 1);
                    C1 = new GenPoint(C1x, C1y, 2);
                    C2 = new GenPoint(C2x, C2y, 1);
                    C3 = new GenPoint(C3x, C3y, 1);
                    C4 = new GenPoint(C4x, C4y, 2);
                    B.d = 1;
                    nextGen.Add(midC1);
                    nextGen.Add(C1);
                    nextGen.Add(C2);
                    nextGen.Add(C3);
                    nextGen.Add(C4);
                    nextGen.Add(B);

                    break;

            }
        }
        /// <summary>
        /// Copies x and y of each GenPoint, in order, into a new PointCollection; the d tags are
        /// dropped.
        /// </summary>
        PointCollection GenCoords(List<GenPoint> generation)
        {
            PointCollection points = new PointCollection();
            for (int n = 0; n < generation.Count(); n++)
            {
                Point genCoord = new Point(generation[n].x, generation[n].y);
                points.Add(genCoord);
            }
            return points;

        }
    }
}
