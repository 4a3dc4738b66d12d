/*
 * Loads an image from a pack URI that names a component resource of the calling assembly;
 * NoInlining stops GetCallingAssembly from reporting the caller's caller, which could happen if
 * this method were inlined.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace JOSAM.WPFUtilities
{
    public static class ResourceHelper
    {
        /// <summary>
        /// The WPF resource at path in the calling assembly.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ImageSource LoadBitmapFromResource(string path)
        {
            string assembly = Assembly.GetCallingAssembly().GetName().Name;
            return new BitmapImage(new Uri("pack://application:,,,/" + assembly + ";component/" + path));
        }
    }
}
