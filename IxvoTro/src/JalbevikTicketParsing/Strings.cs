/*
 * Declares segment states, where Alternate shares value 3 with Ticketed, and record kinds.
 */
namespace JalbevikTicketParsing
{
	internal enum SegmentState
	{
		Pending = 0,
		Confirmed,
		Waitlisted,
		Ticketed,
		Cancelled,
		Refunded,
		Alternate = 3
	}
	internal enum RecordKind
	{
		Kind70 = 70,
		Kind67 = 67,
		Kind89 = 89
	}
}
