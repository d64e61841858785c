/*
 * Holds one finish choice as an integer id, a title, a description and a highlighted part of the
 * description, all set once in a constructor and read only through getters.
 */
using System;

namespace ValdeZa.SpeechExec.UICommon.Enums
{
    public class FinishOption
    {
        private Int32 _optionId;
        private string _title;
        private string _description;
        private string _descriptionHighlight;
        /// <summary>
        /// Passes an empty string as the highlight, so this form leaves DescriptionHighlight empty
        /// rather than null.
        /// </summary>
        public FinishOption(Int32 optionId, string title, string description)
            : this(optionId, title, description, "")
        {

        }
        public FinishOption(Int32 optionId, string title, string description, string descriptionHighlight)
        {
            _optionId = optionId;
            _title = title;
            _description = description;
            _descriptionHighlight = descriptionHighlight;
        }

        public Int32 OptionId
        {
            get { return _optionId; }
        }

        public string Title
        {
            get { return _title; }
        }

        public string Description
        {
            get { return _description; }
        }

        public string DescriptionHighlight
        {
            get { return _descriptionHighlight; }
        }
    }
}
