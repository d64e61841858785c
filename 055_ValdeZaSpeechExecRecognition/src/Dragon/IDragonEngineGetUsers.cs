/*
 * Declares one method that returns a string list of users for a path.
 */
using System.Collections.Generic;

namespace ValdeZa.SpeechExec.Recognition.Dragon
{
    public interface IDragonEngineGetUsers
    {
        List<string> EngineGetUsers(string path);
    }
}
