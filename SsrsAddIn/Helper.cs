/*
 * Loads an image embedded in the add-in assembly, looked up by its file name.
 */
using System.Reflection;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;

namespace SsrsAddIn
{
    static class Helper
    {
        internal static Image GetImageResource(string imageFileName)
        {
            Assembly a = System.Reflection.Assembly.GetExecutingAssembly();
            Image image = null;
            // The manifest name is the assembly file name without its extension, plus
            // ".Resources." and the file name, e.g. "SsrsAddIn.Resources.NOTE05.png". If no
            // resource has that name, the method returns null.
            string resourcePath =
                System.IO.Path.GetFileNameWithoutExtension(a.Location) + ".Resources." + imageFileName;
            System.IO.Stream stream = a.GetManifestResourceStream(resourcePath);
            if (stream != null)
                image = new Bitmap(stream);
            return image;
        }
}
}
