using System.Drawing;

namespace ValbeRio.Properties
{
    /// <summary>
    /// The client's images. The commit holds no image files: each is a blank placeholder of the size its name gives.
    /// </summary>
    public class Resources
    {
        private static Bitmap Blank(int size) => new Bitmap(size, size);

        public static Bitmap file_64 => Blank(64);
        public static Bitmap server_64 => Blank(64);
        public static Bitmap file_open_64 => Blank(64);
        public static Bitmap server_connect_64 => Blank(64);
        public static Bitmap file_add_64 => Blank(64);
        public static Bitmap server_add_64 => Blank(64);
        public static Bitmap file_repository_64 => Blank(64);
        public static Bitmap server_repository_64 => Blank(64);
        public static Bitmap file_repository_add_64 => Blank(64);
        public static Bitmap server_repository_add_64 => Blank(64);
        public static Bitmap file_repository_connect_64 => Blank(64);
        public static Bitmap server_repository_connect_64 => Blank(64);
        public static Bitmap question_16 => Blank(16);
        public static Bitmap refresh_16 => Blank(16);
    }
}
