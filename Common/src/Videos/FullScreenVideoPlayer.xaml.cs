/*
 * Full-screen player that mirrors a BaseVideoViewModel through the view model's PropertyChanged
 * notifications and a 10 ms DispatcherTimer. OnDataContextChanged attaches
 * DataContextPropertyChanged to whichever data context raises notifications, and that method
 * routes property names to loading, seeking, play/pause and closing. While playback runs, the
 * timer copies the media position in seconds into the time slider. On the timer's first tick after
 * a source is set, it sizes the subtitle to the window and takes keyboard focus. Closing detaches
 * every handler, closes the media element and then sets CloseWindow on the view model.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;

using Common.Dialogs;
using Common.FileManagement;
using Common.InversionOfControl.Base;
using Common.ViewModels.Video;
using System.Windows.Threading;
using System.Timers;
using System.Windows.Controls;

namespace Common.Videos
{
    using Window = System.Windows.Window;
    using Math = System.Math;
    public partial class FullScreenVideoPlayer
    {
        //Variables
        private bool isPlaying;
        private readonly DispatcherTimer timer;
        /// <summary>
        /// Becomes true on the first tick that finds a source, so the subtitle sizing and keyboard
        /// focus happen only once.
        /// </summary>
        private bool isWidthSet;

        public FullScreenVideoPlayer()
        {
            InitializeComponent();
            DataContextChanged += OnDataContextChanged;
            timer = new DispatcherTimer();
            timer.Interval = TimeSpan.FromMilliseconds(10);
            timer.Tick += TimerTick;
            timer.Start();
        }

        ~FullScreenVideoPlayer()
        {
            timer.Tick -= TimerTick;
            DataContextChanged -= OnDataContextChanged;
        }

        /// <summary>
        /// A handler is added for each new data context and removed from the old one.
        /// </summary>
        private static void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            var videoPlayer = (FullScreenVideoPlayer)sender;
            if (e.OldValue is INotifyPropertyChanged oldProperty)
                oldProperty.PropertyChanged -= videoPlayer.DataContextPropertyChanged;
            if (e.NewValue is INotifyPropertyChanged property)
                property.PropertyChanged += videoPlayer.DataContextPropertyChanged;
        }

        private void DataContextPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                // A change to IsFullScreen only has an effect when it turns false, which
                // CloseFullScreen checks.
                case "IsFullScreen":
                    CloseFullScreen(sender);
                    break;
                case "RefreshFullScreen":
                    SetFullScreenMode(sender);
                    break;
                case "TimeIsChanging":
                    SliderChanged(sender);
                    break;
                case "IsPlaying":
                    // The returned flag decides whether TimerTick writes the media position into
                    // the slider.
                    isPlaying = IsPlayingChanged(sender);
                    break;
            }
        }

        private void TimerTick(object sender, EventArgs e)
        {
            if (DialogVideoPlayerElement.Source == null)
                return;
            if(!isWidthSet)
            {
                // Leaves a 40-unit margin, so a window 1920 wide gives a subtitle 1880 wide.
                Subtitle.Width = Window.GetWindow(this).Width - 40;
                Subtitle.CreateTextGeometry();
                isWidthSet = true;
                Keyboard.Focus(this);
            }
            // NaturalDuration has no time span until the media has opened, so the slider is not
            // touched before then.
            if (!DialogVideoPlayerElement.NaturalDuration.HasTimeSpan)
                return;
            if (!isPlaying)
                return;
            // Converts milliseconds to seconds with fractions, so 83,500 ms becomes 83.5.
            DialogTimeSlider.Value = DialogVideoPlayerElement.Position.TotalMilliseconds / 1000;

        }

        private void CloseFullScreen(object sender)
        {
            var viewmodel = (BaseVideoViewModel)sender;
            if (!viewmodel.IsFullScreen) 
            {
                // The handlers are detached before the element is closed, so no tick or
                // data-context event reaches a closed player; CloseWindow is set last.
                if (sender is INotifyPropertyChanged property)
                    property.PropertyChanged -= DataContextPropertyChanged;
                DataContextChanged -= OnDataContextChanged;
                timer.Tick -= TimerTick;
                DialogVideoPlayerElement.Close();
                viewmodel.CloseWindow = true;
            }
        }

        private void SetFullScreenMode(object sender)
        {
            var viewmodel = (BaseVideoViewModel)sender;
            // Only a true RefreshFullScreen reloads the media; setting it back to false raises the
            // same notification and is ignored here.
            if (!viewmodel.RefreshFullScreen)
                return;
            // VideoPath is treated as relative to the executable directory and joined to it with a
            // backslash.
            string path = $@"{IoC.Get<IDefaultFileLocations>().ExecutableDirectoryPath}\{viewmodel.VideoPath}";
            DialogVideoPlayerElement.Source = new Uri(path);
            // Seeks to VideoTime seconds before any call to Play, so playback begins at that
            // point.
            DialogVideoPlayerElement.Position = TimeSpan.FromSeconds(viewmodel.VideoTime);
            if (viewmodel.IsPlaying)
            {
                DialogVideoPlayerElement.Play();
                isPlaying = true;
            }

        }

        private void SliderChanged(object sender)
        {
            var viewmodel = (BaseVideoViewModel)sender;
            if (viewmodel.TimeIsChanging) //If this is true, the timer cannot change the slider
                return;

            //This gets called when the UI Slider Is Changed
            DialogVideoPlayerElement.Position = TimeSpan.FromSeconds(viewmodel.VideoTime);
            // Suppose the slider is at 10.0 and VideoTime is 12.0. The gap is more than one
            // second, so the slider is reset from the player's new position.
            if (Math.Abs(DialogTimeSlider.Value - viewmodel.VideoTime) > 1) //Occurs if left and right is held
                DialogTimeSlider.Value = DialogVideoPlayerElement.Position.TotalMilliseconds / 1000;
        }

        private bool IsPlayingChanged(object sender)
        {
            var viewmodel = (BaseVideoViewModel)sender;
            if (viewmodel.IsPlaying)
            {
                DialogVideoPlayerElement.Play();
                return true;
            }
            DialogVideoPlayerElement.Pause();
            return false;
        }
    }
}
