/*
 * Treats two Type entries as equal when their ToString texts match ignoring case, and hashes the
 * lowercased text so that equal entries share a hash code.
 */
namespace ValdeZa.SpeechExec.Worklist.Controllers
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Comparer for Type entry in Path Settings.
    /// </summary>
    class DeniedFolderTypeComparer : EqualityComparer<Type>
    {
        public override bool Equals(Type x, Type y)
        {
            return String.Compare(x.ToString(), y.ToString(), true) == 0;
        }

        public override int GetHashCode(Type obj)
        {
            return obj.ToString().ToLower().GetHashCode();
        }
    }
}
