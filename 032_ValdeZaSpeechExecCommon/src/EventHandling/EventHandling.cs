using System.Windows.Forms;

namespace ValdeZa.SpeechExec.Common.EventHandling
{
    public delegate void VoidDelegate();

    /// <summary>
    /// generic delegate descibing methods with five arguments, i.e. event with five arguments
    /// </summary>
    public delegate void TemplatedVoidFiveParamsDelegate<T, U, V, W, X>( T firstArgument, U secondArgument, V thirdArgument, W forthArgument, X fifthArgument );

    /// <summary>
    /// Four-argument counterpart of the generic event signatures, for events with four arguments.
    /// </summary>
    public delegate void TemplatedVoidFourParamsDelegate<T, U, V, W>( T firstArgument, U secondArgument, V thirdArgument, W forthArgument );

    /// <summary>
    /// generic delegate descibing methods with three arguments, i.e. event with three arguments
    /// </summary>
    public delegate void TemplatedVoidThreeParamsDelegate<T, U, V>( T firstArgument, U secondArgument, V thirdArgument );

    /// <summary>
    /// generic delegate descibing methods with two arguments, i.e. event with two arguments
    /// </summary>
    public delegate void TemplatedVoidTwoParamsDelegate<T, U>( T firstArgument, U secondArgument );

    /// <summary>
    /// Handlers receive the second argument by reference and may replace the caller's value. In a
    /// multicast call each handler sees what earlier handlers assigned.
    /// </summary>
    public delegate void TemplatedVoidTwoParamsSecondRefDelegate<R, T>( R firstArgument, ref T secondArgument );
}
