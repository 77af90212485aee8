/*
 * Holds one refund policy: its ID, airline, booking class, class of service and a list of
 * RefundRule entries. It has no behaviour of its own, and every member is a plain property whose
 * value is null until assigned.
 */
using System.Collections.Generic;
using System.Diagnostics;

namespace Print
{
    public class RefundPolicy
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string id;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string airline;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string bookingClass;

        /// <summary>
        /// Remains null, not an empty list, unless a list is assigned, so callers must check before
        /// enumerating.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private List<RefundRule> rules;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string classOfService;

        public RefundPolicy()
        {
        }

        public string ID
        {
            get {
                return this.id;
            }
            set {
                this.id = value;
            }
        }

        public string Airline
        {
            get {
                return this.airline;
            }
            set {
                this.airline = value;
            }
        }

        public string BookingClass
        {
            get {
                return this.bookingClass;
            }
            set {
                this.bookingClass = value;
            }
        }

        public List<RefundRule> Rules
        {
            get {
                return this.rules;
            }
            set {
                this.rules = value;
            }
        }

        public string ClassOfService
        {
            get {
                return this.classOfService;
            }
            set {
                this.classOfService = value;
            }
        }
    }
}
