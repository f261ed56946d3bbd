namespace TalriTiaAppUtilities.Common
{
    public static class Utils
    {
        public static void Swap<T>(ref T a, ref T b)
        {
            T temp = a;
            a = b;
            b = temp;
        }

        public static double Sqr(double value)
        {
            return value * value;
        }
    }
}
