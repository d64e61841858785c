using System.Drawing;

namespace ValdeZa.SpeechExec.AudioCustomControls
{
   /// <summary>
   /// Encapsulation of a LevelMeter front-end.
   /// </summary>
   public class LevelMeterSection
   {
      private Color  activeColor;     // deafult active color
      private Color  inactiveColor;   // default inactive color
      /// <summary>
      /// In percent of the meter length, compared with each segment's start. It should rise from
      /// section to section, as the first section reaching past a segment is used.
      /// </summary>
      private int    endPosition;     // The ending position of the section.

      /// <summary>
      /// Class constructor
      /// </summary>
      /// <param name="rColor">Active color for the given section</param>
      /// <param name="rinactColor">Inactive color for the given section.</param>
      /// <param name="uiEndPos">Section ending position.</param>
      public LevelMeterSection(Color rColor, Color rinactColor, int uiEndPos )
      {
         activeColor    = rColor;
         inactiveColor  = rinactColor;
         endPosition    = uiEndPos;
      }
      /// <summary>
      /// Returns the active color of the given section.
      /// </summary>
      public Color ActiveColor
      {
          get
         {
            return activeColor;
         }
      }
      /// <summary>
      /// Returns the inactive color of the given section.
      /// </summary>
      public Color InactiveColor
      {
         get
         {
            return inactiveColor;
         }
      }
      /// <summary>
      /// Returns the end positon of the section.
      /// </summary>
      public int EndPosition
      {
         get
         {
            return endPosition;
         }
      }
   }
}
