/*
 * Holds what the resolver returns: the path with its variables replaced, one sample value per
 * distinct variable, and a flag set when the resolved path failed validation but held variables.
 */
using System.Collections.Generic;

namespace ValdeZa.SpeechExec.Enterprise.RouterInterface.PropertyVariables
{
    public class PathResolveResult
    {
        public string ResolvedPath { get; set; }
        public List<DestinationPathVariableSample> Variables { get; set; }
        public bool IsResolvedPathTooLong { get; set; }
    }

    public class DestinationPathVariableSample
    {
        public string VariableName { get; set; }
        public string SampleValue { get; set; }

        /// <summary>
        /// Scans linearly, comparing names case-insensitively; returns the first match or -1, which
        /// the resolver uses to record each variable once.
        /// </summary>
        public static int IndexOf(List<DestinationPathVariableSample> variables, string variableName)
        {
            Trace.LogEnter("DestinationPathVariableSample", "IndexOf", "{0}", new object[] { variableName });
            for (int i = 0; i < variables.Count; ++i)
                if (string.Compare(variables[i].VariableName, variableName, true) == 0)
                    return i;
            return -1;
        }

        /// <summary>
        /// Compares names case-sensitively, unlike IndexOf.
        /// </summary>
        public override bool Equals(object obj)
        {
            DestinationPathVariableSample aSample = obj as DestinationPathVariableSample;
            if (aSample == null)
                return false;
            return string.Compare(this.VariableName, aSample.VariableName, false) == 0;
        }
    }
}
