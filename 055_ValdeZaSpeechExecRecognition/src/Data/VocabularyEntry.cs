/*
 * Holds a written form and a spoken form for one vocabulary item and defines equality in which an
 * empty spoken form matches a spoken form that repeats the written one. Equality and hashing agree
 * because entries can only be equal when their WrittenForm strings match case-sensitively, and the
 * hash reads WrittenForm alone.
 */
using System;


namespace ValdeZa.SpeechExec.Recognition.Data
{
    public sealed class VocabularyEntry
    {
        /// <summary>
        /// Chains to the two-argument constructor with an empty spoken form, so that constructor's
        /// log entry and assignments run before this body's log entry.
        /// </summary>
        public VocabularyEntry(string writtenForm) : this(writtenForm, "")
        {
            Trace.LogEnter("VocabularyEntry", "VocabularyEntry", "{0}", new object[] { writtenForm });
        }

        public VocabularyEntry(string writtenForm, string spokenForm)
        {
            Trace.LogEnter("VocabularyEntry", "VocabularyEntry", "{0}, {1}", new object[] { writtenForm, spokenForm });

            WrittenForm = writtenForm;
            SpokenForm = spokenForm;
        }

        public string WrittenForm
        {
            get;
            set;
        }

        public string SpokenForm
        {
            get;
            set;
        }

        /// <summary>
        /// A null WrittenForm concatenates as empty, so it hashes as ";" without throwing.
        /// </summary>
        public override int GetHashCode()
        {
            // entries that compare equal may differ in SpokenForm, so only WrittenForm is hashed
            return (WrittenForm + ";").GetHashCode();
        }

        public static bool operator==(VocabularyEntry a, VocabularyEntry b)
        {
            // Casting to object compares references, so the null checks do not call this operator
            // again; a non-null left side defers to Equals.
            if ((object)a == null)
            {
                if ((object)b == null)
                    return true;
                else
                    return false;
            }

            return a.Equals(b);
        }

        public static bool operator!=(VocabularyEntry a, VocabularyEntry b) { return !(a == b); }

        public override bool Equals(object obj)
        {
            VocabularyEntry other = obj as VocabularyEntry;

            // Example: ("Dr", "") equals ("Dr", "Dr") through the empty-spoken-form rule, but not
            // ("Dr", "doctor"), and written forms differing only in case fail the first test.
            if (other != null)
            {
                // WrittenForms must be equal
                if (string.Compare(WrittenForm, other.WrittenForm, false) == 0)
                {
                    // if SpokenForms are equal, ok
                    if (string.Compare(SpokenForm, other.SpokenForm, false) == 0)
                    {
                        return true;
                    }
                    // if this.SpokenForm is empty and other's forms are identical, ok
                    if (SpokenForm == "" && string.Compare(other.WrittenForm, other.SpokenForm, false) == 0)
                    {
                        return true;
                    }
                    // if other.SpokenForm is empty and this entry's forms are identical, ok
                    if (other.SpokenForm == "" && string.Compare(WrittenForm, SpokenForm, false) == 0)
                    {
                        return true;
                    }
                }
            }

            return false;
        }
    }
}
