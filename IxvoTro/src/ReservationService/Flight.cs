/*
 * Parses one fixed-column text block describing a flight into string fields plus a list of offered
 * seat classes. The constructor creates the class list, stores the text through RawData, whose
 * setter strips leading marker characters, and then runs Parse, which reads columns from the
 * stripped text. Parse picks one of two column layouts by a three-character marker, then collects
 * classes from the first line and from indented continuation lines. The date properties infer the
 * year from today's date each time they are read.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using JalbevikTicketParsing;

namespace ReservationService
{
	public class Flight
	{
		/// <summary>
		/// Holds the text after prefix stripping; every Parse offset is relative to it.
		/// </summary>
		private string rawData;
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private string airLine;

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private string flightNumber;

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private string dayOfWeek;

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private string leaveDate;

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private string from;

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private string to;

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private string leaveTime;

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private string arrivalTime;

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private string aircraft;

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private string hasConnection;

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private string reservedClass;

		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private List<Class> availableClasses;

		public string RawData
		{
			get
			{
				return rawData;
			}
			set
			{
				rawData = value;
				// The value must not be null, since StartsWith is called on it. The two checks run
				// in sequence, so two characters and then one more can both be dropped.
				if (rawData.StartsWith(StringTable.GetString(14408)))
				{
					rawData = rawData.Substring(2);
				}
				if (rawData.StartsWith(StringTable.GetString(1019)))
				{
					rawData = rawData.Substring(1);
				}
			}
		}

		public string Id
		{
			get
			{
				// Reads LeaveDate_yyyyMMdd, so Id throws whenever the leave date text cannot be
				// parsed.
				return AirLine + FlightNumber + LeaveDate_yyyyMMdd;
			}
		}

		public string AirLine
		{
			get
			{
				return airLine;
			}
			set
			{
				airLine = value;
			}
		}

		public string FlightNumber
		{
			get
			{
				return flightNumber;
			}
			set
			{
				flightNumber = value;
			}
		}

		public string DayOfWeek
		{
			get
			{
				return dayOfWeek;
			}
			set
			{
				dayOfWeek = value;
			}
		}

		public string LeaveDate_ddMMM
		{
			get
			{
				return leaveDate;
			}
			set
			{
				leaveDate = value;
			}
		}

		public string LeaveDate_yyyyMMdd
		{
			get
			{
				// Appends the current year to the day-month text and parses it with the invariant
				// culture. A date before today is moved to next year, while today itself stays in
				// this year, so a departure early in the year read late in the year lands in the
				// following year.
				DateTime dateTime = DateTime.Parse(LeaveDate_ddMMM + DateTime.Now.Year, System.Globalization.CultureInfo.InvariantCulture);
				if (dateTime.CompareTo(DateTime.Today) < 0)
				{
					dateTime = dateTime.AddYears(1);
				}
				return dateTime.ToString(StringTable.GetString(59050), System.Globalization.CultureInfo.InvariantCulture);
			}
		}

		public DateTime LeaveDateTime
		{
			get
			{
				// Repeats the year inference of LeaveDate_yyyyMMdd, so both must be kept in step.
				DateTime dateTime = DateTime.Parse(LeaveDate_ddMMM + DateTime.Now.Year, System.Globalization.CultureInfo.InvariantCulture);
				if (dateTime.CompareTo(DateTime.Today) < 0)
				{
					dateTime = dateTime.AddYears(1);
				}
				// Takes hours from the first two characters of LeaveTime and minutes from the next
				// two, so "1430" gives 14:30:00. LeaveTime must start with four digits.
				return new DateTime(dateTime.Year, dateTime.Month, dateTime.Day, int.Parse(LeaveTime.Substring(0, 2)), int.Parse(LeaveTime.Substring(2, 2)), 0);
			}
		}

		public string From
		{
			get
			{
				return from;
			}
			set
			{
				from = value;
			}
		}

		public string To
		{
			get
			{
				return to;
			}
			set
			{
				to = value;
			}
		}

		public string LeaveTime
		{
			get
			{
				return leaveTime;
			}
			set
			{
				leaveTime = value;
			}
		}

		public string ArrivalTime
		{
			get
			{
				return arrivalTime;
			}
			set
			{
				arrivalTime = value;
			}
		}

		public string Aircraft
		{
			get
			{
				return aircraft;
			}
			set
			{
				aircraft = value;
			}
		}

		public string HasConnection
		{
			get
			{
				return hasConnection;
			}
			set
			{
				hasConnection = value;
			}
		}

		public string ReservedClass
		{
			get
			{
				return reservedClass;
			}
			set
			{
				reservedClass = value;
			}
		}

		public List<Class> AvailableClasses
		{
			get
			{
				return availableClasses;
			}
			set
			{
				availableClasses = value;
			}
		}

		public Flight(string rawData)
		{
			// Created first because Parse appends to it.
			AvailableClasses = new List<Class>();
			// Goes through the setter so the prefix is stripped before Parse reads fixed columns.
			RawData = rawData;
			Parse();
		}

		private void Parse()
		{
			// In the first layout ReservedClass is set and HasConnection stays null; in the second
			// layout it is the reverse.
			if (rawData.Substring(2, 3) == StringTable.GetString(59067))
			{
				AirLine = rawData.Substring(5, 2);
				// Four columns, trimmed so shorter flight numbers lose their padding.
				FlightNumber = rawData.Substring(8, 4).Trim();
				ReservedClass = rawData.Substring(13, 1);
				DayOfWeek = rawData.Substring(17, 2);
				LeaveDate_ddMMM = rawData.Substring(19, 5);
				From = rawData.Substring(26, 3);
				To = rawData.Substring(29, 3);
				LeaveTime = rawData.Substring(39, 4);
				ArrivalTime = rawData.Substring(44, 4);
				Aircraft = rawData.Substring(51, 3);
			}
			else
			{
				AirLine = rawData.Substring(3, 2);
				FlightNumber = rawData.Substring(6, 4).Trim();
				DayOfWeek = rawData.Substring(23, 2);
				LeaveDate_ddMMM = rawData.Substring(25, 5);
				From = rawData.Substring(31, 3);
				To = rawData.Substring(34, 3);
				// Departure time is six columns and trimmed, while arrival keeps all six
				// untrimmed.
				LeaveTime = rawData.Substring(38, 6).Trim();
				ArrivalTime = rawData.Substring(45, 6);
				Aircraft = rawData.Substring(52, 3);
				// Substring throws ArgumentOutOfRangeException if the text has fewer than 57
				// characters; the first layout needs at least 54.
				HasConnection = rawData.Substring(56, 1);
			}
			// Empty entries are dropped, so lines[0] is the first line and the loop below starts
			// at 1.
			string[] lines = rawData.Split(new string[1] { StringTable.GetString(14408) }, StringSplitOptions.RemoveEmptyEntries);
			// Reads columns 12 through 20 of the first line in both layouts.
			ClassLine classLine = new ClassLine(rawData.Substring(12, 9));
			foreach (Class availableClass in classLine.Classes)
			{
				// Keeps a class only if its status equals entry 21417 or starts with a digit.
				// Unless it matches the entry, the status must be non-empty because its first
				// character is read.
				if (availableClass.Status == StringTable.GetString(21417) || char.IsDigit(availableClass.Status[0]))
				{
					AvailableClasses.Add(availableClass);
				}
			}
			for (int i = 1; i < lines.Length; i++)
			{
				// Only lines longer than 12 characters whose first 12 columns are blank count as
				// continuation lines, for example twelve spaces followed by class codes.
				if (lines[i].Length <= 12 || !(lines[i].Substring(0, 12).Trim() == string.Empty))
				{
					continue;
				}
				// Reads from column 12 to the end of the line, not a fixed nine columns.
				ClassLine continuationLine = new ClassLine(lines[i].Substring(12));
				foreach (Class availableClass in continuationLine.Classes)
				{
					// Applies the same status filter as for the first line.
					if (availableClass.Status == StringTable.GetString(21417) || char.IsDigit(availableClass.Status[0]))
					{
						AvailableClasses.Add(availableClass);
					}
				}
			}
		}
	}
}
