/*
 * Text style names, mostly MaterialDesign text block styles, plus Unknown at zero and Default; the
 * headline entries run from 6 down to 1.
 */
namespace Common.Enum
{
  public enum TextStylesEnum
  {
    Unknown,
    Default,
    MaterialDesignButtonTextBlock,
    MaterialDesignCaptionTextBlock,
    MaterialDesignBody2TextBlock,
    MaterialDesignSubtitle2TextBlock,
    MaterialDesignSubtitle1TextBlock,
    MaterialDesignHeadline6TextBlock,
    MaterialDesignHeadline5TextBlock,
    MaterialDesignHeadline4TextBlock,
    MaterialDesignHeadline3TextBlock,
    MaterialDesignHeadline2TextBlock,
    MaterialDesignHeadline1TextBlock
  }
}
