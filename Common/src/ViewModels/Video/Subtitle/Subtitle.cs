namespace Common.ViewModels.Video.Subtitle
{
    /// <summary>
    /// A text shown from ShowTime to HideTime, both in seconds from the start of the video.
    /// </summary>
    public sealed class Subtitle
    {
        public Subtitle(string text, double showTime, double hideTime)
        {
            Text = text;
            ShowTime = showTime;
            HideTime = hideTime;
        }

        public string Text { get; }

        public double ShowTime { get; }

        public double HideTime { get; }
    }
}
