/*
 * Three-valued logic with shared False, DontCare and True instances stored as -1, 0 and 1.
 * Negation flips the sign. & takes the minimum unless that is 0, in which case it takes the
 * maximum; | takes the maximum unless that is 0, in which case it takes the minimum. DontCare is
 * therefore neutral in both: True & DontCare is True and False | DontCare is False.
 */
using System;


namespace Calbelia.Logic {
	
	public class Bool {
		
		private sbyte m_val;

		protected Bool(sbyte val) {
			m_val = val;
		}

		public override string ToString() {
			switch(m_val) {
				case -1: return "Bool.False";
				case 0: return "Bool.DontCare";
				case 1: return "Bool.True";
				default: throw new System.InvalidOperationException();
			}
		}

		public static implicit operator string(Bool b) {
			return b.m_val > 0? "True": b.m_val < 0? "False": "DontCare";
		}

		/// <summary>
		/// Both true and false return false for DontCare, so "if (b)" skips it, while "b &amp;&amp;
		/// x" goes on to compute DontCare &amp; x, which is x.
		/// </summary>
		public static bool operator true(Bool b) {
			return b.m_val > 0;
		}

		public static bool operator false(Bool b) {
			return b.m_val < 0;
		}

		public static implicit operator Bool(bool b) {
			return b? True: False;
		}

		/// <summary>
		/// Throws for DontCare, which has no two-valued meaning.
		/// </summary>
		public static explicit operator bool(Bool b) {
			if(b.m_val == 0) {
				throw new System.InvalidOperationException();
			}
			return b.m_val > 0;
		}

		/// <summary>
		/// Returns a Bool, compared by stored value, so any two instances holding the same value
		/// are equal.
		/// </summary>
		public static Bool operator ==(Bool b1, Bool b2) {
			return b1.m_val == b2.m_val? Bool.True: Bool.False;
		}

		public override bool Equals(object o) 
		{
			try{
				// Goes back to bool through the explicit operator; a null or non-Bool argument
				// throws in the cast or the comparison, which is caught and turned into false.
				return (bool)(this == (Bool)o);
			}catch{
				return false;
			}
		}

		public static Bool operator !=(Bool b1, Bool b2) {
			return b1.m_val == b2.m_val? Bool.False: Bool.True;
		}

		public static Bool operator !(Bool b) {
			return new Bool((sbyte) -b.m_val);
		}

		public static Bool operator &(Bool b1, Bool b2) {
			return new Bool((sbyte) (System.Math.Min(b1.m_val,b2.m_val) == 0? System.Math.Max(b1.m_val,b2.m_val): System.Math.Min(b1.m_val,b2.m_val)));
		}

		public static Bool operator |(Bool b1, Bool b2) {
			return new Bool((sbyte) (System.Math.Max(b1.m_val,b2.m_val) == 0? System.Math.Min(b1.m_val,b2.m_val): System.Math.Max(b1.m_val,b2.m_val)));
		}

		/// <summary>
		/// The stored value serves as the hash, which keeps it consistent with Equals.
		/// </summary>
		public override int GetHashCode()
		{
			return (int)m_val;
		}
		public static readonly Bool DontCare = new Bool(0);
		public static readonly Bool False = new Bool(-1);
		public static readonly Bool True = new Bool(1);
	}
}
