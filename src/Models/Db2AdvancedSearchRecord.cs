/*
 * Holds the criteria of an advanced equipment search: sale number and state, sold-date and price
 * ranges, keyword, equipment class and type, string ranges for year, length, width and horsepower,
 * and decimal mileage bounds, plus Headers and Specifications lists of key/value pairs. A record
 * can be built empty, copied from another instance by reflection, or filled from a fixed set of
 * sale and class arguments. Part of the state sits in private backing fields behind hand-written
 * properties and the rest in auto-properties. Both kinds are public properties, so the reflection
 * copy reaches all of them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Web;

namespace EvviLin.Models { 
    /// <summary>
    /// Binary serialization writes the fields by name, including compiler-made backing fields of
    /// auto-properties, so renaming a field or auto-property changes the serialized shape.
    /// </summary>
    [Serializable]
    public class Db2AdvancedSearchRecord
    {
        /// <summary>
        /// These are the backing fields of the hand-written properties further down. The
        /// 15-argument constructor writes some of them directly rather than through those
        /// properties.
        /// </summary>
        private int _SrchSaleNbr;
        private string _SrchSaleState;
        private DateTime _SrchSoldFromDate;
        private DateTime _SrchSoldtoDate;
        private decimal _SrchPriceFrom;
        private decimal _SrchPriceTo;
        private string _SrchKeyWord;
        private string _SrchSold;
        private int _SrchEquipClassID;
        private int _SrchEquipTypeID;

        /// <summary>
        /// The parameterless constructor creates this list empty. The copy constructor assigns the
        /// source's list reference, so both records share one list. The argument constructor does
        /// not create it, so it stays null.
        /// </summary>
        public List<KeyValuePair<string, string>> Headers { get; set; }
        public List<KeyValuePair<int, string>> Specifications { get; set; }
        public string SrchSubTypeCode{ get; set; }
        public string SrchSalesRep { get; set; }
        public string SrchFromHorsepower { get; set; }
        public string SrchFromLength { get; set; }
        public string SrchFromWidth { get; set; }
        public string SrchFromYear { get; set; }
        public string SrchToHorsepower { get; set; }
        public string SrchToLength { get; set; }
        public string SrchToWidth { get; set; }
        public string SrchToYear { get; set; }
        /// <summary>
        /// SrchKeyword is a separate property from SrchKeyWord further down; the names differ only
        /// in case. The reflection copy matches names exactly, so each property copies only to
        /// itself.
        /// </summary>
        public string SrchKeyword { get; set; }
        public string SrchMake { get; set; }
        public string SrchModel { get; set; }
        public string SrchSleeper { get; set; }
        public string SrchTypeCode { get; set; }
        public string SrchVin { get; set; }
        public string SrchEngineMake { get; set; }
        public string SrchSuspension { get; set; }
        public string SrchBuyerName { get; set; }
        public string SrchSellerName { get; set; }
        public decimal SrchFromMileage { get; set; }
        public decimal SrchToMileage { get; set; }

	    public Db2AdvancedSearchRecord()
	    {
            Headers = new List<KeyValuePair<string, string>>();
            Specifications = new List<KeyValuePair<int, string>>();
        }

        // Helper constructor
        public Db2AdvancedSearchRecord(Db2AdvancedSearchRecord inRec)
        {
            // Throws NullReferenceException if inRec is null. Properties are enumerated on inRec's
            // runtime type and then looked up on this type by the same name.
            System.Type inRecType = inRec.GetType();
            System.Type instanceType = this.GetType();

            //Introspect on parameter class
            foreach (PropertyInfo inRecProperty in inRecType.GetProperties())
            {
                //Read value from parameter class
                object recValue = inRecProperty.GetValue(inRec, null);

                //Set value to instance of this class when valid.
                if (recValue != null)
                {
                    // Lists are assigned by reference, not cloned. After the copy, adding to
                    // Headers on either record shows up on both.
                    instanceType.GetProperty(inRecProperty.Name).SetValue(this, recValue, null);
                }
            }
        }//end of constructor

        // Helps build the old ESPEC's in-house database class
        public Db2AdvancedSearchRecord(int dtSrchSaleNbr, string dtSrchSaleState, DateTime dtSrchSoldFromDate, DateTime dtSrchSoldtoDate, decimal dtSrchPriceFrom, decimal dtSrchPriceTo, string dtSrchKeyWord, string dtSrchEquipDivision, int dtSrchEquipTypeCode, int dtSrchEquipClassID, int dtSrchEquipYearFrom, int dtSrchEquipYearTo, string dtSrchEquipMakeCode, string dtSrchEquipModel, string dtSrchEquipVin)
        {
            // Only the sale number, state, sold-date range, price range, keyword and class ID are
            // stored. Headers and Specifications are not created here and stay null.
            _SrchSaleNbr = dtSrchSaleNbr;
            _SrchSaleState = dtSrchSaleState;
            _SrchSoldFromDate = dtSrchSoldFromDate;
            _SrchSoldtoDate = dtSrchSoldtoDate;
            _SrchPriceFrom = dtSrchPriceFrom;
            _SrchPriceTo = dtSrchPriceTo;
            _SrchKeyWord = dtSrchKeyWord;
            _SrchEquipClassID = dtSrchEquipClassID;
        }//end of constructor

        /// <summary>
        /// These accessors do no validation. A from value greater than its to value, such as
        /// SrchPriceFrom 500 and SrchPriceTo 100, is stored as given.
        /// </summary>
        public int SrchSaleNbr{ get{ return _SrchSaleNbr;} set{ _SrchSaleNbr=value;}}
        public string SrchSaleState{ get{ return _SrchSaleState;}  set{ _SrchSaleState=value;}} 
        public DateTime SrchSoldFromDate{ get{ return _SrchSoldFromDate;}  set{ _SrchSoldFromDate=value;}} 
        public DateTime SrchSoldtoDate{ get{ return _SrchSoldtoDate;}  set{ _SrchSoldtoDate=value;}} 
        public decimal SrchPriceFrom{ get{ return _SrchPriceFrom;}  set{ _SrchPriceFrom=value;}} 
        public decimal SrchPriceTo{ get{ return _SrchPriceTo;}  set{ _SrchPriceTo=value;}} 
        public string SrchKeyWord{ get{ return _SrchKeyWord;}  set{ _SrchKeyWord=value;}} 
        public string SrchSold { get { return _SrchSold; } set { _SrchSold = value; } }
        public int SrchEquipClassID { get { return _SrchEquipClassID; } set { _SrchEquipClassID = value; } }
        public int SrchEquipTypeID{ get{ return _SrchEquipTypeID;}  set{ _SrchEquipTypeID=value;}} 
    }//end of class
}
