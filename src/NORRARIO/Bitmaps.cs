/*
 * Loads each embedded image resource of an assembly whose extension is .bmp, .gif, .jpg, .jpeg or
 * .png into a Bitmap when the collection is built, and keys it by a lowercased short name. The
 * indexer looks images up by that name, and Dispose releases every loaded bitmap.
 */
using System;
using System.IO;
using System.Reflection;
using System.Collections;
namespace norrario
{
    public class Bitmaps : IDisposable
    {
        /// <summary>
        /// Holds BitmapEx entries in the order the assembly lists its resources. Two resources can
        /// share a short name, and then the indexer only ever returns the first one.
        /// </summary>
        private ArrayList _bitmaps = new ArrayList();

        internal Bitmaps(Assembly target)
        {
            foreach (String resource in target.GetManifestResourceNames())
            {
                // The extension is lowercased, so "Logo.PNG" and "logo.png" are both accepted.
                System.String extension = Path.GetExtension(resource).ToLower();
                if ((extension == ".bmp") || (extension == ".gif") || (extension == ".jpg")
                    || (extension == ".png") || (extension == ".jpeg"))
                {
                    // Each image is decoded at construction, so the cost of building a Bitmaps
                    // grows with every image the assembly embeds.
                    _bitmaps.Add(new BitmapEx(resource,
                        (System.Drawing.Bitmap)System.Drawing.Image.FromStream(
                            target.GetManifestResourceStream(resource))));
                }
            }
        }

        public System.Drawing.Bitmap this[string name]
        {
            get
            {
                // This is a linear scan that returns the first entry whose stored name equals the
                // lowercased argument, so lookups ignore case. It returns null when nothing
                // matches or when the list is empty.
                foreach (BitmapEx item in _bitmaps)
                {
                    if (item.Name == name.ToLower())
                    {
                        return item.Bitmap;
                    }
                }
                return null;
            }
        }

        #region IDisposable Members

        public void Dispose()
        {
            foreach (BitmapEx item in _bitmaps)
            {
                // Once disposed, an entry's Bitmap property returns null, so the indexer gives
                // null for a name it used to resolve.
                item.Dispose();
            }
            GC.SuppressFinalize(this);
        }

        #endregion

        private class BitmapEx : IDisposable
        {
            private System.Drawing.Bitmap _bitmap;
            private String _name = String.Empty;

            /// <summary>
            /// Keeps the part before the extension, e.g. "norrario.Images.Run.png" becomes "run". A
            /// name with no dot would index out of range.
            /// </summary>
            public BitmapEx(String name, System.Drawing.Bitmap bitmap)
            {
                String[] nameparts = name.Split(new Char[] { '.' });
                _name = nameparts[nameparts.Length - 2].ToLower();
                _bitmap = bitmap;
            }

            public String Name
            {
                get { return _name; }
            }

            public System.Drawing.Bitmap Bitmap
            {
                get { return _bitmap; }
            }

            #region IDisposable Members

            public void Dispose()
            {
                // The field is cleared so that later reads of Bitmap return null and never a
                // disposed image.
                _bitmap.Dispose();
                _bitmap = null;
            }

            #endregion
        }
    }
}
