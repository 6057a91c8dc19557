namespace Common.Builders.Subtitle
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;

    using global::Common.Interfaces;
    using global::Common.InversionOfControl.FluentAPI;
    using global::Common.ViewModels.Video.Subtitle;

    /// <summary>
    /// Class SubtitleBuilder.
    /// </summary>
    /// <typeparam name="TParentBuilder">The type of the t parent builder.</typeparam>
    /// <seealso cref="ISubtitleBuilder{TParentBuilder}" />
    public sealed class SubtitleBuilder<TParentBuilder> : ISubtitleBuilder<TParentBuilder>, ITextBuilder<IShowAtTimeBuilder<ISubtitleBuilder<TParentBuilder>>>, IFluentInterface, IShowAtTimeBuilder<ISubtitleBuilder<TParentBuilder>>, IHideAtTimeBuilder<ISubtitleBuilder<TParentBuilder>>
    {
        /// <summary>
        /// The subtitles
        /// </summary>
        private readonly List<Subtitle> subtitles = new List<Subtitle>();

        /// <summary>
        /// The builder
        /// </summary>
        private readonly TParentBuilder builder;

        /// <summary>
        /// The local text
        /// </summary>
        private string localText;

        /// <summary>
        /// The local show time
        /// </summary>
        private double localShowTime;

        /// <summary>
        /// The local hide time
        /// </summary>
        private double localHideTime;

        /// <summary>
        /// Initializes a new instance of the <see cref="SubtitleBuilder{TParentBuilder}"/> class.
        /// </summary>
        /// <param name="builder">The parent builder.</param>
        public SubtitleBuilder(TParentBuilder builder)
        {
            this.builder = builder;
        }

        /// <summary>
        /// Texts the specified text.
        /// </summary>
        /// <param name="text">The text.</param>
        /// <returns>IShowAtTimeBuilder&lt;ISubtitleBuilder&lt;TParentBuilder&gt;&gt;.</returns>
        public IShowAtTimeBuilder<ISubtitleBuilder<TParentBuilder>> Text(string text)
        {
            this.localText = text;

            return this;
        }

        /// <summary>
        /// Texts the specified value.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>IShowAtTimeBuilder&lt;ISubtitleBuilder&lt;TParentBuilder&gt;&gt;.</returns>
        public IShowAtTimeBuilder<ISubtitleBuilder<TParentBuilder>> Text(double value)
        {
            // The invariant culture makes the number's text the same on every machine, for example
            // "1.5" rather than "1,5".
            this.localText = value.ToString(CultureInfo.InvariantCulture);

            return this;
        }

        /// <summary>
        /// Shows the when.
        /// </summary>
        /// <param name="time">The time.</param>
        /// <returns>IHideAtTimeBuilder&lt;ISubtitleBuilder&lt;TParentBuilder&gt;&gt;.</returns>
        public IHideAtTimeBuilder<ISubtitleBuilder<TParentBuilder>> ShowAtTime(TimeSpan time)
        {
            // All times are stored as seconds in a double, so the TimeSpan, int and double
            // overloads can be mixed freely.
            this.localShowTime = time.TotalSeconds;

            return this;
        }

        /// <summary>
        /// Shows at seconds.
        /// </summary>
        /// <param name="seconds">The seconds.</param>
        /// <returns>IHideAtTimeBuilder&lt;ISubtitleBuilder&lt;TParentBuilder&gt;&gt;.</returns>
        public IHideAtTimeBuilder<ISubtitleBuilder<TParentBuilder>> ShowAtSeconds(int seconds)
        {
            this.localShowTime = seconds;

            return this;
        }

        /// <summary>
        /// Shows at seconds.
        /// </summary>
        /// <param name="seconds">The seconds.</param>
        /// <returns>IHideAtTimeBuilder&lt;ISubtitleBuilder&lt;TParentBuilder&gt;&gt;.</returns>
        public IHideAtTimeBuilder<ISubtitleBuilder<TParentBuilder>> ShowAtSeconds(double seconds)
        {
            this.localShowTime = seconds;

            return this;
        }

        /// <summary>
        /// Hides the when.
        /// </summary>
        /// <param name="time">The time.</param>
        /// <returns>ISubtitleBuilder&lt;TParentBuilder&gt;.</returns>
        public ISubtitleBuilder<TParentBuilder> HideAtTime(TimeSpan time)
        {
            this.localHideTime = time.TotalSeconds;

            // A subtitle is recorded only when its hide time is set. The text and show time stay
            // in the pending fields until then and are not cleared afterwards, so the next
            // subtitle starts from them.
            return this.AddToListSubtitle();
        }

        /// <summary>
        /// Hides at seconds.
        /// </summary>
        /// <param name="seconds">The seconds.</param>
        /// <returns>ISubtitleBuilder&lt;TParentBuilder&gt;.</returns>
        public ISubtitleBuilder<TParentBuilder> HideAtSeconds(int seconds)
        {
            this.localHideTime = seconds;

            return this.AddToListSubtitle();
        }

        /// <summary>
        /// Hides at seconds.
        /// </summary>
        /// <param name="seconds">The seconds.</param>
        /// <returns>ISubtitleBuilder&lt;TParentBuilder&gt;.</returns>
        public ISubtitleBuilder<TParentBuilder> HideAtSeconds(double seconds)
        {
            this.localHideTime = seconds;

            return this.AddToListSubtitle();
        }

        /// <summary>
        /// Add a sub title
        /// </summary>
        /// <returns>The text builder</returns>
        public ITextBuilder<IShowAtTimeBuilder<ISubtitleBuilder<TParentBuilder>>> AddSubtitle() => this;

        /// <summary>
        /// Means that no more subtitles will be added
        /// </summary>
        /// <returns>The parent builder</returns>
        public TParentBuilder BuildSubtitles() => this.builder;

        /// <summary>
        /// Gets the subtitles.
        /// </summary>
        /// <returns>IEnumerable&lt;Subtitle&gt;.</returns>
        internal IEnumerable<Subtitle> GetSubtitles() => this.subtitles;

        /// <summary>
        /// Adds to list subtitle.
        /// </summary>
        /// <returns>The builder</returns>
        private SubtitleBuilder<TParentBuilder> AddToListSubtitle()
        {
            // Subtitles are stored in the order they were added. Nothing here checks for ordering,
            // overlap, duplicates, or a hide time earlier than the show time.
            this.subtitles.Add(new Subtitle(this.localText, this.localShowTime, this.localHideTime));

            return this;
        }
    }
}
