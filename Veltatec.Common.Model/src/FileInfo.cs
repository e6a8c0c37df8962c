namespace Veltatec.Common.Model
{
    /// <summary>
    /// A file sent with a story: its name, type and whole content.
    /// </summary>
    public class FileInfo
    {
        public string Name { get; set; }

        public string FileType { get; set; }

        public string ContentType { get; set; }

        public byte[] Binary { get; set; }
    }
}
