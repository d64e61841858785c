/*
 * Exception types for problems found while reading directory groups and users. Apart from the
 * first, each type keeps the names passed to its constructor and builds its text only when Message
 * is read, by filling a localized resource template. The base exception is given no message of its
 * own.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace GALNENIA.RemoteDeviceManagement.Common
{
    [Serializable]
    public class InvalidADStructureException : ADReaderExceptionBase
    {
        public InvalidADStructureException()
        {
        }
    }

    [Serializable]
    public class TooLongADGroupNameException : Exception
    {
        public TooLongADGroupNameException(string groupName)
        {
            _GroupName = groupName;
        }

        public override string Message
        {
            get
            {
                return string.Format(Res.ERROR_TooLongADGroupNameException, _GroupName);
            }
        }

        private string _GroupName = null;
    }

    [Serializable]
    public class NonUniqueADGroupNameException : Exception
    {
        public NonUniqueADGroupNameException(string groupName, string parentName)
        {
            _GroupName = groupName;
            _ParentName = parentName;
        }

        public override string Message
        {
            get
            {
                // A null parent selects the template that takes only the group name; otherwise
                // both names fill the second template.
                if (_ParentName == null)
                    return String.Format(Res.ERROR_NonUniqueADGroupNameException_NoParent, _GroupName);

                return string.Format(Res.ERROR_NonUniqueADGroupNameException_WithParent, _GroupName, _ParentName);
            }
        }

        private string _GroupName = null;
        private string _ParentName = null;        
    }

    [Serializable]
    public class TooLongADUserNameException : Exception
    {
        public TooLongADUserNameException(string userName)
        {
            _UserName = userName;
        }

        public override string Message
        {
            get
            {
                return string.Format(Res.ERROR_TooLongADUserNameException, _UserName);
            }
        }

        private string _UserName = null;
    }

    [Serializable]
    public class ADUserMultipleGroupsException : Exception
    {
        public ADUserMultipleGroupsException(string userName, IEnumerable<string> groupNames)
        {
            _UserName = userName;
            // The sequence reference is stored as given, so Message enumerates it again on every
            // read and reflects later changes to an underlying collection.
            _GroupNames = groupNames;
        }

        public override string Message
        {
            get
            {
                // Each group name goes through the per-line template, and the results are joined
                // with no separator. With groups A and B the second argument is line(A) followed
                // directly by line(B).
                return string.Format(Res.ERROR_ADUserMultipleGroupsException, _UserName,
                    string.Join("",
                    _GroupNames.Select(g => string.Format(Res.ERROR_ADUserMultipleGroupsException_Line, g))
                    ));
            }
        }

        private string _UserName = null;
        private IEnumerable<string> _GroupNames = null;
    }
}
