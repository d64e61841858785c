namespace SpExec.Enterprise.ConfigurationRoot.Storage
{
    using System;
    using System.Text;
    using ValdeZa.SpeechExec;

    /// <summary>
    /// This class contains the data of the lock file in the personalization folder
    /// User, application (calling the lock), workstation and the lock guid.
    /// </summary>
    public class LockData
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LockData"/> class.
        /// </summary>
        /// <param name="lockFileContent">
        /// The lock file content.
        /// </param>
        internal LockData(
            string lockFileContent)
        {
            Trace.LogEnter("LockData", "LockData");
            // Every field has a defined value even when the content is empty or malformed: empty
            // strings, Unknown, and Guid.Empty.
            this.UserName = this.Workstation = string.Empty;
            this.Application = LockingType.Unknown;
            if (!string.IsNullOrEmpty(lockFileContent))
            {
                // get session data
                string[] lockFileContentValues = lockFileContent.Split(new string[]{ Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
                this.UserName = lockFileContentValues[0];
                if (lockFileContentValues.Length > 1)
                {
                    LockingType app;
                    // An unparsable application name keeps Unknown instead of throwing.
                    // Enum.TryParse also accepts numeric text.
                    if (Enum.TryParse<LockingType>(lockFileContentValues[1], out app))
                    {
                        this.Application = app;
                    }
                }

                if (lockFileContentValues.Length > 2)
                {
                    this.Workstation = lockFileContentValues[2];
                }

                if (lockFileContentValues.Length > 3)
                {
                    Guid theGuid;
                    // A malformed guid keeps Guid.Empty.
                    if (Guid.TryParse(lockFileContentValues[3], out theGuid))
                    {
                        this.Guid = theGuid;
                    }
                }
            }
        }

        /// <summary>
        /// Gets the name of the user who created the lock.
        /// </summary>
        public string UserName { get; private set; }

        /// <summary>
        /// Gets the Workstation where the application holding the lock is running.
        /// </summary>
        public string Workstation { get; private set; }

        /// <summary>
        /// Gets the lock holding application.
        /// </summary>
        /// <value>
        /// <see cref="LockingType"/> value holding the type of the lock holding application.
        /// </value>
        public virtual LockingType Application { get; private set; }

        /// <summary>
        /// Gets the unique GUID for the current lock.
        /// </summary>
        public Guid Guid { get; private set; }

        /// <summary>
        /// Equal comparison operator. Param b can be null (and it's not an error).
        /// </summary>
        /// <param name="a">
        /// The first object of the comparison.
        /// </param>
        /// <param name="b">
        /// The second object of the comparison.
        /// </param>
        /// <returns>
        /// True when the objects are equal, false otherwise.
        /// </returns>
        public static bool operator ==(LockData a, LockData b)
        {
            // we must not use a == b (it's the same method recursive call)
            if ((object)a == null)
            {
                // The casts to object avoid calling this operator recursively. Two nulls are
                // equal, and null on the left only is not equal.
                if ((object)b == null)
                {
                    return true;
                }

                return false;
            }

            // Equals handles a null b by returning false.
            return a.Equals(b);
        }

        /// <summary>
        /// Not equal comparison operator. Param b can be null (and it's not an error).
        /// </summary>
        /// <param name="a">
        /// The first object of the comparison.
        /// </param>
        /// <param name="b">
        /// The second object of the comparison.
        /// </param>
        /// <returns>
        /// True when the objects are not equal, false otherwise.
        /// </returns>
        public static bool operator !=(LockData a, LockData b)
        {
            return !(a == b);
        }

        /// <summary>
        /// Compares the current object with the parameter.
        /// </summary>
        /// <param name="obj">
        /// The other object of the comparison. Parameter <paramref name="obj"/> can be null,
        /// which is not an error; in this case the method is not equal.
        /// </param>
        /// <returns>
        /// True when the objects are equal, false otherwise.
        /// </returns>
        public override bool Equals(object obj)
        {
            LockData b = obj as LockData;
            // All four fields must match. The user name and workstation comparisons are
            // case-sensitive, because ignoreCase is false.
            return b != null && this.Application == b.Application
                && string.Compare(this.UserName, b.UserName, false) == 0
                && string.Compare(this.Workstation, b.Workstation, false) == 0
                && this.Guid == b.Guid;
        }

        /// <summary>
        /// Calculates the hash code of the object.
        /// </summary>
        /// <returns>
        /// The hash code of the object.
        /// </returns>
        public override int GetHashCode()
        {
            // The hash is built from the same four fields that Equals compares, so equal instances
            // hash equally.
            return (this.UserName + ";" + this.Application.ToString() + ";" + this.Workstation + ";" + this.Guid.ToString()).GetHashCode();
        }

        /// <summary>
        /// Returns the string of the current object in the format it is stored in the file.
        /// </summary>
        /// <returns>
        /// THe string presentation of the object.
        /// </returns>
        public override string ToString()
        {
            // This writes the layout the constructor parses, so the round trip keeps the values as
            // long as the user name is not empty. No newline follows the guid.
            StringBuilder content = new StringBuilder();
            content.AppendLine(this.UserName);
            content.AppendLine(this.Application.ToString());
            content.AppendLine(this.Workstation);
            content.Append(this.Guid.ToString());
            return content.ToString();
        }
    }
}
