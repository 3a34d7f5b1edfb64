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
/// Draws a Sierpinski-style curve. Each generation replaces every segment with three half-length
/// segments, and the tag d on the segment's end point picks the shape.
/// </summary>
class SierpinskiCloner : Fractal
{
    string name = "Sierpinski's Clones";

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
        if (iterations >= 11)
        {MessageBox.Show("Caution: Going above 11 iterations uses a lot of memory. If frozen or crashing, simply end task and start program again. :)", "Fractals");}
        space.Children.Clear();

        // Values to fit within space
        double aX = 120;
        double aY = 420;

        double bX = 620;
        double bY = 420;

        GenPoint start = new GenPoint(aX, aY, 1);
        GenPoint end = new GenPoint(bX, bY, 1);

        // gen0 is a field reused across calls, so it is cleared first. Both base points carry tag
        // 1, so generation 1 applies case 1 to the single segment.
        gen0.Clear();
        gen0.Add(start);
        gen0.Add(end);

        // Calculate how thick the lines must be. 
        double strokeThick = Math.Pow(0.98, iterations);

        // Create the knowledge of a fractal
        Polyline SierpinskiClones = new Polyline();

        // Modify the properties of the knowledge, like appearance.
        SierpinskiClones.Stroke = Brushes.Black;
        // 0.98^iterations stays near 1: about 0.82 at 10 and 0.80 at 11.
        SierpinskiClones.StrokeThickness = strokeThick; 

        // Assign Pre-Computed points list to the knowledge.
        List<GenPoint>[] genArray = Telescope(iterations);

        // Method from chapter 9 for reading into visual frame.
        PointCollection lastGen = GenCoords(genArray[iterations]);
        
        SierpinskiClones.Points = lastGen;

