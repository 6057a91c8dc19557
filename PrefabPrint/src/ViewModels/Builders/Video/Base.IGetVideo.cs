/*
 * Extends IVideoKeyWords with one call that returns an IVideoSizeBuilder.
 */
using Common.Builders.Video;

namespace PrefabPrint.ViewModels.Builders.Video {
    public interface IGetVideo : IVideoKeyWords {
        IVideoSizeBuilder GetVideo();
    }
}
