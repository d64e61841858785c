/*
 * Mirrors a PriorityList into a four-column DataTable bound to a grid and writes user edits back.
 * The ColumnChanged handler updates the matching band, lets the list repair its boundaries, posts
 * a refill of the table and raises PrioritySettingsChanged. The m_filling flag separates user
 * edits from the panel's own refills. Rows map to bands by index, so the table and the list must
 * stay in the same order.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace ValdeZa.SpeechExec.UICommon.Controls.PriorityList
{
	/// <summary>
	/// The priority bands of the dictation list in a grid (from, to, colour, urgent): editing a bound,
	/// the colour or the urgent mark changes the list, which keeps its bands consecutive.
	/// </summary>
	public class PriorityListPanel : UserControl
	{
		public const string Col_LowerBound = "LowerBound";
		public const string Col_UpperBound = "UpperBound";
		public const string Col_Color = "Color";
		public const string Col_IsUrgent = "IsUrgent";

		private readonly PriorityListGrid gri;
		private readonly DataTable m_table;
		private PriorityList m_priorityList = new PriorityList();
		/// <summary>
		/// True while Fill rewrites the table, so any change events it causes are not treated as
		/// user edits.
		/// </summary>
		private bool m_filling;

		/// <summary>Raised when the user changes a band.</summary>
		public event EventHandler PrioritySettingsChanged;

		public PriorityListPanel()
		{
			m_table = new DataTable("Priorities");
			m_table.Columns.Add(Col_LowerBound, typeof(int));
			m_table.Columns.Add(Col_UpperBound, typeof(int));
			m_table.Columns.Add(Col_Color, typeof(string));
			m_table.Columns.Add(Col_IsUrgent, typeof(bool));
			m_table.ColumnChanged += m_table_ColumnChanged;
			gri = new PriorityListGrid { Name = "gri", Dock = DockStyle.Fill };
			Controls.Add(gri);
			gri.DataSource = m_table;
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public PriorityList PriorityList
		{
			get { return m_priorityList; }
			set
			{
				// Null becomes an empty list, so the panel never holds null.
				m_priorityList = value ?? new PriorityList();
				Fill();
			}
		}

		private void Fill()
		{
			m_filling = true;
			try
			{
				m_table.Rows.Clear();
				foreach (DictationPriority band in m_priorityList)
				{
					m_table.Rows.Add(band.LowerBound, band.UpperBound, band.Color.Name, band.IsUrgent);
				}
				// Marks the freshly loaded rows as unchanged.
				m_table.AcceptChanges();
			}
			finally
			{
				m_filling = false;
			}
		}

		private void m_table_ColumnChanged(object sender, DataColumnChangeEventArgs e)
		{
			if (m_filling)
			{
				return;
			}
			int index = m_table.Rows.IndexOf(e.Row);
			// Rows with no band at the same index are ignored.
			if (index < 0 || index >= m_priorityList.Count)
			{
				return;
			}
			DictationPriority band = m_priorityList[index];
			switch (e.Column.ColumnName)
			{
				case Col_LowerBound:
					// The first band's lower bound is never changed here. For any later band, the
					// previous band ends one below the new value: setting band 2's lower bound to
					// 50 makes band 1 end at 49.
					if (band.LowerBoundEditable && index > 0)
					{
						m_priorityList[index - 1].UpperBound = (int)e.ProposedValue - 1;
						band.LowerBound = (int)e.ProposedValue;
					}
					break;
				case Col_UpperBound:
					if (band.UpperBoundEditable)
					{
						band.UpperBound = (int)e.ProposedValue;
					}
					break;
				case Col_Color:
					Color color = Color.FromName((string)e.ProposedValue);
					band.ColorName = color.Name;
					band.Win32Color = ColorTranslator.ToWin32(color);
					break;
				case Col_IsUrgent:
					band.IsUrgent = (bool)e.ProposedValue;
					break;
			}
			m_priorityList.FixBoundaries();
			// The refill is posted rather than run now, because the table is still inside its
			// column-change event.
			BeginInvokeFill();
			PrioritySettingsChanged?.Invoke(this, EventArgs.Empty);
		}

		/// <summary>The rows show the bounds as fixed, once the current edit is done.</summary>
		private void BeginInvokeFill()
		{
			// Without a window handle nothing can be posted, so the table is left as edited.
			if (IsHandleCreated)
			{
				BeginInvoke(new MethodInvoker(Fill));
			}
		}
	}
}
