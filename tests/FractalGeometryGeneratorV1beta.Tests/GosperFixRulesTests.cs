/*
 * Checks that Trig gives the cosine and sine of an angle counted in steps of ten degrees, and that
 * Ang.Trans rounds a step up to a multiple of six whose cosine and sine Tcorr gives.
 */
using System;
using Xunit;

namespace FractalGeometryGeneratorV1beta.Tests
{
    public class GosperFixRulesTests
    {
        [Fact]
        public void TrigGivesCosineAndSineOfEveryEvenStepOfTenDegrees()
        {
            for (int step = -34; step <= 34; step += 2)
            {
                // Each step is ten degrees, so step 18 is 180 degrees, or pi radians.
                double radians = step * 10 * Math.PI / 180;
                Assert.Equal(Math.Cos(radians), Trig.Cos(step), 1e-9);
                Assert.Equal(Math.Sin(radians), Trig.Sin(step), 1e-9);
            }
        }

        [Fact]
        public void AngTransPutsEachStepIntoItsSectorWhoseCosineAndSineTcorrGives()
        {
            for (int step = -34; step <= 26; step++)
            {
                int sector = Ang.Trans(step);
                // Ceiling rounds toward positive infinity: step 7 gives 1.17, so sector 12, and
                // step -7 gives -1.17, so sector -6.
                Assert.Equal((int)Math.Ceiling(step / 6.0) * 6, sector);

                double radians = sector * 10 * Math.PI / 180;
                Assert.Equal(Math.Cos(radians), Tcorr.Cos(sector), 1e-9);
                Assert.Equal(Math.Sin(radians), Tcorr.Sin(sector), 1e-9);
            }
        }
    }
}
