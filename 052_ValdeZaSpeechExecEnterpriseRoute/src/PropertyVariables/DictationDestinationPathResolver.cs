using ValdeZa.SpeechExec.Common.IDs;
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.DictController;
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

using ValdeZa.SpeechExec.Enterprise.RouterInterface.Exceptions.PropertyVariables;
using ValdeZa.SpeechExec.Shared.Exceptions;
namespace ValdeZa.SpeechExec.Enterprise.RouterInterface.PropertyVariables

{
    /// <summary>
    /// Resolves the variables in the destination path in the DPS section
    /// </summary>
    public class DictationDestinationPathResolver
    {
        /// <summary>
        /// Characters swapped for '_' in substituted property values only; the static parts of the
        /// path are left to the later UNC validation. Backslash is not in the set, so a value may
        /// still add folder levels.
        /// </summary>
        private const string INVALID_FILE_NAME_CHARS = "?*|:\"<>";

        /// <summary>
        /// Regex object for checking the number of variable tags- compiled for improved performance
        /// </summary>
        static private Regex _regExForVariableCountChecking = new System.Text.RegularExpressions.Regex("%", RegexOptions.Compiled);

        /// <summary>
        /// Filled once in the constructor and only read afterwards; every lookup goes through
        /// GetByVariableName with the full "%Name%" form.
        /// </summary>
        private DestinationPathVariableCollection _destinationPathVariables = new DestinationPathVariableCollection();

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="destinationPathVariables">The declared property variable mappings (comes from management server). This might be empty as the DPS can name the property identifiers directly in the path.</param>
        public DictationDestinationPathResolver(DestinationPathVariable[] destinationPathVariables)
        {
            Trace.LogEnter("DictationDestinationPathResolver", "DictationDestinationPathResolver");

            // An empty array is accepted, since paths may name property identifiers directly; only
            // a null array is rejected.
            if (destinationPathVariables == null)
                throw new ArgumentNullException();

            foreach (DestinationPathVariable destinationPathVariable in destinationPathVariables)
                this._destinationPathVariables.Add(destinationPathVariable);
        }

        /// <summary>
        /// Resolves the path and returns the resolved path
        /// </summary>
        /// <param name="basePath">The basepath of the dictation. Example:\\server\share\%Username%\%RecordDate%\</param>
        /// <param name="iDictationPropertyCustomGetSet">A custom dictation property provider</param>
        /// <returns>The resolved path where all variables have been replaced with dictation property values</returns>
        public PathResolveResult ResolvePath(string basePath, IDictationPropertyCustomGetSet iDictationPropertyCustomGetSet)
        {
            Trace.LogEnter("DictationDestinationPathResolver", "ResolvePath", "{0}", new object[] { basePath });

            if (basePath == null)
                throw new PathToResolveIsEmptyException();

            // Trimming comes before the empty and length checks, so a path of only whitespace is
            // reported as empty, not as too short.
            basePath = basePath.Trim();

            if (basePath == "")
                throw new PathToResolveIsEmptyException();

            // Three characters is the minimum length after trimming; "ab" fails here before any %
            // parsing is done.
            if (basePath.Length < 3)
                throw new PathTooShortException();

            // check the basic format (even number of the special variable indicator tags) - this might throw VariableTagCountMismatchException
            CheckVariableTagCountWithException(basePath);

            // Starts as the trimmed base path; each variable is replaced in place, so static
            // chunks keep their text.
            string resolvedPath = basePath;
            string[] splitChunks = null;

            try 
            {
                // The basePath splitted by the variable tag % - each chunk after another just switching between constant and variable chunks
                splitChunks = SplitBasePath(basePath);
            }
            catch (System.Exception ex)
            {
                throw new PathCannotBeResolvedException(ex);
            }

            // Holds one entry per variable chunk, in path order, including repeats and empty
            // strings from "%%".
            List<string> rawVariableListFromChunks = null;
            try
            {
                // getting the raw variables from the splitted parts without doing the KeyNotFoundException check - only detecting % problems (for example %too%many%%percents) the static possibilities are evaluated already
                rawVariableListFromChunks = GetVariablesFromSplitChunks(splitChunks);
            }
            catch (System.Exception ex)
            {
                throw new PathCannotBeResolvedException(ex);
            }

            // Doing the KeyNotFoundException check for variables: this can throw PropertyVariableNotRecognizedException
            // We are not checking these in the loop as if the base path is erroneous we return with an exception
            CheckRawVariableListValidityWithException(rawVariableListFromChunks);

            List<DestinationPathVariableSample> variableValues;

            // Runs only after every variable has been checked as known, so a bad path fails before
            // any property is read from the dictation.
            resolvedPath = ReplaceVariablesWithPropertyValuesWithException(resolvedPath, rawVariableListFromChunks, iDictationPropertyCustomGetSet, out variableValues);

            bool isResolvedPathTooLong = false;
            try
            {
                // checking if the dynamic part of the path has any illegal characters
                DirectoryHelper.validateUNCPathWithEx(resolvedPath, null);
            }
            catch (ExURIInvalidChar)
            {
                // These helpers always throw, so no catch branch falls through to the return with
                // a bad path, except the too-long case below.
                ThrowPathContiainsInvalidCharacterException();
            }
            catch (ExURIInvalidBase)
            {
                ThrowPathFormatInvalidException();
            }
            catch (Common.Utility.Exceptions.DirectoryValidationException)
            {
                // If we have variables in the path, we'll regard this as a special case, because at this point
                // the resolved paths and variables are reported back to the server (for UI feedback)

                if (variableValues == null || variableValues.Count == 0)
                {
                    // No variables found,
                    // It's a hard error: the path is not valid.
                    throw new PathTooLongException();
                }

                // This is due to the path being too long, but it is fine (at this level)
                // However the path can still not be used
                isResolvedPathTooLong = true;
            }
            catch (NotSupportedException)
            {
                ThrowPathFormatInvalidException();
            }
            catch (System.Exception)
            {
                ThrowPathCannotBeResolvedException(string.Format("The path cannot be resolved. ({0})", resolvedPath));
            }

            // IsResolvedPathTooLong is only true when substituted values exist, so the caller can
            // show the samples even though the path cannot be used.
            return new PathResolveResult() {ResolvedPath = resolvedPath, Variables = variableValues, IsResolvedPathTooLong = isResolvedPathTooLong};
        }

