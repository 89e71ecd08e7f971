/*
 * A plain struct holds hue, saturation and value as doubles, with no range checks.
 */
namespace Microsoft.Windows.Controls.Primitives
{
    internal struct HsvColor
    {
        public double H;
        public double S;
        public double V;

        public HsvColor(double h, double s, double v)
        {
            H = h;
            S = s;
            V = v;
        }
    }
}
