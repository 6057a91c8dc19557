namespace Common.Models.RecentFiles
{
    public sealed class RecentFile
    {
        public string FilePath { get; set; }
    }
}
