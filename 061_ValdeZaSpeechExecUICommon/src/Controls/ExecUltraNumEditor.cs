/*
 * Numeric editor that clamps values assigned through its own Value property into the MinValue to
 * MaxValue range for double, integer and decimal types, parsing strings first. It puts the caret
 * after the last character whenever edit mode begins, and lets focus leave on a validation error.
 * Exceptions from the setter whose message mentions the range limits are swallowed and others
 * rethrown. Cast and null failures during normalization fall back to assigning the raw value.
 */
using System;
using Infragistics.Win.UltraWinEditors;
using System.Windows.Forms;
using System.Drawing;

namespace ValdeZa.SpeechExec.UICommon.Controls
{
    public class ExecUltraNumEditor : UltraNumericEditor
    {
        public ExecUltraNumEditor()
        {
            Trace.LogEnter("ExecUltraNumEditor", "ExecUltraNumEditor");
            // The handler sets RetainFocus to false, so the user can leave the field even while
            // its text fails validation.
            ValidationError += new ValidationErrorEventHandler(this.ExecUltraNumEditor_ValidationError);
            Appearance.BackColor = Color.White;        
        }

        #region overrides

        /// <summary>
        /// The base call runs first so the editor is already in edit mode when the caret is moved
        /// to the end.
        /// </summary>
        protected override void OnAfterEnterEditMode(System.EventArgs args)
        {
            Trace.LogEnter("ExecUltraNumEditor", "OnAfterEnterEditMode");
            base.OnAfterEnterEditMode(args);
            goAfterLastChar();
        }

        #endregion

        #region methods

        /// <summary>
        /// Focus is taken first so that the caret move acts on the focused editor.
        /// </summary>
        public void goAfterLastCharAndEdit()
        {
            Trace.LogEnter("ExecUltraNumEditor", "goAfterLastCharAndEdit");

            Focus();
            goAfterLastChar();
        }

        public void goAfterLastChar()
        {
            Trace.LogEnter("ExecUltraNumEditor", "goAfterLastChar");
            this.PerformAction(Infragistics.Win.UltraWinMaskedEdit.MaskedEditAction.AfterLastCharacter, false, false);
        }

        #endregion

        private void ExecUltraNumEditor_ValidationError(object sender, ValidationErrorEventArgs e)
        {
            Trace.LogEnter("ExecUltraNumEditor", "ExecUltraNumEditor_ValidationError");
            e.RetainFocus = false;
        }

        /// <summary>
        /// Declared with new, so clamping applies only when Value is accessed through this type; a
        /// base-typed reference sets the value directly.
        /// </summary>
        public new object Value
        {
            get
            {
                return base.Value;
            }
            set
            {
                try
                {
                    TrySetValueByNormalizing(value);
                }
                catch (Exception ex)
                {
                    string exMessage = ex.Message;
                    // Only exceptions whose message names MinValue or MaxValue are ignored; any
                    // other exception propagates.
                    if (!exMessage.Contains("MinValue") && !exMessage.Contains("MaxValue"))
                    {
                        throw;
                    }
                }
            }
        }

        void TrySetValueByNormalizing(object value)
        {
            Trace.LogEnterC($"value: {value}", "ExecUltraNumEditor", "TrySetValueByNormalizing");

            NumericType currentNumericType = this.NumericType;
            try
            {
                switch (currentNumericType)
                {
                    case NumericType.Double:
                        {
                            // Each case starts from MinValue, but TryParse always overwrites its
                            // out value and sets zero on failure, using the current culture. With
                            // a range of 5 to 10, "abc" parses to 0 and is clamped to 5.
                            double resultDouble = (double)MinValue;
                            if (value is string)
                            {
                                double.TryParse((string)value, out resultDouble);
                            }
                            else
                            {
                                // Unboxing needs the exact boxed type, so a boxed int here throws
                                // InvalidCastException and the catch below stores the value
                                // unclamped.
                                resultDouble = (double)value;
                            }
                            base.Value = Math.Min((double)MaxValue, Math.Max((double)MinValue, resultDouble));
                            break;
                        }

                    case NumericType.Integer:
                        {
                            int resultInt = (int)MinValue;
                            if (value is string)
                            {
                                int.TryParse((string)value, out resultInt);
                            }
                            else
                            {
                                resultInt = (int)value;
                            }
                            // Clamping example with range 1 to 99: 150 gives Math.Max(1, 150) =
                            // 150, then Math.Min(99, 150) = 99.
                            base.Value = Math.Min((int)MaxValue, Math.Max((int)MinValue, resultInt));
                            break;
                        }

                    case NumericType.Decimal:
                        {
                            decimal resultDec = (decimal)MinValue;
                            if (value is string)
                            {
                                decimal.TryParse((string)value, out resultDec);
                            }
                            else
                            {
                                resultDec = (decimal)value;
                            }
                            base.Value = Math.Min((decimal)MaxValue, Math.Max((decimal)MinValue, resultDec));
                            break;
                        }
                    // Numeric types other than these three are assigned without parsing or
                    // clamping.
                    default:
                        {
                            base.Value = value;
                            break;
                        }
                }
            }
            catch (Exception e) when (e is InvalidCastException || e is NullReferenceException)
            {
                Trace.LogErrorC(e, "TrySetValueByNormalizing");
                base.Value = value;
            }
            finally
            {
                // Logs whatever value the base editor holds after either path.
                Trace.LogDebugCWithReturnValuePrefix<object>(base.Value, "TrySetValueByNormalizing");
            }
        }
    }
}
