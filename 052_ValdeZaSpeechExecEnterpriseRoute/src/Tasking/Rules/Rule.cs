/*
 * A rule holds source folders keyed by path, an ordered list of conditions and a RuleOperator.
 * Adding a folder whose path is already present does nothing. Removal goes by path, so any
 * SourceFolder with the same path removes the stored one. Validate requires at least one folder,
 * calls Validate on each condition (which throws on a failed null check), and returns true when
 * nothing throws.
 */
using System;
using System.Collections.Generic;

using ValdeZa.SpeechExec.Enterprise.RouterInterface.Exceptions;

namespace ValdeZa.SpeechExec.Enterprise.RouterInterface.Tasking.Rules
{
    /// <summary>
    /// Holds all the information that defines a Rule
    /// </summary>
    [Serializable]
    public class Rule
    {
        private Dictionary<string, SourceFolder> m_sourceFolders;
        private List<Condition> m_conditions;

        /// <summary>
        /// Internal, so rules are created only within this assembly.
        /// </summary>
        internal Rule()
        {
            Trace.LogEnter("Rule", "Rule");
            m_sourceFolders = new Dictionary<string, SourceFolder>();
            m_conditions = new List<Condition>();
        }

        public Rule Clone()
        {
            Trace.LogEnter("Rule", "Clone");

            // Folders are cloned, but conditions are added as the same instances, so the clone
            // shares its Condition objects with the original.
            Rule clone = new Rule();
            foreach (SourceFolder sf in m_sourceFolders.Values)
            {
                clone.AddSourceFolder(sf.Clone());
            }

            foreach (Condition cond in m_conditions)
            {
                clone.AddCondition(cond);
            }

            clone.Operator = Operator;

            return clone;
        }

        public bool Validate()
        {
            Trace.LogEnter("Rule", "Validate");
            // Make sure that there is at least one SourceFolder
            if (m_sourceFolders.Count == 0)
            {
                throw new InvalidRuleException("No sourcefolders specified for the current rule.");
            }

            foreach (Condition cond in m_conditions)
            {
                cond.Validate();
            }

            return true;
        }

        public void AddCondition(Condition condition)
        {
            Trace.LogEnter("Rule", "AddCondition");
            m_conditions.Add(condition);
        }

        public void RemoveCondition(Condition condition)
        {
            Trace.LogEnter("Rule", "RemoveCondition");
            m_conditions.Remove(condition);
        }

        public void AddSourceFolder(SourceFolder sourceFolder)
        {
            Trace.LogEnter("Rule", "AddSourceFolder");
            // Keys use the default case-sensitive ordinal string comparison, so C:\In and c:\in
            // count as two folders; a null FolderPath throws ArgumentNullException.
            if (!m_sourceFolders.ContainsKey(sourceFolder.FolderPath))
            {
                m_sourceFolders.Add(sourceFolder.FolderPath, sourceFolder);
            }
        }

        public void RemoveSourceFolder(SourceFolder sourceFolder)
        {
            Trace.LogEnter("Rule", "RemoveSourceFolder");
            if (m_sourceFolders.ContainsKey(sourceFolder.FolderPath))
            {
                m_sourceFolders.Remove(sourceFolder.FolderPath);
            }
        }


        /// <summary>
        /// Returns a new array on each call; changing the array leaves the rule untouched, but the
        /// SourceFolder objects are shared.
        /// </summary>
        public SourceFolder[] SourceFolders
        {
            get 
            {
                SourceFolder[] sourceFolders = new SourceFolder[m_sourceFolders.Values.Count];
                m_sourceFolders.Values.CopyTo(sourceFolders, 0);
                return sourceFolders;
            }
        }

        public Condition[] Conditions
        {
            // Also a new array on each call, in the order the conditions were added.
            get { return m_conditions.ToArray(); }
        }

        public RuleOperator Operator { get; set;}
    }
}
