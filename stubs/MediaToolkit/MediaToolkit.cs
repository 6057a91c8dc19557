// Stands in for MediaToolkit (not served here): Engine.GetMetadata asks ffprobe (from Debian's
// ffmpeg package, on the PATH) for the frame size of the file's first video stream.
using System;
using System.Diagnostics;

namespace MediaToolkit.Model
{
    public class MediaFile
    {
        public string Filename { get; set; }

        public Metadata Metadata { get; internal set; }
    }

    public class Metadata
    {
        public VideoData VideoData { get; internal set; }
    }

    public class VideoData
    {
        /// <summary>
        /// "WIDTHxHEIGHT", e.g. "1280x720".
        /// </summary>
        public string FrameSize { get; internal set; }
    }
}

namespace MediaToolkit
{
    using MediaToolkit.Model;

    public class Engine : IDisposable
    {
        public void GetMetadata(MediaFile inputFile)
        {
            var startInfo = new ProcessStartInfo("ffprobe",
                "-v error -select_streams v:0 -show_entries stream=width,height -of csv=s=x:p=0 \"" + inputFile.Filename + "\"")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
                CreateNoWindow = true
            };

            using (var process = Process.Start(startInfo))
            {
                var output = process.StandardOutput.ReadToEnd().Trim();
                var error = process.StandardError.ReadToEnd().Trim();
                process.WaitForExit();
                if (process.ExitCode != 0 || output.Length == 0)
                    throw new InvalidOperationException("ffprobe could not read " + inputFile.Filename + ": " + error);

                // Only FrameSize is filled in here, whereas the real MediaToolkit Engine also
                // reads details such as duration and audio data.
                inputFile.Metadata = new Metadata { VideoData = new VideoData { FrameSize = output.Split('\n')[0].Trim() } };
            }
        }

        public void Dispose()
        {
        }
    }
}
