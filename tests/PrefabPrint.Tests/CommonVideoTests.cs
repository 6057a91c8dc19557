using System.Diagnostics;
using System.IO;
using Common.Builders.Video;
using Xunit;

namespace PrefabPrint.Tests
{
    /// <summary>
    /// The user manual reads a video's frame size through VideoBuilder (MediaToolkit stand-in,
    /// ffprobe). The video is made with ffmpeg, which must be installed.
    /// </summary>
    public class CommonVideoTests
    {
        [Fact]
        public void VideoBuilderSizesThePlayerFromTheVideosFrame()
        {
            var path = AppKernel.NewPath(".mp4");
            var ffmpeg = Process.Start(new ProcessStartInfo("ffmpeg",
                $"-v error -f lavfi -i color=c=blue:s=320x240:d=1 -pix_fmt yuv420p \"{path}\"") { UseShellExecute = false });
            ffmpeg.WaitForExit();
            Assert.Equal(0, ffmpeg.ExitCode);

            try
            {
                var video = new VideoBuilder().VideoPath(path).SetTitle("Import a model").Build();

                // The player is the frame plus 50 pixels of height for its controls.
                var frameSize = video.SizeEqualToVideoFrameSize();
                Assert.Equal(320, frameSize.Width);
                Assert.Equal(290, frameSize.Height);
                Assert.Equal("Import a model", frameSize.Title);

                // Scaled to fit 500 x 500: 320 x 290 grows by 500 / 320.
                var scaled = new VideoBuilder().VideoPath(path).SetTitle("Import a model").Build().ScaleToDefaultSize();
                Assert.Equal(500, scaled.Width);
                Assert.Equal(453, scaled.Height);
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
