using System.Drawing;

namespace NORRARIO.Properties
{
    /// <summary>
    /// The program's resources. The images are absent, so Tools is a blank placeholder image.
    /// </summary>
    internal static class Resources
    {
        internal static Bitmap Tools
        {
            get { return new Bitmap(60, 58); }
        }
    }
}
