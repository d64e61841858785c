/*
 * A list item that pairs any value with an image index and is displayed through its value's
 * ToString. Two items are equal only when they hold the same value object and the same index.
 */
using System;
using ValdeZa.SpeechExec.Shared.Exceptions;

namespace ValdeZa.SpeechExec.UICommon.Controls
{
	/// <summary>
	/// Item to be displayed in the XL116 combo-boxes/list-boxes.
	/// </summary>
	public class ExecListBoxItem
	{
		#region Member variables
		object _myValue;
		int    _myImageIndex;
		#endregion

		#region Constructors
		public ExecListBoxItem(object value, int index)
		{
			Trace.LogEnter("ExecListBoxItem", "ExecListBoxItem", "{0}", index);
            
            _myValue = value;
			_myImageIndex = index;
		}

		public ExecListBoxItem(object value) : this(value, -1)
		{
			Trace.LogEnter("ExecListBoxItem", "ExecListBoxItem");
		}

        /// <summary>
        /// Defaults to an empty string value and an image index of -1.
        /// </summary>
        public ExecListBoxItem() : this("")
		{
			Trace.LogEnter("ExecListBoxItem", "ExecListBoxItem");
		}
		#endregion
		
		#region Properties
		public object Value
		{
			get
			{
				return _myValue;
			}

			set
			{
				_myValue = value;
			}
		}

		public int ImageIndex
		{
			get
			{
				return _myImageIndex;
			}

			set
			{
				_myImageIndex = value;
			}
		}
		#endregion

        /// <summary>
        /// Value is compared with == on object, which is reference equality, so two items that each
        /// hold a separately boxed 5 are unequal. Anything that is not an ExecListBoxItem falls
        /// back to base reference equality.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is ExecListBoxItem)
            {
                ExecListBoxItem l = (ExecListBoxItem)obj;
                return (l.Value == this.Value && l.ImageIndex == this.ImageIndex);
            }

            return base.Equals (obj);
        }

		#region Overridden methods
		/// <summary>
		/// Value must not be null, because its ToString is called directly.
		/// </summary>
		public override string ToString()
		{
			return _myValue.ToString();
		}
		#endregion
	}
}
