using System.Diagnostics;

namespace ValdeZa.SpeechExec.Common.IDs
{
	public class ExecId
	{
		#region --- FIELDS --- //
		protected int m_iId;

		#endregion

		#region --- OPERATORS --- //

		/// <param name="a"></param>
		/// <param name="b"></param>
		/// <returns>true if there are equal</returns>
		[DebuggerStepThrough]
		public static bool operator==(ExecId a, ExecId b)
		{
			// If both are null, or both are same instance, return true.
			if (ReferenceEquals(a, b)) return true;

			// If one is null, but not both, return false.
			if (((object)a == null) || ((object)b == null)) return false;

			// check equality
			if (a.GetType() == b.GetType() && a.Id == b.Id) return true;

			// other error cases
			return false;
		}

		[DebuggerStepThrough]
		public static bool operator!=(ExecId a, ExecId b)
		{
			return !(a == b);
		}

		#endregion

		#region --- METHODS --- //
		/// <param name="id">The ID</param>
		[DebuggerStepThrough]
		public ExecId(int id)
		{
			m_iId = id;
		}

		[DebuggerStepThrough]
		public virtual ExecId Clone()
		{
			// Copies the runtime type and its fields, so a subclass that does not override this
			// still gets a clone of its own type, which compares equal to its source.
			return (ExecId)MemberwiseClone();
		}

		public void clear()
		{
			m_iId = 0;
		}
		#endregion

		#region --- PROPERTIES --- //
		/// <value>The Id</value>
		public int Id
		{
			[DebuggerStepThrough]
			get { return m_iId; }
		}

		#endregion

		#region --- OVERRIDES --- //
		/// <returns>True if both object are the same, false otherwise</returns>
		[DebuggerStepThrough]
		public override bool Equals(object o)
		{
			// A non-ExecId or null argument becomes null here, so the result is false.
			return this == (o as ExecId);
		}

		/// <returns>Hashcode of this object</returns>
		[DebuggerStepThrough]
		public override int GetHashCode()
		{
			// Same-number ids of different subclasses share this hash but still compare unequal.
			return Id;
		}

		/// <returns>Id on string format</returns>
		[DebuggerStepThrough]
		public override string ToString()
		{
			// An ExecId with number 5 prints as "ExecId(5)".
			return string.Format(@"{0}({1})", GetType().Name, m_iId);
		}
		#endregion
	}
}
