using System;
using System.Data;
using System.Linq;
using ValdeZa.SpeechExec.Recognition.Dragon;

namespace ValdeZa.SpeechExec.Recognition.Data.DSUnknownWords
{
    /// <summary>
    /// The unknown words found in the documents of dictations for adaptation: per word its written and spoken form,
    /// the Dragon profiles of the dictations it was found in, and whether it is to be added to the vocabulary
    /// (AddToVocabulary: 0 no, 1 to those profiles, 2 to every profile).
    /// </summary>
    public class UnknownWordsDataTable : DataTable
    {
        public UnknownWordsDataTable()
            : base("UnknownWords")
        {
            Columns.Add("WrittenForm", typeof(string));
            Columns.Add("SpokenForm", typeof(string));
            Columns.Add("AddToVocabulary", typeof(int));
            Columns.Add("Profiles", typeof(DragonProfile[]));
        }

        public UnknownWordsRow this[int index]
        {
            get { return (UnknownWordsRow)Rows[index]; }
        }

        public UnknownWordsRow AddUnknownWordsRow(VocabularyEntry entry, int addToVocabulary, params DragonProfile[] profiles)
        {
            var row = (UnknownWordsRow)NewRow();
            row.VocabularyEntry = entry;
            row.AddToVocabulary = addToVocabulary;
            row.Profiles = profiles ?? new DragonProfile[0];
            Rows.Add(row);
            return row;
        }

        protected override Type GetRowType()
        {
            return typeof(UnknownWordsRow);
        }

        protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
        {
            return new UnknownWordsRow(builder);
        }
    }

    public class UnknownWordsRow : DataRow
    {
        protected internal UnknownWordsRow(DataRowBuilder builder)
            : base(builder)
        {
        }

        public VocabularyEntry VocabularyEntry
        {
            get { return new VocabularyEntry(this["WrittenForm"] as string ?? "", this["SpokenForm"] as string ?? ""); }
            set
            {
                this["WrittenForm"] = value == null ? "" : value.WrittenForm;
                this["SpokenForm"] = value == null ? "" : value.SpokenForm;
            }
        }

        /// <summary>0: not added; 1: added to the row's profiles; 2: added to every profile.</summary>
        public int AddToVocabulary
        {
            get { return this["AddToVocabulary"] is int ? (int)this["AddToVocabulary"] : 0; }
            set { this["AddToVocabulary"] = value; }
        }

        public DragonProfile[] Profiles
        {
            get { return this["Profiles"] as DragonProfile[] ?? new DragonProfile[0]; }
            set { this["Profiles"] = value; }
        }

        /// <summary>True when the word was found in a dictation of the profile (profiles compared with ==).</summary>
        public bool IsRelevantForProfile(DragonProfile profile)
        {
            return Profiles.Any(x => x == profile);
        }
    }
}
