/*
 * Looks up fixed cosine and sine values for integer angle codes that are multiples of 6 between
 * −36 and 30. Any other code returns 0 from both methods.
 */
namespace FractalGeometryGeneratorV1beta
{
    public static class Tcorr
    {
        public static double Cos(int angle)
        {
            double cos;
            switch (angle)
            {
                // Codes 36 apart share a value: 6 and −30 both give 0.5, and −36 matches 0.
                case 0: case -36: cos = 1;
                    break;
                case 6: case -6: case 30: case -30: cos = 0.5;
                    break;
                case 12: case -12: case 24: case -24: cos = -0.5;
                    break;
                case 18: case -18: cos = -1;
                    break;
                default: cos = 0;
                    break;
            }
            return cos;
        }
        public static double Sin(int angle)
        {
            double sin;
            switch (angle)
            {
                // Sine takes its sign from the code, e.g. 6 gives +0.866… and −6 gives −0.866…,
                // while cosine ignores the sign.
                case 0: case -18: case 18: sin = 0;
                    break;
                case 6: case 12: case -30: case -24: sin = 0.866025403784439;
                    break;
                case -6: case -12: case 24: case 30: sin = -0.866025403784439;
                    break;
                default: sin = 0;
                    break;
            }
            return sin;
        }
    }
}
