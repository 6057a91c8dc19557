using System.Collections.Generic;
using Common.Builders.Common;
using Common.ViewModels.Dialogs;
using Common.ViewModels.Video.Subtitle;

namespace Common.ViewModels.Video
{
    /// <summary>
    /// A video of the user manual, as built by VideoBuilder: its file, player size, subtitles and
    /// search key words, and the playing state that the video players follow. The full screen
    /// player shows it as a dialog.
    /// </summary>
    public class BaseVideoViewModel : BaseDialogViewModel, IKeyWords, ISubtitleTimer
    {
        private readonly IList<string> keyWords;

        public BaseVideoViewModel(string videoPath, IEnumerable<Subtitle.Subtitle> subtitles, IList<string> keyWords, int width, int height)
        {
            VideoPath = videoPath;
            Subtitles = subtitles;
            this.keyWords = keyWords;
            Width = width;
            Height = height;
        }

        /// <summary>
        /// Relative to the program's folder.
        /// </summary>
        public string VideoPath { get; }

        public int Width { get; }

        public int Height { get; }

        public IEnumerable<Subtitle.Subtitle> Subtitles { get; }

        /// <summary>
        /// Seconds from the start of the video.
        /// </summary>
        private double videoTime;

        public double VideoTime
        {
            get => videoTime;
            set => Set(ref videoTime, value);
        }

        private bool isPlaying;

        public bool IsPlaying
        {
            get => isPlaying;
            set => Set(ref isPlaying, value);
        }

        private bool isFullScreen;

        public bool IsFullScreen
        {
            get => isFullScreen;
            set => Set(ref isFullScreen, value);
        }

        private bool refreshFullScreen;

        public bool RefreshFullScreen
        {
            get => refreshFullScreen;
            set => Set(ref refreshFullScreen, value);
        }

        /// <summary>
        /// True while the user drags the time slider.
        /// </summary>
        private bool timeIsChanging;

        public bool TimeIsChanging
        {
            get => timeIsChanging;
            set => Set(ref timeIsChanging, value);
        }

        public IList<string> GetKeyWords()
        {
            return keyWords;
        }

        public double GetTime()
        {
            return VideoTime;
        }
    }
}
