using Common.Builders.Common;

namespace Common.Builders.Video
{
    /// <summary>
    /// A video found by its key words in a user manual search.
    /// </summary>
    public interface IVideoKeyWords : IKeyWords
    {
    }
}
