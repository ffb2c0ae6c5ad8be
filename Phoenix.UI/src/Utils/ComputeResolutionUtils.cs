using System.Windows.Forms;

namespace Phoenix.UI.Utils
{
    /// <summary>
    /// Scales sizes laid out for a 1366 x 728 screen to the primary screen. For example, a width of
    /// 1299 on a 1920 px wide screen gives 1299 * 1920 / 1366, about 1826.
    /// </summary>
    public static class ComputeResolutionUtils
    {
        private const double BASE_WIDTH = 1366D;
        private const double BASE_HEIGHT = 728D;

        public static double ComputeWidth(double width) => width * Screen.PrimaryScreen.Bounds.Width / BASE_WIDTH;

        public static double ComputeHeight(int height) => height * Screen.PrimaryScreen.Bounds.Height / BASE_HEIGHT;
    }
}
