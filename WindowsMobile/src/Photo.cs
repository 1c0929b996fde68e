/*
 * Fetches thumbnails of image files from a connected device and turns each one into an object
 * holding the source image's numbers, the thumbnail's numbers and the encoded thumbnail bytes. All
 * the paths go out in one buffer through the shared device instance's command channel, and the
 * reply is unpacked into a list of those objects. The single-path overload wraps its path in a
 * collection and goes through the list overload. Each resulting object can then write its
 * thumbnail bytes to a file or decode them into an image.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing;
namespace WindowsMobile
{
    public class Photo
    {
        #region Methods
        /// <summary>
        /// Returns null unless the device returns exactly one item for the path.
        /// </summary>
        public static PhotoItem GetThumbnail(string path)
        {
            StringCollection spl = new StringCollection();
            spl.Add(path);
            // The list overload never returns null, so reading Count here cannot throw.
            List<PhotoItem> result = Photo.GetThumbnail(spl);
            if (result.Count == 1)
            {
                return result[0];
            }
            return null;
        }
        /// <summary>
        /// Sends all the paths in one request. The reply is a series of byte arrays, one for each
        /// image. An empty inner array is skipped, so the result can hold fewer items than paths,
        /// and the items are not matched to paths by position.
        /// </summary>
        public static List<PhotoItem> GetThumbnail(StringCollection pathList)
        {

            List<PhotoItem> lst = new List<PhotoItem>();
            // Paths are appended in the collection's order. An empty collection still sends the
            // request.
            ByteWriter write = new ByteWriter();
            foreach (string fileAbsolutePath in pathList)
            {
                write.Write(fileAbsolutePath);
            }
            byte[] buffer = Device.Instance.Command.Invoke(Function.GetPhotoThumbnail, write.Buffer);
            // A null or empty reply gives an empty list rather than an error, so a caller cannot
            // tell a failed call from a reply that held no images.
            if (buffer != null && buffer.Length > 0)
            {
                ByteReader read = new ByteReader(ref buffer);
                while (!read.IsEnd)
                {
                    byte[] pathBuffer = read.ReadByteArray();
                    // Each image's fields are read by a second reader over that image's own array,
                    // so reading stays inside that image's bytes and the outer reader moves on by
                    // exactly one array per pass.
                    ByteReader rr = new ByteReader(ref pathBuffer);
                    if (!rr.IsEnd)
                    {
                        PhotoItem item = new PhotoItem();
                        // The fields must be read in the order the device writes them. Adding a
                        // field or moving one changes how every later value is read.
                        item.FileFullPath = rr.ReadString();
                        item.Width = rr.ReadInt32();
                        item.Height = rr.ReadInt32();
                        item.TileWidth = rr.ReadInt32();
                        item.TileHeight = rr.ReadInt32();
                        item.Xdpi = rr.ReadInt32();
                        item.Ydpi = rr.ReadInt32();
                        item.Flags = rr.ReadInt32();
                        item.ThumbWidth = rr.ReadInt32();
                        item.ThumbHeight = rr.ReadInt32();
                        item.ThumbTileWidth = rr.ReadInt32();
                        item.ThumbTileHeight = rr.ReadInt32();
                        item.ThumbXdpi = rr.ReadInt32();
                        item.ThumbYdpi = rr.ReadInt32();
                        item.ThumbFlags = rr.ReadInt32();
                        // The thumbnail bytes come last, after one string and fourteen integers.
                        // Any bytes left in the inner array after them are ignored.
                        item.ThumbData = rr.ReadByteArray();
                        lst.Add(item);
                    }
                }
            }
            return lst;
        }
        #endregion
    }

    /// <summary>
    /// A plain holder filled from one device reply. The properties do no checks, so any value that
    /// is set is stored as is.
    /// </summary>
    public class PhotoItem
    {


        private string fileFullPath = string.Empty;
        /// <summary>
        /// Starts as an empty array rather than null, so SaveFile and ThumbImage can run on an item
        /// that was never filled. SaveFile then returns an empty string, and ThumbImage returns
        /// null because an empty stream is not a readable image.
        /// </summary>
        private byte[] thumbData = new byte[] { };
        private int width;

        private int height;

        private int tileWidth;

        private int tileHeight;

        private int xdpi;

        private int ydpi;

        private int flags;

        private int thumbwidth;

        private int thumbheight;

        private int thumbtileWidth;

        private int thumbtileHeight;

        private int thumbxdpi;

        private int thumbydpi;

        private int thumbflags;

        /// <summary>
        /// Returns the path it wrote. It returns an empty string when there is no thumbnail data or
        /// the write fails. The file is overwritten, and a failure only prints to the console.
        /// </summary>
        public string SaveFile(string path)
        {
            try
            {
                if (thumbData.Length > 0)
                {
                    // FileMode.Create makes the file if it is missing and truncates it if it
                    // exists, so a shorter thumbnail leaves no old bytes behind.
                    System.IO.FileStream fs = new System.IO.FileStream(path, System.IO.FileMode.Create);
                    fs.Write(thumbData, 0, thumbData.Length);
                    fs.Close();
                    return path;
                }
            }
            catch (Exception ex)
            {

                Console.WriteLine(ex.ToString());
            }

            return string.Empty;
        }
        /// <summary>
        /// The setter keeps the caller's array itself, so later changes to that array show up in
        /// SaveFile and ThumbImage.
        /// </summary>
        public byte[] ThumbData
        {
            get { return thumbData; }
            set { thumbData = value; }
        }
        /// <summary>
        /// Each read decodes the bytes again and hands back a new image, so the caller owns every
        /// image it gets and should dispose of it.
        /// </summary>
        public System.Drawing.Image ThumbImage
        {
            get
            {
                try
                {
                    using (System.IO.Stream stream = new System.IO.MemoryStream(thumbData))
                    using (System.Drawing.Image original = System.Drawing.Image.FromStream(stream))
                    {
                        // The image is cloned because GDI+ needs the source stream for as long as the
                        // image exists. The clone no longer needs the MemoryStream. Returns null if
                        // the data is not a readable image.
                        System.Drawing.Image newbmp = original.Clone() as System.Drawing.Image;
                        return newbmp;
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.ToString());
                }
                return null;
            }
        }
        /// <summary>
        /// Holds the path as the device sent it back. Because results are not in request order,
        /// callers match list items to their requested paths through this value.
        /// </summary>
        public string FileFullPath
        {
            get
            {
                return fileFullPath;
            }

            set
            {
                fileFullPath = value;
            }
        }

        /// <summary>
        /// Width through Flags describe the source image. They are set from the reply in the same
        /// order as they are declared here.
        /// </summary>
        public int Width
        {
            get
            {
                return width;
            }

            set
            {
                width = value;
            }
        }

        public int Height
        {
            get
            {
                return height;
            }

            set
            {
                height = value;
            }
        }

        public int TileWidth
        {
            get
            {
                return tileWidth;
            }

            set
            {
                tileWidth = value;
            }
        }

        public int TileHeight
        {
            get
            {
                return tileHeight;
            }

            set
            {
                tileHeight = value;
            }
        }

        public int Xdpi
        {
            get
            {
                return xdpi;
            }

            set
            {
                xdpi = value;
            }
        }

        public int Ydpi
        {
            get
            {
                return ydpi;
            }

            set
            {
                ydpi = value;
            }
        }

        public int Flags
        {
            get
            {
                return flags;
            }

            set
            {
                flags = value;
            }
        }

        /// <summary>
        /// ThumbWidth through ThumbFlags describe the thumbnail. They follow the same layout as the
        /// source-image fields and come right after Flags in the reply.
        /// </summary>
        public int ThumbWidth
        {
            get
            {
                return thumbwidth;
            }

            set
            {
                thumbwidth = value;
            }
        }

        public int ThumbHeight
        {
            get
            {
                return thumbheight;
            }

            set
            {
                thumbheight = value;
            }
        }

        public int ThumbTileWidth
        {
            get
            {
                return thumbtileWidth;
            }

            set
            {
                thumbtileWidth = value;
            }
        }

        public int ThumbTileHeight
        {
            get
            {
                return thumbtileHeight;
            }

            set
            {
                thumbtileHeight = value;
            }
        }

        public int ThumbXdpi
        {
            get
            {
                return thumbxdpi;
            }

            set
            {
                thumbxdpi = value;
            }
        }

        public int ThumbYdpi
        {
            get
            {
                return thumbydpi;
            }

            set
            {
                thumbydpi = value;
            }
        }

        /// <summary>
        /// ThumbFlags keeps the raw integer from the reply, as Flags does. No bit of it is tested
        /// anywhere in this class.
        /// </summary>
        public int ThumbFlags
        {
            get
            {
                return thumbflags;
            }

            set
            {
                thumbflags = value;
            }
        }
    }
}
