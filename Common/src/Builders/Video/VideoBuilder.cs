namespace Common.Builders.Video
{
    using System;

    using global::Common.Builders.Common;
    using global::Common.Builders.Size;
    using global::Common.Builders.Subtitle;
    using global::Common.InversionOfControl.FluentAPI;
    using global::Common.ViewModels.Video;

    using MediaToolkit;
    using MediaToolkit.Model;

    /// <summary>
    /// Class VideoBuilder.
    /// </summary>
    /// <seealso cref="IVideoPathBuilder" />
    public sealed class VideoBuilder : IVideoPathBuilder, IFluentInterface, ITitleBuilder<IVideoContentBuilder>, IVideoContentBuilder, IBuild<IVideoSizeBuilder>, IVideoSizeBuilder, IWidthBuilder<IHeightBuilder<BaseVideoViewModel>>, IHeightBuilder<BaseVideoViewModel>
    {
        /// <summary>
        /// The default width of the video player
        /// </summary>
        private const double DefaultVideoPlayerWidth = 500;

        /// <summary>
        /// The default height of the video player
        /// </summary>
        private const double DefaultVideoPlayerHeight = 500;

        /// <summary>
        /// The path to video
        /// </summary>
        private string pathToVideo;

        /// <summary>
        /// The width of the video player
        /// </summary>
        private int videoPlayerWidth;

        /// <summary>
        /// The height of the video player
        /// </summary>
        private int videoPlayerHeight;

        /// <summary>
        /// The subtitle builder
        /// </summary>
        private SubtitleBuilder<IVideoContentBuilder> subtitleBuilder;

        /// <summary>
        /// The key word builder
        /// </summary>
        private KeyWordBuilder<IVideoContentBuilder> keyWordBuilder;

        /// <summary>
        /// The title of the video
        /// </summary>
        private string title;

        /// <summary>
        /// Initializes a new instance of the <see cref="VideoBuilder"/> class.
        /// </summary>
        public VideoBuilder()
        {

        }

        /// <summary>
        /// Videos the path.
        /// </summary>
        /// <param name="inputPathToVideo">The input path to video.</param>
        /// <returns>ITitleBuilder&lt;IVideoContentBuilder&gt;.</returns>
        public ITitleBuilder<IVideoContentBuilder> VideoPath(string inputPathToVideo)
        {
            // The subtitle and keyword builders are created here rather than in the constructor,
            // so every call to VideoPath starts with empty subtitle and keyword lists.
            // BuildViewModel needs this call to have happened, or those fields are still null.
            this.subtitleBuilder = new SubtitleBuilder<IVideoContentBuilder>(this);

            this.keyWordBuilder = new KeyWordBuilder<IVideoContentBuilder>(this);

            this.pathToVideo = inputPathToVideo;

            return this;
        }

        /// <summary>
        /// Sets the title.
        /// </summary>
        /// <param name="inputTitle">The input title.</param>
        /// <returns>IVideoContentBuilder.</returns>
        public IVideoContentBuilder SetTitle(string inputTitle)
        {
            this.title = inputTitle;

            return this;
        }

        /// <summary>
        /// Builds this instance.
        /// </summary>
        /// <returns>IVideoSizeBuilder.</returns>
        public IVideoSizeBuilder Build()
        {
            return this;
        }

        /// <summary>
        /// Adds the subtitles.
        /// </summary>
        /// <returns>The sub title builder</returns>
        public ISubtitleBuilder<IVideoContentBuilder> AddSubtitles() => this.subtitleBuilder;

        /// <summary>
        /// Sets the key words priority.
        /// </summary>
        /// <returns>The key word builder</returns>
        public IKeyWordBuilder<IVideoContentBuilder> SetKeyWordsPriorityHighestFirst() => this.keyWordBuilder;

        /// <summary>
        /// Scales to default size.
        /// </summary>
        /// <returns>BaseVideoViewModel.</returns>
        public BaseVideoViewModel ScaleToDefaultSize()
        {
            using (Engine engine = new Engine())
            {
                MediaFile file = new MediaFile { Filename = this.pathToVideo };

                engine.GetMetadata(file);

                // FrameSize is read as "WIDTHxHEIGHT", so splitting on 'x' gives the width at
                // index 0 and the height at index 1.
                string[] size = file.Metadata.VideoData.FrameSize.Split('x');

                int width = Convert.ToInt32(size[0]);
                // Fifty extra pixels of height are added on top of the frame height before
                // scaling.
                int height = Convert.ToInt32(size[1]) + 50;

                double scaleWidth = width / DefaultVideoPlayerWidth;
                double scaleHeight = height / DefaultVideoPlayerHeight;

                // Taking the larger ratio makes the whole player fit inside the 500x500 box while
                // keeping its aspect ratio. For example, a 1280x720 frame becomes 1280x770, the
                // ratios are 2.56 and 1.54, so the scale is 2.56 and the player is 500x301. A
                // frame smaller than the box gives a scale below 1, so the player is enlarged
                // until it touches the box.
                double scale = Math.Max(scaleWidth, scaleHeight);

                // Convert.ToInt32 rounds to the nearest integer, with halves going to the even
                // neighbour, rather than truncating.
                this.videoPlayerWidth = Convert.ToInt32(width / scale);
                this.videoPlayerHeight = Convert.ToInt32(height / scale);
            }

            return this.BuildViewModel();
        }

        /// <summary>
        /// Sizes the equal to video frame.
        /// </summary>
        /// <returns>BaseVideoViewModel.</returns>
        public BaseVideoViewModel SizeEqualToVideoFrameSize()
        {
            using (Engine engine = new Engine())
            {
                MediaFile file = new MediaFile { Filename = this.pathToVideo };

                engine.GetMetadata(file);

                string[] size = file.Metadata.VideoData.FrameSize.Split('x');

                this.videoPlayerWidth = Convert.ToInt32(size[0]);
                // The same 50-pixel height allowance as in ScaleToDefaultSize, but here the size
                // is not scaled.
                this.videoPlayerHeight = Convert.ToInt32(size[1]) + 50;
            }

            return this.BuildViewModel();
        }

        /// <summary>
        /// Sets the size of the video player.
        /// </summary>
        /// <returns>The width builder</returns>
        public IWidthBuilder<IHeightBuilder<BaseVideoViewModel>> SetVideoPlayerSize() => this;

        /// <summary>
        /// Widths the specified width.
        /// </summary>
        /// <param name="width">The width.</param>
        /// <returns>The height builder</returns>
        public IHeightBuilder<BaseVideoViewModel> Width(double width)
        {
            // The double is rounded to an int, so fractional widths are lost. Values outside the
            // int range throw OverflowException.
            this.videoPlayerWidth = Convert.ToInt32(width);

            return this;
        }

        /// <summary>
        /// Heights the specified height.
        /// </summary>
        /// <param name="height">The height.</param>
        /// <returns>BaseVideoViewModel.</returns>
        public BaseVideoViewModel Height(double height)
        {
            this.videoPlayerHeight = Convert.ToInt32(height);

            // Setting the height ends the explicit-size chain and builds the view model, so Width
            // must have been called first.
            return this.BuildViewModel();
        }

        /// <summary>
        /// Builds the view model.
        /// </summary>
        /// <returns>BaseVideoViewModel.</returns>
        private BaseVideoViewModel BuildViewModel()
        {
            // The subtitle and keyword collections are passed as they are returned by their
            // builders; no copy is made here.
            return new BaseVideoViewModel(this.pathToVideo, this.subtitleBuilder.GetSubtitles(),this.keyWordBuilder.GetKeyWords(), this.videoPlayerWidth, this.videoPlayerHeight) { Title = this.title };
        }
    }
}
