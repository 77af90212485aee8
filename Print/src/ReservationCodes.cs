/*
 * Holds an airline code and five integer values, Slot1 to Slot5, as plain properties with no
 * logic. The slots start at 0 and the code starts at null, because the empty constructor assigns
 * nothing.
 */
using System.Diagnostics;

namespace Print {
	public class ReservationCodes {

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string airlineCode;

		/// <summary>
		/// Each slot is an int, so a slot that was never set reads as 0, and that looks the same as
		/// an explicit zero.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int slot1;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int slot2;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int slot3;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int slot4;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int slot5;

		public ReservationCodes() {
		}

		public string AirlineCode {
			
			get  {
                return airlineCode;
            }
			
			set  {
                airlineCode = value;
            }
		}

		public int Slot1 {
			
			get  {
                return slot1;
            }
			
			set  {
                slot1 = value;
            }
		}

		public int Slot2 {
			
			get  {
                return slot2;
            }
			
			set  {
                slot2 = value;
            }
		}

		public int Slot3 {
			
			get  {
                return slot3;
            }
			
			set  {
                slot3 = value;
            }
		}

		public int Slot4 {
			
			get  {
                return slot4;
            }
			
			set  {
                slot4 = value;
            }
		}

		public int Slot5 {
			
			get  {
                return slot5;
            }
			
			set  {
                slot5 = value;
            }
		}
	}
}