        static private void ThrowPathFormatInvalidException()
        {
            Trace.LogEnter("DictationDestinationPathResolver", "ThrowPathFormatInvalidException");
            throw new PathFormatInvalidException();
        }

        /// <summary>
        /// Replaces the variables variables with concrete property values in the resolved base path
        /// </summary>
        /// <param name="resolvedPath">The base path which needs to have the property variables replaced.</param>
        /// <param name="rawVariableListFromChunks">Contains the variables to be replaces.</param>
        /// <param name="iDictationPropertyCustomGetSet">A custom dictation property provider</param>
        /// <returns>The base path without variables</returns>
        internal string ReplaceVariablesWithPropertyValuesWithException(string resolvedPath, List<string> rawVariableListFromChunks, IDictationPropertyCustomGetSet iDictationPropertyCustomGetSet, out List<DestinationPathVariableSample> variableValues)
        {
            Trace.LogEnter("DictationDestinationPathResolver", "ReplaceVariablesWithPropertyValuesWithException", "{0}", new object[] { resolvedPath });

            // One sample per distinct variable (case-insensitive); the capacity is only a hint, as
            // repeats are skipped.
            variableValues = new List<DestinationPathVariableSample>(rawVariableListFromChunks.Count);

            // Replacing all variables with what belong to them
            foreach (string variable in rawVariableListFromChunks)
            {
                DestinationPathVariable destinationPathVariable = null;
                try
                {
                    destinationPathVariable = _destinationPathVariables.GetByVariableName(variable);
                }
                catch (Exception)
                {
                    ThrowPropertyVariableNotRecognizedException(variable);
                }

                object propertyValue = null;
                try
                {
                    iDictationPropertyCustomGetSet.GetCustomProperty(destinationPathVariable.BasePropertyIdentifier, ref propertyValue);
                }
                catch (Exception)
                {
                    // A failing property provider is reported the same way as an unknown variable,
                    // so callers see one error type for both.
                    ThrowPropertyVariableNotRecognizedException(variable);
                }

                // destinationPathVariable is non-null here, because the catch above always throws.
                string formattedPropertyValue = ReplaceVariableWithPropertyValue(destinationPathVariable, propertyValue);

                // The variable values are inserted into the path, so possible path unfriendly characters are replaced with _
                formattedPropertyValue = ReplacePathUnfriendlyCharacters(formattedPropertyValue);

                // Replacing all variables with what belong to them
                // Why are we not replacing the RawVariableIdentifier?
                // => because people using the name and not the designation has expection that they'll be able to decide on the database value
                resolvedPath = resolvedPath.Replace(variable, formattedPropertyValue);

                // Grouping the variable and values for the response
                if (DestinationPathVariableSample.IndexOf(variableValues, variable) == -1)
                    variableValues.Add(new DestinationPathVariableSample() { VariableName = variable, SampleValue = formattedPropertyValue });
            }

            return resolvedPath;
        }

