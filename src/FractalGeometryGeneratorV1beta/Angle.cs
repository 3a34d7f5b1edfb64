/*
 * Maps an integer direction onto a grid of multiples of 6. For inputs from -34 to 30 it returns
 * the smallest multiple of 6 not below the input, and any other input gives 0. GosperFix calls it
 * on step directions to tag each generated point with a snapped direction.
 */
namespace FractalGeometryGeneratorV1beta
{
    public static class Ang
    {
        /// <summary>
        /// There is no wrap-around, so 31 and -35 both fall to a default branch and return 0 rather
        /// than a nearby multiple.
        /// </summary>
        public static int Trans(int angle)
        {
            // Zero goes to the second switch, where it maps to 0 just as -1 to -5 do.
            if (angle > 0)
            {
                switch (angle)
                {
                    // Values 1 to 6 round up to 6, so 4 gives 6; each later block of six does the
                    // same, so 7 gives 12 and 30 stays 30.
                    case 1:
                    case 2:
                    case 3:
                    case 4:
                    case 5:
                    case 6:
                        return 6;
                    case 7:
                    case 8:
                    case 9:
                    case 10:
                    case 11:
                    case 12:
                        return 12;
                    case 13:
                    case 14:
                    case 15:
                    case 16:
                    case 17:
                    case 18:
                        return 18;
                    case 19:
                    case 20:
                    case 21:
                    case 22:
                    case 23:
                    case 24:
                        return 24;
                    case 25:
                    case 26:
                    case 27:
                    case 28:
                    case 29:
                    case 30:
                        return 30;
                    // Anything above 30 lands here.
                    default:
                        return 0;
                }
            }
            else
            {
                switch (angle)
                {
                    // Negative inputs also round up toward zero: -5 gives 0, -7 gives -6 and -12
                    // stays -12.
                    case -5:
                    case -4:
                    case -3:
                    case -2:
                    case -1:
                    case 0:
                        return 0;
                    case -11:
                    case -10:
                    case -9:
                    case -8:
                    case -7:
                    case -6:
                        return -6;
                    case -17:
                    case -16:
                    case -15:
                    case -14:
                    case -13:
                    case -12:
                        return -12;
                    case -23:
                    case -22:
                    case -21:
                    case -20:
                    case -19:
                    case -18:
                        return -18;
                    case -29:
                    case -28:
                    case -27:
                    case -26:
                    case -25:
                    case -24:
                        return -24;
                    // This last block spans only five values, -34 to -30, and all of them give
                    // -30.
                    case -34:
                    case -33:
                    case -32:
                    case -31:
                    case -30:
                        return -30;
                    // Anything below -34 gives 0.
                    default:
                        return 0;
                }
            }
        }
    }
}
