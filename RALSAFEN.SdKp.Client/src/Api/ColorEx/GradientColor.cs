/*
 * Two value types carry colour pairs: GradientColor adds factor and position arrays and swaps null
 * arrays for empty ones, so readers can take Length without a null check; LinearColor holds just
 * the two colours.
 */
using System.Drawing;

namespace RALSAFEN.SdKp.Client.Api.ColorEx {
    internal struct GradientColor {
        public Color First;
        public Color Second;
        public float[] Factors;
        public float[] Positions;

        public GradientColor(Color color1, Color color2, float[] factors, float[] positions) {
            First = color1;
            Second = color2;
            Factors = factors == null ? new float[0] : factors;
            Positions = positions == null ? new float[0] : positions;
        }
    }

    internal struct LinearColor {
        public LinearColor(Color color1, Color color2) {
            First = color1;
            Second = color2;
        }

        public Color First;
        public Color Second;
    }
}