        /// <summary>
        /// Replaces a property variable with the proper dictation property value
        /// </summary>
        /// <param name="destinationPathVariable">Contains the property name and the format for string conversion</param>
        /// <param name="propertyValue">The value of the property that belongs to the destinationPathVariable.</param>
        /// <returns>The formatted property value</returns>
        internal string ReplaceVariableWithPropertyValue(DestinationPathVariable destinationPathVariable, object propertyValue)
        {
            Trace.LogEnter("DictationDestinationPathResolver", "ReplaceVariableWithPropertyValue");

            string formattedPropertyValue = "";

            if (propertyValue != null)
            {
                if (propertyValue is DateTime)
                {
                    DateTime dateTime = (DateTime)propertyValue;
                    try
                    {
                        // An invalid custom format falls back to yyyyMMdd, e.g. 5 March 2021
                        // becomes "20210305", instead of failing the route.
                        formattedPropertyValue = dateTime.ToString(destinationPathVariable.Format);
                    }
                    catch (FormatException)
                    {
                        formattedPropertyValue = dateTime.ToString("yyyyMMdd");
                    }
                }
                else
                    formattedPropertyValue = propertyValue.ToString();
            }

            // If the variable's value is not assigned, a default <novalue> value is used
            if (string.IsNullOrEmpty(formattedPropertyValue))
                formattedPropertyValue = string.Format("!_{0}_!", destinationPathVariable.VariableName.Substring(1, destinationPathVariable.VariableName.Length - 2));

            return formattedPropertyValue;
        }

        private string ReplacePathUnfriendlyCharacters(string formattedPropertyValue)
        {
            Trace.LogEnter("DictationDestinationPathResolver", "ReplacePathUnfriendlyCharacters", "{0}", new object[] { formattedPropertyValue });

            // Replacement is one character for one, so the output always has the same length as
            // the input.
            char[] fixedPropertyValue = new char[formattedPropertyValue.Length];

            for (int i = 0; i < formattedPropertyValue.Length; ++i)
            {
                char aCharacter = formattedPropertyValue[i];
                fixedPropertyValue[i] = ((INVALID_FILE_NAME_CHARS.IndexOf(aCharacter) == -1) ? aCharacter : '_');
            }

            ReplaceParentFolderSteps(fixedPropertyValue);

            return new string(fixedPropertyValue);
        }

        private static void ReplaceParentFolderSteps(char[] value)
        {
            int start = 0;
            for (int i = 0; i <= value.Length; ++i)
            {
                if (i < value.Length && value[i] != '\\' && value[i] != '/')
                    continue;

                string segment = new string(value, start, i - start);
                if (segment.Contains("..") && segment.Trim(' ', '.').Length == 0)
                {
                    for (int j = start; j < i; ++j)
                    {
                        if (value[j] == '.')
                            value[j] = '_';
                    }
                }
                start = i + 1;
            }
        }

        /// <summary>
        /// Returns the variables in the splitted base path
        /// </summary>
        /// <param name="splitChunks">Contains all the static and dynamic parts of the path</param>
        /// <returns>The variables only in the splitted base path</returns>
        internal virtual List<string> GetVariablesFromSplitChunks(string[] splitChunks)
        {
            Trace.LogEnter("DictationDestinationPathResolver", "GetVariablesFromSplitChunks");
            List<string> rawVariableList = new List<string>(10);

            // Split on % alternates static and variable chunks starting with static, so
            // odd-indexed chunks are variables: "a%X%b" gives ["a","X","b"] and only "X" is taken.
            bool areWeAtTheVariableChunk = false;

            foreach (string chunk in splitChunks)
            {
                if (areWeAtTheVariableChunk)
                {
                    // If we are at the variable chunk - we'll never be at the static chunks...
                    if (!string.IsNullOrEmpty(chunk))
                    {
                        // is it not an empty string?
                        string variable = "%" + chunk + "%";
                        rawVariableList.Add(variable);
                    }
                    else
                    {
                        // it's an empity string which can come from path: a%%a => this can only happen
                        // if and empty string is just between the two % signs (in the last version of this function we decided to be more strict)
                        // The RPS is just to signal that there are never two variables next to each other without a space or dash in between 
                        // Additionally we want to report to the end-user that he has double %% in his destination path
                        rawVariableList.Add(chunk);
                    }
                }
                areWeAtTheVariableChunk = !areWeAtTheVariableChunk;
            }

            return rawVariableList;
        }

