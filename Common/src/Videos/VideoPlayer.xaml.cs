/*
 * Embedded video player that follows a BaseVideoViewModel through its PropertyChanged
 * notifications and a 10 ms DispatcherTimer that copies the playback position into the time
 * slider. Outside full-screen mode, property names are routed to full-screen entry, seeking and
 * play/pause. Entering full screen pauses the media and detaches the timer. While in that mode,
 * every notification is ignored except one where IsFullScreen has become false; that one seeks to
 * VideoTime, resumes playback if needed and reattaches the timer. Keyboard focus is taken once the
 * media has a duration, and again after each return from full screen.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using Common.InversionOfControl.Base;
using Common.ViewModels.Video;
using Common.Dialogs;
using Common.FileManagement;

namespace Common.Videos
{
    using Math = System.Math;
    /// <summary>
    /// Interaction logic for VideoPlayer.xaml
    /// </summary>
    public partial class VideoPlayer
    {
        //Variables
        private bool isPlaying;
        private readonly DispatcherTimer timer;
        /// <summary>
        /// True from entering full screen until the first notification that finds IsFullScreen
        /// false. While it is true, the property-name switch is skipped.
        /// </summary>
        private bool isInFullScreenMode;
        private bool isVideoKeyboardFocusSet;

        /// <summary>
        /// Constructor for VideoPlayer
        /// </summary>
        public VideoPlayer()
        {
            InitializeComponent();
            timer = new DispatcherTimer();
            timer.Interval = TimeSpan.FromMilliseconds(10);
            timer.Tick += TimerTick;
            timer.Start();
            DataContextChanged += OnDataContextChanged;
        }

        /// <summary>
        /// A handler is added for each new data context and removed from the old one.
        /// </summary>
        private static void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            var videoPlayer = (VideoPlayer)sender;
            if(e.OldValue is INotifyPropertyChanged oldProperty)
                oldProperty.PropertyChanged -= videoPlayer.DataContextPropertyChanged;
            if(e.NewValue is INotifyPropertyChanged property)
                property.PropertyChanged += videoPlayer.DataContextPropertyChanged;
        }

        private void DataContextPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (isInFullScreenMode)
            {
                var viewmodel = (BaseVideoViewModel)sender;
                if (!viewmodel.IsFullScreen) 
                {
                    // On return, the player seeks to the view model's VideoTime instead of keeping
                    // the position where it was paused.
                    VideoPlayerElement.Position = TimeSpan.FromSeconds(viewmodel.VideoTime);
                    if (viewmodel.IsPlaying)
                    {
                        VideoPlayerElement.Play();
                        isPlaying = true;
                    }
                    // Because isInFullScreenMode is cleared next, this runs once per return, so
                    // the handler removed in SetFullScreenMode is added back exactly once.
                    timer.Tick += TimerTick;
                    isInFullScreenMode = false;
                }

                // Every notification received during full screen ends here, including IsPlaying
                // and TimeIsChanging ones.
                return;
            }
            switch (e.PropertyName)
            {
                case "IsFullScreen":
                    SetFullScreenMode(sender);
                    break;
                case "TimeIsChanging":
                    SliderChanged(sender);
                    break;
                case "IsPlaying":
                    isPlaying = IsPlayingChanged(sender);
                    break;
            }
        }

        //Called every hundredth of a second
        private void TimerTick(object sender, EventArgs e) 
        {
            if (VideoPlayerElement.Source == null)
                return;

            // Before the media opens there is no duration, so both the focus step and the slider
            // update wait.
            if (!VideoPlayerElement.NaturalDuration.HasTimeSpan)
                return;

            //This is done here because the media doesn't even load in until here. 
            //ALSO KEYBOARD IS SUPER BUGGY ON SOME PCS
            if(!isVideoKeyboardFocusSet)
            {
                isVideoKeyboardFocusSet = true;
                Keyboard.Focus(this);
            }
            if (!isPlaying)
                return;

            // Converts milliseconds to seconds with fractions, so 83,500 ms becomes 83.5.
            TimeSlider.Value = VideoPlayerElement.Position.TotalMilliseconds / 1000;
        }

        private void SetFullScreenMode(object sender)
        {
            var viewmodel = (BaseVideoViewModel)sender;
            if (!viewmodel.IsFullScreen)
                return;
            isInFullScreenMode = true;

            // With the handler detached, the slider stays still while the full-screen player is in
            // use.
            timer.Tick -= TimerTick;
            VideoPlayerElement.Pause();
            // Cleared so that the first tick after returning from full screen takes keyboard focus
            // again.
            isVideoKeyboardFocusSet = false;
        }

        private void SliderChanged(object sender)
        {
            var viewmodel = (BaseVideoViewModel)sender;
            if (viewmodel.TimeIsChanging) //If this is true, the timer cannot change the slider
                return;

            //This gets called when the UI Slider Is Changed
            VideoPlayerElement.Position = TimeSpan.FromSeconds(viewmodel.VideoTime);
            // Suppose the slider is at 10.0 and VideoTime is 12.0. The gap is more than one
            // second, so the slider is reset from the player's new position.
            if (Math.Abs(TimeSlider.Value - viewmodel.VideoTime) > 1) //Occurs if left and right is held
                TimeSlider.Value = VideoPlayerElement.Position.TotalMilliseconds / 1000;
        }

        private bool IsPlayingChanged(object sender)
        {
            var viewmodel = (BaseVideoViewModel)sender;
            // The returned flag decides whether TimerTick moves the slider.
            if (viewmodel.IsPlaying)
            {
                VideoPlayerElement.Play();
                return true;
            }
            VideoPlayerElement.Pause();
            return false;
        }
    }
}
