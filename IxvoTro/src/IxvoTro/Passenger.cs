/*
 * Holds one traveller's identity, document and country fields as plain settable properties with no
 * validation, and a comparer that orders travellers by family name and then given name.
 */
namespace IxvoTro
{
    using System.Collections.Generic;

    public class Passenger
    {
        public enum AgeTypeEnum
        {
            Mr,
            Mrs,
            Child,
            Infant
        }

        public enum SexEnum
        {
            Male,
            Female,
            MaleInfant,
            FemaleInfant
        }

        public AgeTypeEnum AgeType { get; set; }
        public SexEnum Sex { get; set; }
        public string Name { get; set; }
        public string Family { get; set; }
        public string NationalCode { get; set; }
        public string PassportCode { get; set; }
        public string Birthdate { get; set; }
        public string issuerCountry { get; set; }
        public string NativeCountry { get; set; }
        public string validatePassport { get; set; }
        public string SSRDOCA { get; set; }
        public int ID { get; set; }
        public int Parrent { get; set; }//کودکان و نوزادان  لینک پدر و مادر
        public bool IsForeign { get; set; }
    }

    public class PassengerOrdering : IComparer<Passenger>
    {

        #region IComparer<Passenger> Members

        /// <summary>
        /// Family and Name are joined with no separator and compared with the culture-sensitive
        /// string.Compare. So family "Ali" with name "reza" and family "Alir" with name "eza" both
        /// become "Alireza" and compare as equal (0). A null Family or Name joins as empty, but a
        /// null x or y throws.
        /// </summary>
        public int Compare(Passenger x, Passenger y)
        {
            return string.Compare(x.Family + x.Name, y.Family + y.Name);
        }

        #endregion
    }
}
