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
/// Draws a Sierpinski arrowhead-style curve on a path that runs down from (360,40) to (360,590) and
/// back.
/// </summary>
class SierpinskiFun1 : Fractal
{
    string name = "Sierpinski's Family Fun 1";

    public string Name 
    {
        get => name; 
        // The setter discards any value, so Name always returns the name field.
        set {} 
    }

    List<GenPoint> gen0 = new List<GenPoint>();

    public override void DrawGeometry(int iterations, Canvas space)
    {       
        // Setup
        if (iterations >= 10)
        {MessageBox.Show("Caution: Going above 10 iterations uses a lot of memory. If frozen or crashing, simply end task and start program again. :)", "Fractals");}
        space.Children.Clear();

        // Values to fit within space
        double aX = 360;
        double aY = 40;

        double bX = 360;
        double bY = 590;

        GenPoint start = new GenPoint(aX, aY, 1);
        GenPoint end = new GenPoint(bX, bY, 1);

        gen0.Clear();
        gen0.Add(start);
        gen0.Add(end);
        // start is added a second time so the path returns to its first point. That gives two
        // segments, both ending on tag 1.
        gen0.Add(start);

        // Calculate how thick the lines must be. 
        double strokeThick = Math.Pow(0.84, iterations);

        // Create the knowledge of a fractal
        Polyline SierpinskiFun1 = new Polyline();

        // Modify the properties of the knowledge, like appearance.
        SierpinskiFun1.Stroke = Brushes.Blue;
        // 0.84^iterations gives about 0.50 at 4 and 0.17 at 10.
        SierpinskiFun1.StrokeThickness = strokeThick; 

        // Assign Pre-Computed points list to the knowledge.
        List<GenPoint>[] genArray = Telescope(iterations);

        // Method from chapter 9 for reading into visual frame.
        PointCollection lastGen = GenCoords(genArray[iterations]);
        
        SierpinskiFun1.Points = lastGen;

        // Add knowledge to a location where it can be viewed
        space.Children.Add(SierpinskiFun1);
    }

    /// <summary>
    /// iterations must be 0 or more. Generation n has 2·3^n segments and 2·3^n + 1 points, for
    /// example 118,099 at 10.
    /// </summary>
    protected List<GenPoint>[] Telescope(int iterations)
    {
        List<GenPoint>[] ListGen = new List<GenPoint>[iterations + 1];
        
        ListGen[0] = gen0;

        for (int i = 1; i < ListGen.Length; ++i)
        {
            ListGen[i] = new List<GenPoint>();
            // Generator never emits a segment's start point, so each generation is seeded with the
            // shared first point.
            ListGen[i].Add(gen0[0]);
        }
        
        for (int i = 0; i < iterations;  ++i)
        {
            for (int j = 0; j < ListGen[i].Count()- 1; ++j)
            {
                int k = j + 1;

                List<GenPoint> thisLg = ListGen[i];

                GenPoint startPnt = thisLg[j];
                GenPoint endPnt = thisLg[k];

                Generator(startPnt, endPnt, ListGen[i + 1]);
            }
        }

        return ListGen;
    }

    /// <summary>
    /// Replaces A→B with three half-length segments. The headings are −60°, 0, +60° in case 1 and
    /// +60°, 0, −60° in case 2. Every point a case appends gets one tag, 2 from case 1 and 1 from
    /// case 2, so even generations all use case 1 and odd ones case 2. Any other tag appends
    /// nothing.
    /// </summary>
    private void Generator(GenPoint startPnt, GenPoint endPnt, List<GenPoint> nextGen)
    {
        GenPoint A;
        GenPoint B;

        switch (endPnt.d) 

        {
        case 1:
            A = startPnt;
            B = endPnt;
            // On the first segment, radius is 550, halfGen is 275 and angle is π/2, giving
            // (598.2,177.5), (598.2,452.5) and then (360,590). On the return segment, angle is
            // −π/2, giving (121.8,452.5), (121.8,177.5) and then (360,40).
            double deltaX = B.x - A.x;
            double deltaY = B.y - A.y;
            
            // determine segment length
            double radius = Math.Sqrt((deltaX * deltaX) + (deltaY * deltaY));
            
            // determine radius of circle
            double halfGen = radius / 2;

            // calculate angle from endpoint A to endpoint B
            double angle = Math.Atan2(deltaY, deltaX);

            // Convert points to doubles
            double aX = A.x;
            double aY = A.y;

            // Formula for polar coordinates: x = r cos(θ) and y = r sin(θ)
            double laneTwoX = aX + (halfGen * Math.Cos(angle + (-Math.PI / 3))); 
            double laneTwoY = aY + (halfGen * Math.Sin(angle + (-Math.PI / 3)));

            double cZeroX = laneTwoX + (halfGen * Math.Cos(angle + 0));
            double cZeroY = laneTwoY + (halfGen * Math.Sin(angle + 0));
            

            // Converts doubles back into GenPoints
            GenPoint newD = new GenPoint(laneTwoX, laneTwoY, 2);
            GenPoint newE = new GenPoint(cZeroX, cZeroY, 2);


            endPnt.d = 2;
            // Add points to the next generation
            nextGen.Add(newD);
            nextGen.Add(newE);
            nextGen.Add(endPnt);
            break;

        case 2:
            A = startPnt;
            B = endPnt;
            deltaX = B.x - A.x;
            deltaY = B.y - A.y;
            
            // determine segment length
            radius = Math.Sqrt((deltaX * deltaX) + (deltaY * deltaY));
            
            // determine radius of circle
            halfGen = radius / 2;

            // calculate angle from endpoint A to endpoint B
            angle = Math.Atan2(deltaY, deltaX);

            // Convert points to doubles
            aX = A.x;
            aY = A.y;

            // Formula for polar coordinates: x = r cos(θ) and y = r sin(θ)
            double laneZeroX = aX + (halfGen * Math.Cos(angle + (Math.PI / 3))); 
            double laneZeroY = aY + (halfGen * Math.Sin(angle + (Math.PI / 3)));

            cZeroX = laneZeroX + (halfGen * Math.Cos(angle + 0));
            cZeroY = laneZeroY + (halfGen * Math.Sin(angle + 0));

            newD = new GenPoint(laneZeroX, laneZeroY, 1);
            newE = new GenPoint(cZeroX, cZeroY, 1);

            endPnt.d = 1;
            
            // Add points to the next generation
            nextGen.Add(newD);
            nextGen.Add(newE);
            nextGen.Add(endPnt);
            break;
        }
    }


    /// <summary>
    /// Copies only x and y, so tags are not passed to the Polyline.
    /// </summary>
    private PointCollection GenCoords(List<GenPoint> generation)
    {
        PointCollection pointGen = new PointCollection();

        for (int i = 0; i < generation.Count(); ++i)
        {
            Point temp = new Point(generation[i].x, generation[i].y);
            pointGen.Add(temp);
        }
        return pointGen;
    }

}
}
