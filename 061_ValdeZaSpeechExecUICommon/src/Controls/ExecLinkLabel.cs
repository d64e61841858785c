/*
 * A link label whose clickable span is worked out from its text and cannot be set directly. Text
 * is stored raw, and at run time it is displayed with the marker tags removed. When
 * UseLinkAreaTags is on, the span between the tags becomes the link; otherwise the whole text
 * does. Setting Text or UseLinkAreaTags recomputes the area through calculateLinkArea and
 * setLinkArea. The public LinkArea setter does nothing.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using ValdeZa.SpeechExec.Shared.Exceptions;

namespace ValdeZa.SpeechExec.UICommon.Controls
{
	/// <summary>
	/// Summary description for ExecLinkLabel.
	/// </summary>
	public class ExecLinkLabel : LinkLabel
	{
		public ExecLinkLabel()
		{
			Trace.LogEnter("ExecLinkLabel", "ExecLinkLabel");

			calculateLinkArea();
		}

		#region Constant strings
		
        public const string	START_LINK_TAG = "[EXECLINKLABEL]";
		public const string	END_LINK_TAG   = "[/EXECLINKLABEL]";
		private readonly int START_LINK_TAG_LENGTH = START_LINK_TAG.Length;

		#endregion

		#region Member variables
		/// <summary>
		/// Raw text as last assigned, tags included; base.Text holds the displayed form.
		/// </summary>
		private string m_sText = "";
        private bool m_bUseLinkAreaTags = false;
		#endregion


		#region Text
	
		public override string Text 
		{
			get
			{
				return base.Text;
			}

			set
			{
				m_sText = value;

				if (!this.DesignMode)
				{
					base.Text = untagText(m_sText);
				}
				else
				{
					base.Text = m_sText;
				}

                calculateLinkArea();
			}
		}

		protected virtual string untagText(string s)
		{
            Trace.LogEnter("ExecLinkLabel", "untagText", "{0}", s);

			return s.Replace(START_LINK_TAG, "").Replace(END_LINK_TAG, "");
		}

        protected virtual void setLinkArea(int iStart, int iLength)
        {
            Trace.LogEnter("ExecLinkLabel", "setLinkArea", "{0}, {1}", iStart, iLength);
            
            // Any exception from building or assigning the area, such as one caused by
            // out-of-range values, is discarded.
            try
            {
                LinkArea l = new LinkArea(iStart, iLength);
                base.LinkArea = l;
            }
            catch
            {
            }
        }

        #endregion

        protected override void OnCreateControl()
        {
            Trace.LogEnter("ExecLinkLabel", "OnCreateControl");

            // Selectable is cleared both before and after base creation, so it is off once the
            // control exists.
            SetStyle(ControlStyles.Selectable, false);
            base.OnCreateControl();
            SetStyle(ControlStyles.Selectable, false);
        }	

		#region Link determination
		protected virtual void calculateLinkArea()
		{
            Trace.LogEnter("ExecLinkLabel", "calculateLinkArea");

            if (!this.UseLinkAreaTags)
			{
                this.setLinkArea(0, (this.Text == null) ? 0 : this.Text.Length);
			}
			else
			{
                if (m_sText == null || m_sText.Length == 0)
                {
                    this.setLinkArea(0, 0);
                    return;
                }
    			
				int start    = 0; 
				int length   = m_sText.Length;
                
				try
				{
					// Both indexes are found in the raw text. Outside the designer the displayed
					// text has lost the start tag, so the end index is moved back by the tag's
					// length. In the designer the start index is moved past the tag instead.
					// Example: for "Go [EXECLINKLABEL]here[/EXECLINKLABEL]" the start is 3 and the
					// end tag is at 22. At run time the end becomes 7, giving area (3, 4), which
					// covers "here" in "Go here".
					start    = m_sText.IndexOf(START_LINK_TAG);
					length   = m_sText.IndexOf(END_LINK_TAG);

					int wholeTextLength = this.Text.Length;

					if (start == -1 || length == -1)
					{
						start	= 0;
						length  = wholeTextLength;
					}
					else
					{
						if (!this.DesignMode)
						{
							length -= START_LINK_TAG_LENGTH;						
						}
						else
						{
							start  += START_LINK_TAG_LENGTH;						
						}
					}
				}
				finally
				{
                    // This runs even if an exception is thrown above, using whatever start and
                    // length hold at that point.
                    this.setLinkArea(start, length - start);
				}
			}
		}
		#endregion

		#region LinkArea
		
		/// <summary>
		/// Hides the base property. Because the setter ignores its value, assignments from the
		/// designer or from code leave the computed area unchanged.
		/// </summary>
		public new System.Windows.Forms.LinkArea LinkArea
		{
			get
			{
				return base.LinkArea;
			}

			set
			{
			}
		}
		#endregion


		#region UseLinkAreaTags property
		
		[Browsable(true)]
		[DefaultValue(false)]
		[Category("Behaviour")]
		public virtual bool UseLinkAreaTags 
		{
			get
			{
                return this.m_bUseLinkAreaTags;
			}

			set
			{
                this.m_bUseLinkAreaTags = value;
                this.calculateLinkArea();
			}
		}
		#endregion
	}
}
