/*
 * Declares the shared enumerations for paper size, ticket fields, conversion sources, data kinds,
 * sale types and reservation and ticket statuses. Several members have explicit values, so stored
 * numbers depend on those values and not on declaration order.
 */
using System;
using IxvoTro.JALNETEC;
using JalbevikTicketParsing;

namespace IxvoTro
{
	public enum PaperSize
	{
		A4 = 1,
		A5
	}
	public enum TicketProperties
	{
		Name = 0,
		Address,
		Telephone,
		Mobile,
		DateOfBirth,
		Nationality,
		PassportNumber,
		PassportNationality,
		PassportValidUntil,
		TicketNumber,
		AgeType,
		Index,
		Sex,
		Fare,
		Total,
		Tax1,
		Tax1Type,
		Tax2,
		Tax2Type,
		Tax3,
		Tax3Type,
		Status,
		IssueDate
	}
	public enum ConvertSource
	{
		GabrielReservation = 0,
		GabrielETKT,
		AmadeusReservation,
		AmadeusETKT,
		Database,
		AIR,
		MahanReservation
	}
	public enum ConvertDataType
	{
		Reservation = 0,
		ReservationHeader,
		Reservationfooter,
		FQT = 3,
		Refund = 11,
		History = 12,
		HistoryX,
		OW = 20,
		Database = 99,
		UnKnown = 100
	}
	public enum SaleType
	{
		Void = 0,
		Sale,
		Exchange,
		Reissue,
		Refund = 9,
		Voucher = 99
	}
	public enum ReservationStatus
	{
		None = 0,
		Reserved,
		OK,
		Expired,
		Accounted,
		Approved,
		Archived,
		Canceled,
		OKSomePax
	}
	public enum TicketStatus
	{
		/// <summary>
		/// None is 9 and Approved is 1, so sorting by value does not follow declaration order.
		/// </summary>
		None = 9,
		Approved = 1,
		PaymentPending = 10,
		Paid = 11
	}
}