        // Add knowledge to a location where it can be viewed
        space.Children.Add(SierpinskiClones);
    }

    /// <summary>
    /// Returns every generation, not just the last; the caller reads index iterations. iterations
    /// must be 0 or more. Generation n has 3^n segments and 3^n + 1 points, for example 177,148 at
    /// 11.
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
    /// Each case appends two new points and then endPnt. Headings relative to A→B are −60°, +60°, 0
    /// in case 1; +60°, −60°, 0 in case 2; 0, +60°, −60° in case 3; and 0, −60°, +60° in case 4.
    /// One new point is always the midpoint of A→B. A tag outside 1–4 appends nothing, dropping
    /// that end point from the next generation.
    /// </summary>
    private void Generator(GenPoint startPnt, GenPoint endPnt, List<GenPoint> nextGen)
    {
        GenPoint A;
        GenPoint B;
        double deltaX, deltaY, radius, gap, angle, aX, aY;

        // Get next launch points based on IFS using point startPnt.
        switch (endPnt.d) 
            
        {
        case 1:
            A = startPnt;
            B = endPnt;

            deltaX = B.x - A.x;
            deltaY = B.y - A.y;
        
            // determine segment length
            radius = Math.Sqrt((deltaX * deltaX) + (deltaY * deltaY));
        
            // For the base segment (120,420)→(620,420), radius is 500 and gap is 250. Case 1 gives
            // D ≈ (245,203.5), then the midpoint E = (370,420), then (620,420).
            gap = radius / 2;
            
            // calculate angle from endpoint A to endpoint B
            angle = Math.Atan2(deltaY, deltaX);

            // Convert points to doubles
            aX = A.x;
            aY = A.y;
            // Formula for polar coordinates: x = r cos(θ) and y = r sin(θ)
            double cOneX = aX + (gap * Math.Cos(angle + (-Math.PI / 3))); 
            double cOneY = aY + (gap * Math.Sin(angle + (-Math.PI / 3)));

            double cZeroX = cOneX + (gap * Math.Cos(angle + (Math.PI / 3)));
            double cZeroY = cOneY + (gap * Math.Sin(angle + (Math.PI / 3)));
            

            // Converts doubles back into GenPoints
            GenPoint newD = new GenPoint(cOneX, cOneY, 2);
            GenPoint newE = new GenPoint(cZeroX, cZeroY, 3);

            // The tag written to endPnt before it is appended is the one the next generation reads
            // for the segment ending there. Cases 1 and 2 keep the end tag, while cases 3 and 4
            // swap it (3→4, 4→3).
            endPnt.d = 1;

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
        
            gap = radius / 2;
            
            // calculate angle from endpoint A to endpoint B
            angle = Math.Atan2(deltaY, deltaX);

            // Convert points to doubles
            aX = A.x;
            aY = A.y;
            // Formula for polar coordinates: x = r cos(θ) and y = r sin(θ)
            cZeroX = aX + (gap * Math.Cos(angle + (Math.PI / 3))); 
            cZeroY = aY + (gap * Math.Sin(angle + (Math.PI / 3)));

            double cTwoX = cZeroX + (gap * Math.Cos(angle + (-Math.PI / 3)));
            double cTwoY = cZeroY + (gap * Math.Sin(angle + (-Math.PI / 3)));

            // Converts doubles back into GenPoints
            newD = new GenPoint(cZeroX, cZeroY, 1); 
            GenPoint newF = new GenPoint(cTwoX, cTwoY, 4);
            
            endPnt.d = 2;

            // Add points to the next generation
            nextGen.Add(newD);
            nextGen.Add(newF);
            nextGen.Add(endPnt);
            break;

        case 3:
            A = startPnt;
            B = endPnt;

            deltaX = B.x - A.x;
            deltaY = B.y - A.y;
        
            // determine segment length
            radius = Math.Sqrt((deltaX * deltaX) + (deltaY * deltaY));
        
            gap = radius / 2;
            
            // calculate angle from endpoint A to endpoint B
            angle = Math.Atan2(deltaY, deltaX);

            // Convert points to doubles
            aX = A.x;
            aY = A.y;
            // Formula for polar coordinates: x = r cos(θ) and y = r sin(θ)
            cZeroX = aX + (gap * Math.Cos(angle + 0)); 
            cZeroY = aY + (gap * Math.Sin(angle + 0));

            double cThreeX = cZeroX + (gap * Math.Cos(angle + (Math.PI / 3)));
            double cThreeY = cZeroY + (gap * Math.Sin(angle + (Math.PI / 3)));

            // Converts doubles back into GenPoints
            GenPoint newH = new GenPoint(cZeroX, cZeroY, 3); 
            GenPoint newA = new GenPoint(cThreeX, cThreeY, 1);
            
            endPnt.d = 4;

            // Add points to the next generation
            nextGen.Add(newH);
            nextGen.Add(newA);
            nextGen.Add(endPnt);
            break;

        case 4:
            A = startPnt;
            B = endPnt;

            deltaX = B.x - A.x;
            deltaY = B.y - A.y;

            // determine segment length
            radius = Math.Sqrt((deltaX * deltaX) + (deltaY * deltaY));
        
            gap = radius / 2;
            
            // calculate angle from endpoint A to endpoint B
            angle = Math.Atan2(deltaY, deltaX);

            // Convert points to doubles
            aX = A.x;
            aY = A.y;
            
            cZeroX = aX + (gap * Math.Cos(angle + 0)); 
            cZeroY = aY + (gap * Math.Sin(angle + 0));

            cTwoX = cZeroX + (gap * Math.Cos(angle + (-Math.PI / 3)));
            cTwoY = cZeroY + (gap * Math.Sin(angle + (-Math.PI / 3)));

            // Converts doubles back into GenPoints
            newH = new GenPoint(cZeroX, cZeroY, 4); 
            newF = new GenPoint(cTwoX, cTwoY, 2);
            
            endPnt.d = 3;
            // Add points to the next generation
            nextGen.Add(newH);
            nextGen.Add(newF);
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
