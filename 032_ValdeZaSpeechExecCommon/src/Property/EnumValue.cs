/*
 * Pairs an ExecId with a display text and a separate ValueText, which starts out equal to the
 * text. ToString returns the text. Equals needs both a case-sensitive text match and Value ==
 * Value, so items that differ only in the case of their text are not equal. Clone builds a new
 * instance from the same id and text and copies ValueText.
 */
using System;
using ValdeZa.SpeechExec.Common.IDs;

namespace ValdeZa.SpeechExec.Common.Property
{
	/// <summary>
	/// Summary description for EnumValue.
	/// </summary>
	public class EnumValue
	{
		private ExecId m_iValue;
		private string m_sText;
        private string m_sValueText;
		public EnumValue(int iId, string sText)
            : this(new ExecId(iId), sText)
        {
        }
		
		public EnumValue(ExecId idValue, string sText)
		{
			Value = idValue;
			Text = sText;
            // ValueText starts as a copy of the display text and only diverges once a caller sets
            // it.
            ValueText = sText;
		}


		public ExecId Value
		{
			get { return m_iValue; }
			set{m_iValue = value;}
		}

		public string Text
		{
			get { return m_sText; }
			set{ m_sText = value; }
		}
        public string ValueText
		{
			get { return m_sValueText; }
			set{ m_sValueText = value; }
		}

		public override String ToString()
		{
			return Text;
		}

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            // Null and DBNull.Value are both treated as unequal, which suits values read from a
            // database column.
            if (obj == null || obj == System.DBNull.Value) return false;
            EnumValue e2 = obj as EnumValue;
            if (e2 == null) return false;
            // Passing false to string.Compare makes it case-sensitive, so "Low" and "low" with the
            // same Value are not equal.
            return (string.Compare(Text, e2.Text, false) == 0 && Value == e2.Value);
        }

        public EnumValue Clone()
        {
            // ValueText is set again after construction because the constructor resets it to the
            // text.
            return new EnumValue(m_iValue, m_sText) { ValueText = this.ValueText };
        }
	
	}
}
