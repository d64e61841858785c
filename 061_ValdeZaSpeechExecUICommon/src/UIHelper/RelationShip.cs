/*
 * Enables or disables groups of destination controls from the state of their source controls. Each
 * relationship holds its source and destination lists, a reversal flag and an AND/OR operator, and
 * Evaluate recomputes the destinations from scratch. The check relationship combines the sources'
 * boolean Checked values and sets a reason text on disabled destinations through its parent; the
 * deny relationship combines the sources' Enabled flags instead.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;

namespace ValdeZa.SpeechExec.UICommon.UIHelper
{
	/// <summary>
	/// Base class for relations between rules and actions
	/// </summary>
	internal abstract class RelationShip
	{
		protected List<Control> m_sourceControls = new List<Control>();
		protected List<Control> m_destControls = new List<Control>();
		protected bool m_reversed;
		protected SourceControlOperator m_sourceOperator = SourceControlOperator.OR;

		internal abstract void Evaluate();
		internal void EnableAll()
		{
			foreach (Control control in m_destControls)
			{
				control.Enabled = true;
			}
		}
		internal void DisableAll()
		{
			foreach (Control control in m_destControls)
			{
				control.Enabled = false;
			}
		}
	}

	/// <summary>
	/// This rule checks a source control ANDed or ORed with another source control
	/// relations hip can reverse behavior of the destination controls
	/// control can display a message in a bubble for explaining why they are disabled
	/// </summary>
	internal sealed class CheckRelationShip : RelationShip
	{
		private bool m_changeDestinationsOnlyIfSourceEnabled;
		private ControlAccessHelper _parent;
		
		private string m_reason = string.Empty;

		internal CheckRelationShip(Control[] sourceControls, Control[] destControls, string denyReason, bool changeDestsOnlyIfSourceEnabled, bool reversed, SourceControlOperator sourceOperator, ControlAccessHelper parent)
		{
			m_sourceControls.AddRange(sourceControls);
			m_destControls.AddRange(destControls);
			m_changeDestinationsOnlyIfSourceEnabled = changeDestsOnlyIfSourceEnabled;
			m_reason = denyReason;
			m_reversed = reversed;
			m_sourceOperator = sourceOperator;
            _parent = parent;
        }
		internal override void Evaluate()
		{
			// Starting at true for AND and false for OR keeps the fold neutral, so an empty source
			// list gives true under AND and false under OR.
			bool result = m_sourceOperator == SourceControlOperator.AND;

			foreach (Control control in m_sourceControls)
			{
				// Checked is read by reflection so that any control type exposing a boolean
				// Checked property can act as a source.
				PropertyInfo checkedProperty = control.GetType().GetProperty("Checked");
				if (checkedProperty != null && checkedProperty.PropertyType == typeof(Boolean))
				{
					bool boolValue = (bool)checkedProperty.GetValue(control, null);
					if (m_changeDestinationsOnlyIfSourceEnabled)
					{
						// With this flag set, a checked but disabled source counts as unchecked.
						boolValue = boolValue && control.Enabled;
					}
					result = m_sourceOperator == SourceControlOperator.AND ? result & boolValue : result | boolValue;

				}
				else
				{
					// A source without a boolean Checked property stops the whole evaluation,
					// leaving every destination unchanged.
					return;
				}
			}
			foreach (Control control in m_destControls)
			{
				// Example with OR and reversed: A checked, B unchecked gives true, so all
				// destinations become disabled.
				control.Enabled = m_reversed ? !result : result;
				// A disabled destination gets the deny reason and an enabled one gets an empty
				// string, which replaces any earlier text.
				_parent.SetError(control, control.Enabled ? string.Empty : m_reason);
			}
		}
		internal bool ChangeDestsOnlyIfSourceEnabled
		{
			get { return m_changeDestinationsOnlyIfSourceEnabled; }
		}
	}

	/// <summary>
	/// Relation where for example checkbox A disables dropdown box B
	/// Relation can reverse behaviour
	/// </summary>
	internal sealed class DenyRelationShip : RelationShip
	{
		internal DenyRelationShip(Control[] sourceControls, Control[] destControls, bool reverse, SourceControlOperator sourceOperator)
		{
			m_sourceControls.AddRange(sourceControls);
			m_destControls.AddRange(destControls);
			m_reversed = reverse;
			m_sourceOperator = sourceOperator;
		}

		internal override void Evaluate()
		{
			bool result = m_sourceOperator == SourceControlOperator.AND;

			foreach (Control control in m_sourceControls)
			{
				// Example with AND: sources enabled and disabled give false, so destinations are
				// disabled unless reversed.
				result = m_sourceOperator == SourceControlOperator.AND ? result && control.Enabled : result || control.Enabled;
			}
			foreach (Control control in m_destControls)
			{
				control.Enabled = m_reversed ? !result : result;
			}
		}
	}
}
