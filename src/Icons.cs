/*
 * Images drawn from the system's own icons.
 */
using System.Drawing;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace BiosSettings
{
    public static class Icons
    {
        /// <summary>
        /// The system's shield icon, shown beside settings that change how the PC powers down.
        /// </summary>
        public static ImageSource GetShieldIcon()
        {
            return Imaging.CreateBitmapSourceFromHIcon(SystemIcons.Shield.Handle, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());
        }
    }
}
