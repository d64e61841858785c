/*
 * Gives a row of buttons one shared size and top, keeps their original gaps, and holds the button
 * on the anchor side in place. The buttons are sorted by their anchor-side edge and the gaps are
 * measured. They are then auto-sized to find the largest natural size and placed outward from the
 * anchor button.
 */
using Infragistics.Win.Misc;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace ValdeZa.SpeechExec.UICommon.UIHelper
{
    /// <summary>
    /// Helper class for control layout, e.g. aligining controls.
    /// </summary>
    public static class ControlLayoutHelper
    {
        public const int CONTROL_PADDING = 15;

        public static void AutoRepositionAndResizeButtons(bool anchorToRight,bool doNotShrink, params UltraButton[] controlsToAlign)
        {
            AnchorStyles anchorType = anchorToRight ? AnchorStyles.Right : AnchorStyles.Left;

            SortedList<int, UltraButton> items = new SortedList<int, UltraButton>();

            int maxHeight = -1;
            int maxWidth = -1;
            int btnMaxWidth = -1;

            foreach (UltraButton controlToAlign in controlsToAlign)
            {
                // When anchored right the key is the right edge; when anchored left it is the
                // negated left edge. Either way the last entry is the button nearest the anchor
                // side. Two buttons sharing that edge make a duplicate key, and Add throws.
                items.Add(anchorType == AnchorStyles.Right ? controlToAlign.Right : -controlToAlign.Left, controlToAlign);
                if (btnMaxWidth < controlToAlign.Width)
                {
                    btnMaxWidth = controlToAlign.Width;
                }
            }

            Dictionary<int, int> dictBtnDistanceToNextButton = new Dictionary<int, int>();
            // Entry i is the gap from button i to its neighbour toward the anchor. It is negative
            // when anchored right (Right 100, next Left 110 gives -10) and positive when anchored
            // left.
            dictBtnDistanceToNextButton[items.Count - 1] = 0;

            for (int i = items.Count - 2; i >= 0; i--)
            {
                dictBtnDistanceToNextButton[i] = 0;

                if (anchorType == AnchorStyles.Right)
                {
                    dictBtnDistanceToNextButton[i] += items[items.Keys[i]].Right - items[items.Keys[i + 1]].Left;
                }
                else
                {
                    dictBtnDistanceToNextButton[i] += items[items.Keys[i]].Left - items[items.Keys[i + 1]].Right;
                }
            }

            // Because a control might have a different width depending on it's text (e.g. Save/Save as), the maximum height and width are needed first
            foreach (UltraButton button in items.Values)
            {
                button.AutoSize = true;
                maxHeight = Math.Max(maxHeight, button.Height);
                maxWidth = Math.Max(maxWidth, button.Width);
            }

            int newTop = -1;
            // This is the anchor button's top; with no buttons the index is out of range and this
            // throws.
            newTop = Math.Max(newTop, items.Values[items.Count - 1].Top); // don't move buttons along the Y-Axis

            UltraButton previousButton = null;
            UltraButton button4 = null;
            int distanceMultiplier = (anchorType == AnchorStyles.Right) ? -1 : 1;
            int alignEdge = items.Keys[items.Count - 1];

            // Resize the controls and align them starting from the right-most one
            for (int i = items.Count - 1; i >= 0; i--)
            {
                button4 = items.Values[i];

                button4.AutoSize = false;
                button4.Height = maxHeight;
                // With doNotShrink, a width below the widest original width is raised back to it.
                button4.Width = (doNotShrink && maxWidth < btnMaxWidth) ? btnMaxWidth : maxWidth;

                button4.Top = newTop;

                if (previousButton != null)
                {
                    // Every button now has the same width, so adding this width steps past the
                    // previous button. Anchored right, a previous Left of 200, a gap of -10 and a
                    // width of 80 give 110.
                    button4.Left = previousButton.Left + dictBtnDistanceToNextButton[i] + distanceMultiplier*button4.Width;
                }
                else
                {
                    if (anchorType == AnchorStyles.Right)
                    {
                        // alignEdge is the anchor button's original Right, so its right edge stays
                        // fixed.
                        button4.Left = alignEdge - button4.Width;
                    }
                    else
                    {
                        // Negating the key restores the anchor button's original Left.
                        button4.Left = -alignEdge;
                    }
                }

                previousButton = button4;
            }
            
        }
        
    }
}
