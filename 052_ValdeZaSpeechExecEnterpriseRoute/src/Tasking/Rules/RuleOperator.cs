/*
 * How a rule combines its conditions: all must hold, or any one.
 */
namespace ValdeZa.SpeechExec.Enterprise.RouterInterface.Tasking.Rules
{
    public enum RuleOperator
    {
        And = 0,
        Or = 1
    }
}
