/*
 * Keeps a per-level registry of functionalities keyed by ID. Each level can have a parent created
 * through createNextLevelFunctionalitiesObject, and lookups check the parent chain before this
 * level's own table. An ID already held anywhere up the chain is never added again, so a child
 * cannot override an ancestor's entry. Adding stores a new Functionality with its handler and
 * enabled flag, pushes that flag to the toolbar, and raises FunctionalityAdded. Removing touches
 * only this level's table, then raises FunctionalityRemoved. Enabled-state reads and writes use
 * the same parent-first lookup, so they act on whichever level owns the ID.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using SpExec.Functionality.Main;

namespace ValdeZa.SpeechExec.Worklist.FunctionalityManagement
{
    /// <summary>
    /// 使用可能な機能管理クラスです。
    /// </summary>
    internal class EnabledFunctionalities
    {
        /// <summary>
        /// Level this object was created from, or null for a root; set only by
        /// createNextLevelFunctionalitiesObject.
        /// </summary>
        private EnabledFunctionalities m_Parent = null;

        internal event DelFunctionalityAdded FunctionalityAdded;
        internal event DelFunctionalityRemoved FunctionalityRemoved;

        /// <summary>
        /// This level's own entries, keyed by FuncID.ID with Functionality values; ancestors'
        /// entries are not copied here.
        /// </summary>
        private Hashtable m_hshFunctionality = new Hashtable();

        internal EnabledFunctionalities() { }

        internal bool isFunctionalityControlled(FunctionalityID funcID)
        {
            // Ancestors are checked first: with the root holding A and a child holding B, the
            // child reports A as controlled through its parent, while the root reports B as not
            // controlled.
            bool bControlled = isFunctionalityControlledByParent(funcID);
            if (!bControlled)
            {
                bControlled = isFunctionalityInHsh(funcID);
            }

            return bControlled;
        }

        internal bool isFunctionalityControlledByParent(FunctionalityID funcID)
        {
            if (m_Parent == null)
            {
                return false;
            }

            // Recurses up the chain, since each ancestor checks its own parent and then its table,
            // so this covers every level above this one.
            return m_Parent.isFunctionalityControlled(funcID);
        }

        internal void setFunctionalityEnabledState(FunctionalityID funcID, bool bNewEnabledState)
        {
            Functionality func = getFunctionality(funcID);
            // An ID unknown at every level is ignored without error.
            if (func != null)
            {
                func.Enabled = bNewEnabledState;
            }
        }

        internal bool isFunctionalityEnabled(FunctionalityID funcID)
        {
            Functionality func = getFunctionality(funcID);
            // Unknown IDs read as disabled.
            return func != null && func.Enabled;
        }

        internal Functionality getFunctionality(FunctionalityID funcID)
        {
            Functionality func = null;
            if (m_Parent != null)
            {
                func = m_Parent.getFunctionality(funcID);
            }
            // An ancestor's result wins; this level's table is read only when no ancestor holds
            // the ID.
            if (func == null && isFunctionalityInHsh(funcID))
            {
                func = getFunctionalityFromHsh(funcID);
            }
            return func;
        }

        internal void addFunctionality(FunctionalityID funcID, bool bEnabled, DelAudioFunctionality funcHandler)
        {
            // These overloads default bCanEnable to true and pass the handler on as an untyped
            // object.
            addFunctionality(funcID, bEnabled, true, funcHandler);
        }

        internal void addFunctionality(FunctionalityID funcID, bool bEnabled, DelAdaptivePBFunctionality funcHandler)
        {
            addFunctionality(funcID, bEnabled, true, funcHandler);
        }

        internal void addFunctionality(FunctionalityID funcID, bool bEnabled, DelVoidFunctionality funcHandler)
        {
            addFunctionality(funcID, bEnabled, true, funcHandler);
        }

        internal void addFunctionality(FunctionalityID funcID, bool bEnabled, bool bCanEnable, DelVoidFunctionality funcHandler)
        {
            addFunctionality(funcID, bEnabled, bCanEnable, (object)funcHandler);
        }

        internal void addFunctionality(FunctionalityID funcID, bool bEnabled, bool bCanEnable, object funcHandler)
        {
            // An already-controlled ID is skipped with no toolbar update and no event, so a second
            // call with a different bEnabled leaves the first state in place.
            if (!isFunctionalityControlled(funcID))
            {
                Functionality func = new Functionality(funcID, bCanEnable);
                func.FunctionalityExecutorHandler = funcHandler;
                func.Enabled = bEnabled;
                addFunctionalityToHsh(func);

                // The toolbar item gets the initial state before FunctionalityAdded listeners are
                // notified.
                FunctionalityController.UpdateToolbarItemEnableState(funcID, bEnabled);

                OnFunctionalityAdded(funcID);
            }
        }

        private void addFunctionality(FunctionalityID funcID, bool bEnabled)
        {
            if (!isFunctionalityControlled(funcID))
            {
                Functionality func = new Functionality(funcID, true);
                func.Enabled = bEnabled;
                addFunctionalityToHsh(func);

                FunctionalityController.UpdateToolbarItemEnableState(funcID, bEnabled);
            }
        }

        internal void removeFunctionality(FunctionalityID funcID)
        {
            // Only this level's table is changed; an ancestor's entry for the ID stays, yet
            // FunctionalityRemoved is still raised. Hashtable.Remove does nothing for an absent
            // key.
            removeFunctionalityFromHsh(funcID);
            OnFunctionalityRemoved(funcID);
        }

        internal EnabledFunctionalities createNextLevelFunctionalitiesObject()
        {
            EnabledFunctionalities funcs = new EnabledFunctionalities();
            // The child keeps a reference to this object, so entries added here later also become
            // visible to the child's lookups.
            funcs.m_Parent = this;

            return funcs;
        }

        internal Functionality[] AllFunctionalty
        {
            get
            {
                ArrayList functionalityList = new ArrayList();

                if (m_Parent != null)
                {
                    // Recursive: the root's entries come first, then each level down to this one;
                    // the order within one level follows the Hashtable and is not defined.
                    functionalityList.AddRange(m_Parent.AllFunctionalty);
                }

                functionalityList.AddRange(getAllFunctionalityInThisLevel());

                return functionalityList.ToArray(typeof(Functionality)) as Functionality[];
            }
        }

        protected virtual void OnFunctionalityAdded(FunctionalityID funcID)
        {
            if (FunctionalityAdded != null) { FunctionalityAdded(funcID); }
        }

        protected virtual void OnFunctionalityRemoved(FunctionalityID funcID)
        {
            if(FunctionalityRemoved != null) {FunctionalityRemoved(funcID);}
        }

        private ArrayList getAllFunctionalityInThisLevel()
        {
            return new ArrayList(m_hshFunctionality.Values);
        }

        private void addFunctionalityToHsh(Functionality func)
        {
            // Hashtable.Add throws on a duplicate key; the public add path checks
            // isFunctionalityControlled first.
            m_hshFunctionality.Add(func.FuncID.ID, func);
        }

        private Functionality getFunctionalityFromHsh(FunctionalityID funcID)
        {
            return m_hshFunctionality[funcID.ID] as Functionality;
        }

        private bool isFunctionalityInHsh(FunctionalityID funcID)
        {
            return m_hshFunctionality.ContainsKey(funcID.ID);
        }

        private void removeFunctionalityFromHsh(FunctionalityID funcID)
        {
            m_hshFunctionality.Remove(funcID.ID);
        }
    }
}
