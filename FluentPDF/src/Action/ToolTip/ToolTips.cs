/*
 * Static queue of pending tooltips, shared process-wide, together with the page they were queued
 * for.
 */
using System.Collections.Generic;

namespace FluentPDF.Action.ToolTip
{
    internal static class ToolTips
    {
        private static List<ToolTip> toolTips = new List<ToolTip>();
        internal static void AddToolTip(ToolTip toolTip)
        {
            toolTips.Add(toolTip);
        }

        internal static List<ToolTip> GetToolTips()
        {
            return toolTips;
        }

        internal static int CurrentToolTipPage;

        /// <summary>
        /// Creates each queued tooltip's close area, so each tooltip must already be built. It then
        /// empties the queue and sets the page to -1.
        /// </summary>
        internal static void ResetToolTips()
        {
            foreach (var toolTip in toolTips)
            {
                toolTip.GetCloseToolTipLayer().Create();
            }

            toolTips = new List<ToolTip>();
            CurrentToolTipPage = -1;
        }
    }
}
