/*
 * Builds a two-leg fare table from the flight list held in PftManager and shows it in a Janus
 * GridEX grid on a form. The constructor parses its expression as a ReservationService.AvResponse.
 * When that yields flights, the list overload pairs legs by exact route, airline, reserved or
 * available class and season. Otherwise the string overload reads the expression as origin and
 * destination codes and pairs any legs that connect. Both overloads fill a DataTable with the same
 * eight columns, bind it to resultsGrid, group rows by a route key and sort them by total fare.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using JalbevikTicketParsing;
using Janus.Windows.GridEX;

namespace RenvaVel
{
	public class SearchForm : Form
	{
		/// <summary>
		/// Created in InitializeComponent and rebound by each GetNextFlight overload, which
		/// replaces its DataSource and rebuilds its structure.
		/// </summary>
		private GridEX resultsGrid;

		/// <summary>
		/// Disposed in Dispose only when non-null; nothing shown here assigns it, so it stays null
		/// unless the designer adds components.
		/// </summary>
		private IContainer components = null;

		/// <summary>
		/// Linear search by Name; returns false for an empty list, so a leg whose class is not
		/// offered is skipped by the caller.
		/// </summary>
		private bool IsClassReserved(string className, List<ReservationService.Class> classes)
		{
			foreach (ReservationService.Class @class in classes)
			{
				if (@class.Name == className)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Fallback search from a plain text query; it does not check seasons, reserved classes or
		/// airline, only that the legs connect.
		/// </summary>
		private void GetNextFlight(string query)
		{
			DataTable dataTable = new DataTable();
			dataTable.Columns.Add(new DataColumn(StringTable.GetString(1), typeof(string)));
			dataTable.Columns.Add(new DataColumn(StringTable.GetString(12), typeof(string)));
			dataTable.Columns.Add(new DataColumn(StringTable.GetString(17), typeof(string)));
			dataTable.Columns.Add(new DataColumn(StringTable.GetString(24), typeof(string)));
			dataTable.Columns.Add(new DataColumn(StringTable.GetString(33), typeof(string)));
			dataTable.Columns.Add(new DataColumn(StringTable.GetString(38), typeof(string)));
			dataTable.Columns.Add(new DataColumn(StringTable.GetString(45), typeof(string)));
			dataTable.Columns.Add(new DataColumn(StringTable.GetString(54), typeof(long)));
			// The query must be at least 6 characters or Substring throws: characters 0-2 are the
			// origin and 3-5 the destination.
			string origin = query.Substring(0, 3);
			string destination = query.Substring(3, 3);
			// Round trip only when a third code follows and equals the origin, e.g. "ABCDEFABC"
			// gives origin ABC, destination DEF and isRoundTrip true, while "ABCDEF" gives false.
			bool isRoundTrip = query.Length >= 9 && origin == query.Substring(6, 3);
			List<PtfFlight> firstLegs = new List<PtfFlight>();
			List<PtfFlight> secondLegs = new List<PtfFlight>();
			// Candidate first legs leave from the origin and second legs reach the destination;
			// the two sets are joined below on the connecting airport.
			foreach (PtfFlight flight in PftManager.Flights)
			{
				if (flight.Origin == origin)
				{
					firstLegs.Add(flight);
				}
			}
			foreach (PtfFlight flight in PftManager.Flights)
			{
				if (flight.Destination == destination)
				{
					secondLegs.Add(flight);
				}
			}
			foreach (PtfFlight firstLeg in firstLegs)
			{
				// A one-way pairing needs a non-zero Fare on the first leg and a round trip a
				// non-zero FareReturn, so a leg without the needed price never produces a row.
				if (isRoundTrip || firstLeg.Fare != 0L)
				{
					if (!isRoundTrip || firstLeg.FareReturn != 0L)
					{
						foreach (PtfFlight secondLeg in secondLegs)
						{
							// AllowedClassList is a substring test: empty means any first-leg
							// class may connect, otherwise the first leg's class text must appear
							// in it.
							if (firstLeg.Destination == secondLeg.Origin && (string.IsNullOrEmpty(secondLeg.AllowedClassList) || secondLeg.AllowedClassList.Contains(firstLeg.Class)))
							{
								DataRow dataRow = dataTable.NewRow();
								dataRow[StringTable.GetString(12)] = firstLeg.Rout;
								dataRow[StringTable.GetString(17)] = firstLeg.Airline;
								dataRow[StringTable.GetString(24)] = firstLeg.Class;
								dataRow[StringTable.GetString(33)] = secondLeg.Rout;
								dataRow[StringTable.GetString(38)] = secondLeg.Airline;
								dataRow[StringTable.GetString(45)] = secondLeg.Class;
								if (isRoundTrip)
								{
									// Round trip charges the first leg's return fare plus the
									// second leg twice, e.g. FareReturn 500 and Fare 120 give 740;
									// one-way 300 + 120 gives 420.
									dataRow[StringTable.GetString(54)] = firstLeg.FareReturn + secondLeg.Fare * 2L;
								}
								else
								{
									dataRow[StringTable.GetString(54)] = firstLeg.Fare + secondLeg.Fare;
								}
								// Route key joins origin, airline, connection, airline and
								// destination with one separator string; the grid groups on this
								// column so all class combinations of one path fall under one
								// header.
								dataRow[StringTable.GetString(1)] = firstLeg.Origin + StringTable.GetString(63) + firstLeg.Airline + StringTable.GetString(63) + firstLeg.Destination + StringTable.GetString(63) + secondLeg.Airline + StringTable.GetString(63) + secondLeg.Destination;
								dataTable.Rows.Add(dataRow);
							}
						}
					}
				}
			}
			// RetrieveStructure must follow the DataSource assignment so RootTable.Columns exist
			// before the columns are looked up by key below.
			this.resultsGrid.DataSource = dataTable;
			this.resultsGrid.RetrieveStructure();
			this.resultsGrid.RootTable.Groups.Add(StringTable.GetString(1));
			GridEXFormatStyle gridEXFormatStyle = new GridEXFormatStyle();
			gridEXFormatStyle.BackColor = Color.FromArgb(255, 220, 220);
			this.resultsGrid.RootTable.Columns[StringTable.GetString(54)].CellStyle = gridEXFormatStyle;
			// Group headers carry two totals on the fare column, minimum then maximum, so a
			// collapsed group shows its price range.
			GridEXGroupHeaderTotal gridEXGroupHeaderTotal = new GridEXGroupHeaderTotal();
			this.resultsGrid.RootTable.Columns[StringTable.GetString(54)].AggregateFunction = AggregateFunction.Min;
			gridEXGroupHeaderTotal.AggregateFunction = AggregateFunction.Min;
			GridEXGroupHeaderTotal gridEXGroupHeaderTotal2 = new GridEXGroupHeaderTotal();
			this.resultsGrid.RootTable.Columns[StringTable.GetString(54)].AggregateFunction = AggregateFunction.Max;
			gridEXGroupHeaderTotal2.AggregateFunction = AggregateFunction.Max;
			gridEXGroupHeaderTotal.Column = this.resultsGrid.RootTable.Columns[StringTable.GetString(54)];
			gridEXGroupHeaderTotal.Column.FormatString = StringTable.GetString(66);
			gridEXGroupHeaderTotal.Column.FormatMode = FormatMode.UseIndex;
			this.resultsGrid.RootTable.GroupHeaderTotals.Add(gridEXGroupHeaderTotal);
			gridEXGroupHeaderTotal2.Column = this.resultsGrid.RootTable.Columns[StringTable.GetString(54)];
			this.resultsGrid.RootTable.GroupHeaderTotals.Add(gridEXGroupHeaderTotal2);
			// Groups start collapsed and sorted by ascending fare, so the cheapest rows within
			// each group come first when opened.
			this.resultsGrid.RootTable.GroupMode = GroupMode.Collapsed;
			this.resultsGrid.RootTable.HideColumnsWhenGrouped = InheritableBoolean.True;
			this.resultsGrid.RootTable.SortKeys.Add(this.resultsGrid.RootTable.Columns[StringTable.GetString(54)], Janus.Windows.GridEX.SortOrder.Ascending);
			this.resultsGrid.RootTable.Columns[StringTable.GetString(54)].FormatString = StringTable.GetString(66);
			this.resultsGrid.RootTable.Columns[StringTable.GetString(54)].FormatMode = FormatMode.UseIndex;
			this.resultsGrid.RootTable.Columns[StringTable.GetString(54)].TotalFormatString = StringTable.GetString(66);
			this.resultsGrid.RootTable.Columns[StringTable.GetString(54)].TotalFormatMode = FormatMode.UseIndex;
			this.resultsGrid.RootTable.Columns[StringTable.GetString(54)].IncludeLiterals = false;
			GridEXFormatStyle gridEXFormatStyle2 = new GridEXFormatStyle();
			// The second-leg airline column is shown as a link; resultsGrid_Click reacts to clicks
			// in this column.
			this.resultsGrid.RootTable.Columns[StringTable.GetString(38)].ColumnType = ColumnType.Link;
			this.resultsGrid.RootTable.Columns[StringTable.GetString(38)].RightToLeft = RightToLeft.No;
			gridEXFormatStyle2.FontUnderline = TriState.True;
			gridEXFormatStyle2.ForeColor = Color.Blue;
			gridEXFormatStyle2.FontBold = TriState.True;
		}

		/// <summary>
		/// Designer setup: one fill-docked grid with filter row, fixed total row and a stored
		/// layout read from the form's resources. KeyPreview lets SearchForm_KeyDown see keys while
		/// the grid has focus.
		/// </summary>
		private void InitializeComponent()
		{
			GridEXLayout gridEXLayout = new GridEXLayout();
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(SearchForm));
			this.resultsGrid = new GridEX();
			((ISupportInitialize)this.resultsGrid).BeginInit();
			base.SuspendLayout();
			this.resultsGrid.AlternatingColors = true;
			this.resultsGrid.AlternatingRowFormatStyle.BackColor = Color.FromArgb(255, 255, 235);
			this.resultsGrid.BackColor = Color.LightSteelBlue;
			this.resultsGrid.CardColumnHeaderFormatStyle.TextAlignment = TextAlignment.Center;
			this.resultsGrid.ColumnAutoResize = true;
			this.resultsGrid.ColumnAutoSizeMode = ColumnAutoSizeMode.DataSource;
			this.resultsGrid.Dock = DockStyle.Fill;
			this.resultsGrid.EnterKeyBehavior = EnterKeyBehavior.NextCell;
			this.resultsGrid.FilterMode = FilterMode.Automatic;
			this.resultsGrid.FilterRowButtonStyle = FilterRowButtonStyle.FormulaBuilderButton;
			this.resultsGrid.FilterRowFormatStyle.Appearance = Janus.Windows.GridEX.Appearance.Flat;
			this.resultsGrid.FilterRowFormatStyle.BackColor = Color.FromArgb(255, 220, 255);
			this.resultsGrid.FilterRowFormatStyle.BackColorGradient = Color.FromArgb(255, 240, 255);
			this.resultsGrid.FilterRowFormatStyle.LineAlignment = TextAlignment.Center;
			this.resultsGrid.FilterRowFormatStyle.TextAlignment = TextAlignment.Center;
			this.resultsGrid.FocusCellFormatStyle.BackColor = Color.FromArgb(128, 255, 128);
			this.resultsGrid.Font = new Font(StringTable.GetString(80), 9.75f);
			this.resultsGrid.GridLineStyle = GridLineStyle.Dotted;
			this.resultsGrid.GroupByBoxInfoFormatStyle.BackColor = Color.FromArgb(255, 192, 255);
			this.resultsGrid.GroupMode = GroupMode.Collapsed;
			this.resultsGrid.GroupRowFormatStyle.BackColor = Color.Silver;
			this.resultsGrid.HeaderFormatStyle.Font = new Font(StringTable.GetString(80), 9.75f);
			this.resultsGrid.HeaderFormatStyle.FontBold = TriState.True;
			this.resultsGrid.HeaderFormatStyle.TextAlignment = TextAlignment.Center;
			this.resultsGrid.Hierarchical = true;
			gridEXLayout.IsCurrentLayout = true;
			gridEXLayout.Key = StringTable.GetString(121);
			gridEXLayout.LayoutString = componentResourceManager.GetString(StringTable.GetString(132));
			this.resultsGrid.Layouts.AddRange(new GridEXLayout[] { gridEXLayout });
			this.resultsGrid.Location = new Point(0, 0);
			this.resultsGrid.Name = StringTable.GetString(191);
			this.resultsGrid.NewRowPosition = NewRowPosition.BottomRow;
			this.resultsGrid.Office2007ColorScheme = Office2007ColorScheme.Blue;
			this.resultsGrid.RecordNavigator = true;
			this.resultsGrid.RepeatHeaders = InheritableBoolean.False;
			this.resultsGrid.RowHeaderContent = RowHeaderContent.RecordNumber;
			this.resultsGrid.RowHeaders = InheritableBoolean.True;
			this.resultsGrid.RowWithErrorsFormatStyle.FontStrikeout = TriState.True;
			this.resultsGrid.SelectedFormatStyle.BackColor = Color.FromArgb(255, 224, 192);
			this.resultsGrid.SelectedInactiveFormatStyle.BackColor = Color.Red;
			this.resultsGrid.SelectionMode = Janus.Windows.GridEX.SelectionMode.MultipleSelection;
			this.resultsGrid.Size = new Size(785, 463);
			this.resultsGrid.TabIndex = 2;
			this.resultsGrid.TabKeyBehavior = TabKeyBehavior.NextCell;
			this.resultsGrid.TableHeaderFormatStyle.Appearance = Janus.Windows.GridEX.Appearance.File;
			this.resultsGrid.TableHeaderFormatStyle.TextAlignment = TextAlignment.Center;
			this.resultsGrid.TableSpacing = 17;
			this.resultsGrid.TotalRow = InheritableBoolean.True;
			this.resultsGrid.TotalRowFormatStyle.Appearance = Janus.Windows.GridEX.Appearance.AutomaticFlat;
			this.resultsGrid.TotalRowFormatStyle.BackColor = Color.FromArgb(192, 192, 255);
			this.resultsGrid.TotalRowFormatStyle.Font = new Font(StringTable.GetString(80), 9.75f);
			this.resultsGrid.TotalRowFormatStyle.FontBold = TriState.True;
			this.resultsGrid.TotalRowFormatStyle.ForeColor = Color.Gray;
			this.resultsGrid.TotalRowFormatStyle.TextAlignment = TextAlignment.Center;
			this.resultsGrid.TotalRowPosition = TotalRowPosition.BottomFixed;
			this.resultsGrid.TreeLineColor = Color.Blue;
			this.resultsGrid.VisualStyle = VisualStyle.Office2003;
			this.resultsGrid.Click += this.resultsGrid_Click;
			base.AutoScaleDimensions = new SizeF(6f, 13f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.ClientSize = new Size(785, 463);
			base.Controls.Add(this.resultsGrid);
			base.KeyPreview = true;
			base.Name = StringTable.GetString(206);
			this.Text = StringTable.GetString(206);
			base.Shown += this.SearchForm_Shown;
			base.KeyDown += this.SearchForm_KeyDown;
			((ISupportInitialize)this.resultsGrid).EndInit();
			base.ResumeLayout(false);
		}

		/// <summary>
		/// Brings the form to the foreground as soon as it is first displayed.
		/// </summary>
		private void SearchForm_Shown(object sender, EventArgs e)
		{
			base.Activate();
		}

		/// <summary>
		/// Fires on any click in the grid but acts only when the current column is the second-leg
		/// airline link.
		/// </summary>
		private void resultsGrid_Click(object sender, EventArgs e)
		{
			try
			{
				if (this.resultsGrid.CurrentColumn.Key == StringTable.GetString(38))
				{
					// Opens a file in the application base directory named from the row's airline
					// cell plus a suffix string; Process.Start hands it to the shell.
					Process.Start(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, this.resultsGrid.CurrentRow.Cells[StringTable.GetString(38)].Value.ToString() + StringTable.GetString(71)));
				}
			}
			catch
			{
			}
		}

		private void SearchForm_KeyDown(object sender, KeyEventArgs e)
		{
			// Escape closes the form; this works from inside the grid because KeyPreview is set in
			// InitializeComponent.
			if (e.KeyCode == Keys.Escape)
			{
				base.Close();
			}
		}

		/// <summary>
		/// Disposes designer components when called from Dispose() rather than from a finalizer,
		/// then lets Form release the window and its child controls.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The expression is parsed once; if it yields no flights, the same text is reused as a raw
		/// origin/destination query, which then needs at least 6 characters.
		/// </summary>
		public SearchForm(string expression)
		{
			this.InitializeComponent();
			ReservationService.AvResponse avResponse = new ReservationService.AvResponse(expression);
			if (avResponse.Flights.Count > 0)
			{
				this.GetNextFlight(avResponse.Flights);
				return;
			}
			this.GetNextFlight(expression);
		}

		/// <summary>
		/// Structured search driven by the first two parsed segments; fewer than two flights leaves
		/// the table empty, yet the grid is still bound and formatted.
		/// </summary>
		private void GetNextFlight(List<ReservationService.Flight> flights)
		{
			DataTable dataTable = new DataTable();
			dataTable.Columns.Add(new DataColumn(StringTable.GetString(1), typeof(string)));
			dataTable.Columns.Add(new DataColumn(StringTable.GetString(12), typeof(string)));
			dataTable.Columns.Add(new DataColumn(StringTable.GetString(17), typeof(string)));
			dataTable.Columns.Add(new DataColumn(StringTable.GetString(24), typeof(string)));
			dataTable.Columns.Add(new DataColumn(StringTable.GetString(33), typeof(string)));
			dataTable.Columns.Add(new DataColumn(StringTable.GetString(38), typeof(string)));
			dataTable.Columns.Add(new DataColumn(StringTable.GetString(45), typeof(string)));
			dataTable.Columns.Add(new DataColumn(StringTable.GetString(54), typeof(long)));
			if (flights.Count > 1)
			{
				// Round trip only with exactly four segments where the second arrives where the
				// third departs; only flights[0] and flights[1] are used to pick legs.
				bool isRoundTrip = flights.Count == 4 && flights[1].To == flights[2].From;
				List<PtfFlight> firstLegs = new List<PtfFlight>();
				List<PtfFlight> secondLegs = new List<PtfFlight>();
				foreach (PtfFlight flight in PftManager.Flights)
				{
					// First legs must match both endpoints of segment 0, while second legs also
					// have to match the airline of segment 1.
					if (flight.Origin == flights[0].From && flight.Destination == flights[0].To)
					{
						firstLegs.Add(flight);
					}
				}
				foreach (PtfFlight flight in PftManager.Flights)
				{
					if (flight.Origin == flights[1].From && flight.Destination == flights[1].To && flight.Airline == flights[1].AirLine)
					{
						secondLegs.Add(flight);
					}
				}
				foreach (PtfFlight firstLeg in firstLegs)
				{
					if (isRoundTrip || firstLeg.Fare != 0L)
					{
						if (!isRoundTrip || firstLeg.FareReturn != 0L)
						{
							// A reserved class on the segment must equal the leg's class; without
							// one, the class must appear by name in the segment's available
							// classes.
							if (string.IsNullOrEmpty(flights[0].ReservedClass))
							{
								if (!this.IsClassReserved(firstLeg.Class, flights[0].AvailableClasses))
								{
									continue;
								}
							}
							else if (flights[0].ReservedClass != firstLeg.Class)
							{
								continue;
							}
							foreach (PtfFlight secondLeg in secondLegs)
							{
								if (string.IsNullOrEmpty(flights[1].ReservedClass))
								{
									if (!this.IsClassReserved(secondLeg.Class, flights[1].AvailableClasses))
									{
										continue;
									}
								}
								else if (flights[1].ReservedClass != secondLeg.Class)
								{
									continue;
								}
								// A second leg with no seasons always applies; otherwise at least
								// one season must cover the first segment's departure time.
								bool seasonApplies = secondLeg.Seasons.Count == 0;
								foreach (Season season in secondLeg.Seasons)
								{
									if (season.IsApplicable(flights[0].LeaveDateTime))
									{
										seasonApplies = true;
									}
								}
								if (!seasonApplies)
								{
									continue;
								}
								// The same substring class rule as the string overload: an empty
								// AllowedClassList admits every first-leg class.
								if (!string.IsNullOrEmpty(secondLeg.AllowedClassList) && !secondLeg.AllowedClassList.Contains(firstLeg.Class))
								{
									continue;
								}
								DataRow dataRow = dataTable.NewRow();
								dataRow[StringTable.GetString(12)] = firstLeg.Rout;
								dataRow[StringTable.GetString(17)] = firstLeg.Airline;
								dataRow[StringTable.GetString(24)] = firstLeg.Class;
								dataRow[StringTable.GetString(33)] = secondLeg.Rout;
								dataRow[StringTable.GetString(38)] = secondLeg.Airline;
								dataRow[StringTable.GetString(45)] = secondLeg.Class;
								if (isRoundTrip)
								{
									// The fare uses the same rule as the string overload, so both
									// searches give equal totals for the same leg pair.
									dataRow[StringTable.GetString(54)] = firstLeg.FareReturn + secondLeg.Fare * 2L;
								}
								else
								{
									dataRow[StringTable.GetString(54)] = firstLeg.Fare + secondLeg.Fare;
								}
								dataRow[StringTable.GetString(1)] = firstLeg.Origin + StringTable.GetString(63) + firstLeg.Airline + StringTable.GetString(63) + firstLeg.Destination + StringTable.GetString(63) + secondLeg.Airline + StringTable.GetString(63) + secondLeg.Destination;
								dataTable.Rows.Add(dataRow);
							}
						}
					}
				}
			}
			this.resultsGrid.DataSource = dataTable;
			this.resultsGrid.RetrieveStructure();
			this.resultsGrid.RootTable.Groups.Add(StringTable.GetString(1));
			GridEXFormatStyle gridEXFormatStyle = new GridEXFormatStyle();
			gridEXFormatStyle.BackColor = Color.FromArgb(255, 220, 220);
			this.resultsGrid.RootTable.Columns[StringTable.GetString(54)].CellStyle = gridEXFormatStyle;
			GridEXGroupHeaderTotal gridEXGroupHeaderTotal = new GridEXGroupHeaderTotal();
			this.resultsGrid.RootTable.Columns[StringTable.GetString(54)].AggregateFunction = AggregateFunction.Min;
			gridEXGroupHeaderTotal.AggregateFunction = AggregateFunction.Min;
			GridEXGroupHeaderTotal gridEXGroupHeaderTotal2 = new GridEXGroupHeaderTotal();
			this.resultsGrid.RootTable.Columns[StringTable.GetString(54)].AggregateFunction = AggregateFunction.Max;
			gridEXGroupHeaderTotal2.AggregateFunction = AggregateFunction.Max;
			gridEXGroupHeaderTotal.Column = this.resultsGrid.RootTable.Columns[StringTable.GetString(54)];
			gridEXGroupHeaderTotal.Column.FormatString = StringTable.GetString(66);
			gridEXGroupHeaderTotal.Column.FormatMode = FormatMode.UseIndex;
			this.resultsGrid.RootTable.GroupHeaderTotals.Add(gridEXGroupHeaderTotal);
			gridEXGroupHeaderTotal2.Column = this.resultsGrid.RootTable.Columns[StringTable.GetString(54)];
			this.resultsGrid.RootTable.GroupHeaderTotals.Add(gridEXGroupHeaderTotal2);
			this.resultsGrid.RootTable.GroupMode = GroupMode.Collapsed;
			this.resultsGrid.RootTable.HideColumnsWhenGrouped = InheritableBoolean.True;
			this.resultsGrid.RootTable.SortKeys.Add(this.resultsGrid.RootTable.Columns[StringTable.GetString(54)], Janus.Windows.GridEX.SortOrder.Ascending);
			this.resultsGrid.RootTable.Columns[StringTable.GetString(54)].FormatString = StringTable.GetString(66);
			this.resultsGrid.RootTable.Columns[StringTable.GetString(54)].FormatMode = FormatMode.UseIndex;
			this.resultsGrid.RootTable.Columns[StringTable.GetString(54)].TotalFormatString = StringTable.GetString(66);
			this.resultsGrid.RootTable.Columns[StringTable.GetString(54)].TotalFormatMode = FormatMode.UseIndex;
			this.resultsGrid.RootTable.Columns[StringTable.GetString(54)].IncludeLiterals = false;
			GridEXFormatStyle gridEXFormatStyle2 = new GridEXFormatStyle();
			this.resultsGrid.RootTable.Columns[StringTable.GetString(38)].ColumnType = ColumnType.Link;
			this.resultsGrid.RootTable.Columns[StringTable.GetString(38)].RightToLeft = RightToLeft.No;
			gridEXFormatStyle2.FontUnderline = TriState.True;
			gridEXFormatStyle2.ForeColor = Color.Blue;
			gridEXFormatStyle2.FontBold = TriState.True;
		}
	}
}
