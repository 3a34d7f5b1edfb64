/*
 * Looks up fixed cosine and sine values for even integer codes from −34 to 34. Codes 36 apart
 * share entries, e.g. 2 and −34 give the same pair. Cosine is unchanged when the code's sign
 * flips, while sine changes sign.
 */
namespace FractalGeometryGeneratorV1beta
{
    static class Trig
    {
        public static double Cos(int offint)
        {
            double cos;
            switch (offint)
            {
                // Worked example: code 6 gives cos 0.5 and sin 0.866025403784, and code −6 gives
                // cos 0.5 and sin −0.866025403784.
                case 0: cos = 1;
                    break;
                case 2: case -2: case -34: case 34: cos = 0.9396926207859;
                    break;
                case 4: case -4: case -32: case 32: cos = 0.766044443119;
                    break;
                case 6: case -6: case -30: case 30: cos = 0.5;
                    break;
                case 8: case -8: case -28: case 28: cos = 0.1736481776669;
                    break;
                case 10: case -10: case -26: case 26: cos = -0.1736481776669;
                    break;
                case 12: case -12: case 24: case -24: cos = -0.5;
                    break;
                case 14: case -14: case 22: case -22: cos = -0.766044443119;
                    break;
                case 16: case -16: case -20: case 20: cos = -0.9396926207859;
                    break;
                case -18: case 18: cos = -1;
                    break;
                // Unlisted codes, including every odd one, return 1 here and 0 from Sin, the same
                // pair as code 0.
                default: cos = 1;
                    break;

            }
            return cos;
        }
        public static double Sin(int offint)
        {
            double sin;
            switch (offint)
            {
                case 0: case -18: case 18: sin = 0;
                    break;
                case 2: case -34: case 16: case -20: sin = 0.342020143325;
                    break;
                case 4: case -32: case -22: case 14: sin = 0.642787609686;
                    break;
                case 6: case -30: case 12: case -24: sin = 0.866025403784;
                    break;
                case 8: case -28: case -26: case 10: sin = 0.984807753012;
                    break;
                case -16: case -2: case 20: case 34: sin = -0.342020143325;
                    break;
                case -14: case -4: case 22: case 32: sin = -0.642787609686;
                    break;
                case -12: case -6: case 24: case 30: sin = -0.866025403784;
                    break;
                case -10: case -8: case 26: case 28: sin = -0.984807753012;
                    break;
                // Like Cos, Sin gives unlisted codes the value of code 0.
                default: sin = 0;
                    break;
            }
            return sin;

        }
    }
}