        /// <summary>
        /// Checks that every variable is known in the variable collection and throws a PropertyVariableNotRecognizedException otherwise
        /// </summary>
        /// <param name="rawVariableList"></param>
        internal void CheckRawVariableListValidityWithException(List<string> rawVariableList)
        {
            Trace.LogEnter("DictationDestinationPathResolver", "CheckRawVariableListValidityWithException");

            foreach (string rawVariable in rawVariableList)
            {
                // %% or empty variable name => throw
                if (string.IsNullOrEmpty(rawVariable))
                    ThrowPropertyVariableNotRecognizedException(rawVariable);

                // The variable is cleared and surrounded with % signs, we should be able to find this in the variable collection
                try
                {
                    this._destinationPathVariables.GetByVariableName(rawVariable);
                }
                catch (KeyNotFoundException)
                {
                    // Only KeyNotFoundException is translated; any other failure from the lookup
                    // propagates unchanged.
                    ThrowPropertyVariableNotRecognizedException(rawVariable);
                }
            }
        }


        /// <summary>
        /// Checks the number of the variable identifier tags (eg. how many % are present)and throws a VariableTagCountMismatchException exception in case it is wrong
        /// </summary>
        /// <param name="basePath">The base path. The format should be e.g. \\%TAG1%-%TAG2%\%TAG3%.</param>
        internal void CheckVariableTagCountWithException(string basePath)
        {
            Trace.LogEnter("DictationDestinationPathResolver", "CheckVariableTagCountWithException", "{0}", new object[] { basePath });
            int matches = _regExForVariableCountChecking.Matches(basePath).Count;

            // Zero or an even count passes; e.g. "\\s\%A%\%B" has three % signs and is rejected.
            if ((matches == 0) || ((matches % 2) == 0))
                return;

            ThrowVariableTagCountMismatchException();
        }

        /// <summary>
        /// Splits the base path on the variable identifier tags (% signs)
        /// </summary>
        /// <param name="basePath"></param>
        /// <returns>The input path splitted on the % signs. The numbers of % signs are not checked, so if the number of them are wrong, exceptions will arise.</returns>
        internal virtual string[] SplitBasePath(string basePath)
        {
            Trace.LogEnter("DictationDestinationPathResolver", "SplitBasePath", "{0}", new object[] { basePath });
            // StringSplitOptions.None keeps empty chunks, which keeps the static/variable
            // alternation and makes "%%" detectable.
            return basePath.Split(new string[] { "%" }, StringSplitOptions.None);
        }

        /// <summary>
        /// Throws a PropertyVariableNotRecognizedException exception.
        /// </summary>
        /// <param name="variableName">The variable that is not recognized.</param>
        internal void ThrowPropertyVariableNotRecognizedException(string variableName)
        {
            Trace.LogEnter("DictationDestinationPathResolver", "ThrowPropertyVariableNotRecognizedException", "{0}", new object[] { variableName });
            throw new PropertyVariableNotRecognizedException(variableName);
        }

        /// <summary>
        /// Throws a VariableTagCountMismatchException exception.
        /// </summary>
        internal void ThrowVariableTagCountMismatchException()
        {
            Trace.LogEnter("DictationDestinationPathResolver", "ThrowVariableTagCountMismatchException");
            throw new VariableTagCountMismatchException();
        }

        static private void ThrowPathContiainsInvalidCharacterException()
        {
            Trace.LogEnter("DictationDestinationPathResolver", "ThrowPathContiainsInvalidCharacterException");
            throw new PathContiainsInvalidCharacterException();
        }

        static private void ThrowPathCannotBeResolvedException(string errorMessage)
        {
            Trace.LogEnter("DictationDestinationPathResolver", "ThrowPathCannotBeResolvedException", "{0}", new object[] { errorMessage });
            throw new PathCannotBeResolvedException(errorMessage, null);
        }
    }
}
