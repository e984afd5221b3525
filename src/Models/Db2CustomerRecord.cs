/*
 * Holds one customer record as private fields behind public get/set properties, and a typed list
 * of such records. It is laid out like the creditor record, but adds a sale number and uses
 * unprefixed names for the bid, dealer, tax ID and promo source properties. Records come from the
 * parameterless constructor with field defaults, from a long positional constructor, or from a
 * reflection copy of another record. The copy reads each public property and writes the same-named
 * property back, so property names and setters must match on both sides. Db2CustomerCollection
 * keeps records by reference in CollectionBase's inner list.
 */
using System;
using System.Collections;

namespace EvviLin.Models
{
    /// <summary>
    /// Structure/Class to hold AS400 Customer Records [ADDRESS_MASTER]
    /// </summary>
    [Serializable]
    public class Db2CustomerRecord
    {
        #region I. Data Member Declarations
        //1. Customer Information
        private int _CustomerNumber = 0;
        /// <summary>
        /// Integer and bool fields keep their initial values (0, false, or true for the two "new"
        /// flags) until they are set. The copy constructor copies them even at those values,
        /// because a boxed value type is never null.
        /// </summary>
        private int _CustomerContactNumber = 0;
        /// <summary>
        /// With no initializer this is DateTime.MinValue until the full constructor or the setter
        /// assigns it. The same applies to the created and updated dates below.
        /// </summary>
        private DateTime _CustomerDOB;
        private int _PermanentBidNumber = 0;
        private bool _CustomerMakeRecordChangePermanent = false;
        private DateTime _CustomerDateCreated;
        private DateTime _CustomerDateUpdated;
        /// <summary>
        /// Only the full constructor's last argument, iCustomerSaleNumber, or the
        /// CustomerSaleNumber setter change this.
        /// </summary>
        private int _CustomerSaleNumber = 0;

        //2. Strings
        private string _CustomerRecordStatus = "";
        private string _CustomerCompany = "";
        private string _CustomerSort = "";
        private string _CustomerFirstName = "";
        /// <summary>
        /// From here the string defaults switch from "" to string.Empty. Both are the same value,
        /// so every string on a new record reads as empty rather than null.
        /// </summary>
        private string _CustomerLastName = string.Empty;
        private string _CustomerMailingAddress1 = string.Empty;
        private string _CustomerMailingAddress2 = string.Empty;
        private string _CustomerMailingCity = string.Empty;
        private string _CustomerMailingState = string.Empty;
        private string _CustomerMailingZipCode = string.Empty;
        private string _CustomerMailingCountry = string.Empty;
        private string _CustomerPhone1 = string.Empty;
        private string _CustomerPhone2 = string.Empty;
        private string _CustomerPhone3 = "";
        private string _CustomerExpressRegistrationCardNumber = "";
        private string _CustomerEmailAddress = "";
        private string _CustomerStatus = "";
        private string _CustomerLicenseIDNbr = "";
        private string _CustomerDealerFlag = string.Empty;
        private string _CustomerMailFlag = string.Empty;
        private string _CustomerEmailFlag = string.Empty;
        /// <summary>
        /// A record built with the parameterless constructor reports NewCustomer and NewContact as
        /// true until a caller changes them.
        /// </summary>
        private bool _NewCustomer = true;
        private bool _NewContact = true;
        /// <summary>
        /// These fields back properties without the Customer prefix (DealerNumber, TaxIDNumber,
        /// PromoSource, and PermanentBidNumber above). Reflection copies them under those names.
        /// </summary>
        private string _DealerNumber = string.Empty;
        private string _TaxIDNumber = string.Empty;
        private string _PromoSource = string.Empty;
        private string _CustomerRecordChangeReason = string.Empty;
        private string _CustomerUser = string.Empty;

        #endregion
        #region II. Properties

        //Properties
        #region i. Copy Constructor
        public Db2CustomerRecord()
        {
        }
        /// <summary>
        /// Copies a record by walking every public property of the source through reflection. It
        /// reads each value and, when that value is not null, writes it through this instance's
        /// property of the same name. Only string properties can be null, so a source whose
        /// CustomerEmailAddress is null leaves the copy's value at its default, while every int,
        /// bool and DateTime is copied. Strings are immutable, so the two records can then be
        /// edited separately.
        /// </summary>
        public Db2CustomerRecord(Db2CustomerRecord inCust)// copy constructor
        {
            // A null inCust makes this call throw NullReferenceException.
            Type Old = inCust.GetType();
            Type New = this.GetType();

            // With no binding flags only public properties are walked, so the private fields are
            // filled solely through their setters.
            foreach (var OldProperty in Old.GetProperties())
            {
                var Value = OldProperty.GetValue(inCust, null);

                if (Value != null)
                {
                    // GetProperty looks the name up on this instance's type. For a plain
                    // Db2CustomerRecord this is the same property that was just read.
                    New.GetProperty(OldProperty.Name).SetValue(this, Value, null);
                }
            }
        }

        /// <summary>
        /// Sets every field from a positional argument with no checks. The end of the list runs
        /// user, created date, updated date, change reason, make-permanent flag, then sale number.
        /// Db2CreditorRecord's constructor uses a different order, so argument lists cannot be
        /// shared between the two.
        /// </summary>
        public Db2CustomerRecord(string szCustomerRecordStatus, int iCustomerNumber, int iCustomerContactNumber, string szCustomerCompany,
                              string szCustomerSort, string szCustomerFirstName, string szCustomerLastName, string szCustomerMailingAddress1,
                              string szCustomerMailingAddress2, string szCustomerMailingCity, string szCustomerMailingState,
                              string szCustomerMailingZipCode, string szCustomerMailingCountry, string szCustomerPhone1, string szCustomerPhone2,
                              string szCustomerPhone3, string szCustomerExpressRegistrationCardNumber, string szCustomerEmailAddress,
                              string szCustomerStatus, DateTime dtCustomerDob, string szCustomerLicenseIDNbr,
                              string szCustomerDealerFlag, string szCustomerMailFlag, string szCustomerEmailFlag,
                              bool bNewCustomer, bool bNewContact, int iPermanentBidNbr, string szDealerNumber, string szTaxIDNumber,
                              string szPromoSource, string szCustomerUser,
                              DateTime dtCustomerDateCreated, DateTime dtCustomerDateUpdated, string szRecordChangeReason, bool bMakeRecordChangePermanent, int iCustomerSaleNumber)
        {
            // A null string argument is stored as null, replacing the "" or string.Empty default.
            _CustomerRecordStatus = szCustomerRecordStatus;
            _CustomerNumber = iCustomerNumber;
            _CustomerContactNumber = iCustomerContactNumber;
            _CustomerCompany = szCustomerCompany;
            _CustomerSort = szCustomerSort;
            _CustomerFirstName = szCustomerFirstName;
            _CustomerLastName = szCustomerLastName;
            _CustomerMailingAddress1 = szCustomerMailingAddress1;
            _CustomerMailingAddress2 = szCustomerMailingAddress2;
            _CustomerMailingCity = szCustomerMailingCity;
            _CustomerMailingState = szCustomerMailingState;
            _CustomerMailingZipCode = szCustomerMailingZipCode;
            _CustomerMailingCountry = szCustomerMailingCountry;
            _CustomerPhone1 = szCustomerPhone1;
            _CustomerPhone2 = szCustomerPhone2;
            _CustomerPhone3 = szCustomerPhone3;
            _CustomerExpressRegistrationCardNumber = szCustomerExpressRegistrationCardNumber;
            _CustomerEmailAddress = szCustomerEmailAddress;
            _CustomerStatus = szCustomerStatus;
            _CustomerDOB = dtCustomerDob;
            _CustomerLicenseIDNbr = szCustomerLicenseIDNbr;
            _CustomerDealerFlag = szCustomerDealerFlag;
            _CustomerMailFlag = szCustomerMailFlag;
            _CustomerEmailFlag = szCustomerEmailFlag;
            _NewCustomer = bNewCustomer;
            _NewContact = bNewContact;
            _PermanentBidNumber = iPermanentBidNbr;
            _DealerNumber = szDealerNumber;
            _TaxIDNumber = szTaxIDNumber;
            _PromoSource = szPromoSource;
            _CustomerMakeRecordChangePermanent = bMakeRecordChangePermanent;
            _CustomerRecordChangeReason = szRecordChangeReason;
            _CustomerUser = szCustomerUser;
            _CustomerDateCreated = dtCustomerDateCreated;
            _CustomerDateUpdated = dtCustomerDateUpdated;
            _CustomerSaleNumber = iCustomerSaleNumber;
        }
        #endregion

        #region ii. String Properties

        /// <summary>
        /// Every property below is a plain get and set over one field with no checks, so the copy
        /// constructor can read and write each one by name.
        /// </summary>
        public string CustomerRecordStatus
        {
            get
            {
                return _CustomerRecordStatus;
            }
            set
            {
                _CustomerRecordStatus = value;
            }
        }
        /// <summary>
        /// Stays 0 until set when the record came from the parameterless constructor.
        /// </summary>
        public int CustomerNumber
        {
            get
            {
                return _CustomerNumber;
            }
            set
            {
                _CustomerNumber = value;
            }
        }
        public int CustomerContactNumber
        {
            get
            {
                return _CustomerContactNumber;
            }
            set
            {
                _CustomerContactNumber = value;
            }
        }
        public string CustomerCompany
        {
            get
            {
                return _CustomerCompany;
            }
            set
            {
                _CustomerCompany = value;
            }
        }
        public string CustomerSort
        {
            get
            {
                return _CustomerSort;
            }
            set
            {
                _CustomerSort = value;
            }
        }
        public string CustomerFirstName
        {
            get
            {
                return _CustomerFirstName;
            }
            set
            {
                _CustomerFirstName = value;
            }
        }
        public string CustomerLastName
        {
            get
            {
                return _CustomerLastName;
            }
            set
            {
                _CustomerLastName = value;
            }
        }
        public string CustomerMailingAddress1
        {
            get
            {
                return _CustomerMailingAddress1;
            }
            set
            {
                _CustomerMailingAddress1 = value;
            }
        }
        public string CustomerMailingAddress2
        {
            get
            {
                return _CustomerMailingAddress2;
            }
            set
            {
                _CustomerMailingAddress2 = value;
            }
        }
        public string CustomerMailingCity
        {
            get
            {
                return _CustomerMailingCity;
            }
            set
            {
                _CustomerMailingCity = value;
            }
        }
        public string CustomerMailingState
        {
            get
            {
                return _CustomerMailingState;
            }
            set
            {
                _CustomerMailingState = value;
            }
        }
        public string CustomerMailingZipCode
        {
            get
            {
                return _CustomerMailingZipCode;
            }
            set
            {
                _CustomerMailingZipCode = value;
            }
        }
        public string CustomerMailingCountry
        {
            get
            {
                return _CustomerMailingCountry;
            }
            set
            {
                _CustomerMailingCountry = value;
            }
        }
        public string CustomerPhone1
        {
            get
            {
                return _CustomerPhone1;
            }
            set
            {
                _CustomerPhone1 = value;
            }
        }
        public string CustomerPhone2
        {
            get
            {
                return _CustomerPhone2;
            }
            set
            {
                _CustomerPhone2 = value;
            }
        }
        public string CustomerPhone3
        {
            get
            {
                return _CustomerPhone3;
            }
            set
            {
                _CustomerPhone3 = value;
            }
        }
        public string CustomerExpressRegistrationCardNumber
        {
            get
            {
                return _CustomerExpressRegistrationCardNumber;
            }
            set
            {
                _CustomerExpressRegistrationCardNumber = value;
            }
        }
        public string CustomerEmailAddress
        {
            get
            {
                return _CustomerEmailAddress;
            }
            set
            {
                _CustomerEmailAddress = value;
            }
        }
        public string CustomerStatus
        {
            get
            {
                return _CustomerStatus;
            }
            set
            {
                _CustomerStatus = value;
            }
        }
        /// <summary>
        /// Reads DateTime.MinValue until it is assigned, either here or through dtCustomerDob.
        /// </summary>
        public DateTime CustomerDOB
        {
            get
            {
                return _CustomerDOB;
            }
            set
            {
                _CustomerDOB = value;
            }
        }
        public string CustomerLicenseIDNbr
        {
            get
            {
                return _CustomerLicenseIDNbr;
            }
            set
            {
                _CustomerLicenseIDNbr = value;
            }
        }


        public string CustomerDealerFlag
        {
            get
            {
                return _CustomerDealerFlag;
            }
            set
            {
                _CustomerDealerFlag = value;
            }
        }
        public string CustomerMailFlag
        {
            get
            {
                return _CustomerMailFlag;
            }
            set
            {
                _CustomerMailFlag = value;
            }
        }
        /// <summary>
        /// Spelled CustomerEMailFlag, while the field is _CustomerEmailFlag. Reflection copies the
        /// value under the property's spelling.
        /// </summary>
        public string CustomerEMailFlag
        {
            get
            {
                return _CustomerEmailFlag;
            }
            set
            {
                _CustomerEmailFlag = value;
            }
        }
        public bool NewCustomer
        {
            get
            {
                return _NewCustomer;
            }
            set
            {
                _NewCustomer = value;
            }
        }

        public bool NewContact
        {
            get
            {
                return _NewContact;
            }
            set
            {
                _NewContact = value;
            }
        }

        /// <summary>
        /// Named without the Customer prefix, and filled from iPermanentBidNbr.
        /// </summary>
        public int PermanentBidNumber
        {
            get
            {
                return _PermanentBidNumber;
            }
            set
            {
                _PermanentBidNumber = value;
            }
        }
        public string DealerNumber
        {
            get
            {
                return _DealerNumber;
            }
            set
            {
                _DealerNumber = value;
            }
        }
        public string TaxIDNumber
        {
            get
            {
                return _TaxIDNumber;
            }
            set
            {
                _TaxIDNumber = value;
            }
        }
        public string PromoSource
        {
            get
            {
                return _PromoSource;
            }
            set
            {
                _PromoSource = value;
            }
        }

        /// <summary>
        /// Filled from bMakeRecordChangePermanent, which the full constructor takes after
        /// szRecordChangeReason.
        /// </summary>
        public bool CustomerMakeRecordChangePermanent
        {
            get
            {
                return _CustomerMakeRecordChangePermanent;
            }
            set
            {
                _CustomerMakeRecordChangePermanent = value;
            }
        }
        public string CustomerRecordChangeReason
        {
            get
            {
                return _CustomerRecordChangeReason;
            }
            set
            {
                _CustomerRecordChangeReason = value;
            }
        }
        /// <summary>
        /// Filled from szCustomerUser, which the full constructor takes right after szPromoSource.
        /// </summary>
        public string CustomerUser
        {
            get
            {
                return _CustomerUser;
            }
            set
            {
                _CustomerUser = value;
            }
        }
        /// <summary>
        /// Set only by the caller or by dtCustomerDateCreated. Nothing here stamps it with the
        /// current time.
        /// </summary>
        public DateTime CustomerDateCreated
        {
            get
            {
                return _CustomerDateCreated;
            }
            set
            {
                _CustomerDateCreated = value;
            }
        }
        /// <summary>
        /// No other setter changes this value, so callers must update it themselves when they edit
        /// the record.
        /// </summary>
        public DateTime CustomerDateUpdated
        {
            get
            {
                return _CustomerDateUpdated;
            }
            set
            {
                _CustomerDateUpdated = value;
            }
        }

        /// <summary>
        /// The only property with no counterpart on the creditor record; 0 by default.
        /// </summary>
        public int CustomerSaleNumber
        {
            get
            {
                return _CustomerSaleNumber;
            }
            set
            {
                _CustomerSaleNumber = value;
            }
        }

        #endregion
        #endregion
    }

    /// <summary>
    /// Db2CustomerCollection
    /// </summary>
    public class Db2CustomerCollection : CollectionBase
    {
        /// <summary>
        /// A typed wrapper over CollectionBase. Add, Insert and the indexer setter store the
        /// caller's own reference, so Remove, Contains and IndexOf find it.
        /// </summary>
        public Db2CustomerCollection()
        {
        }


        // Add
        public int Add(Db2CustomerRecord item) { return List.Add(item); }

        //Insert
        public void Insert(int index, Db2CustomerRecord item) { List.Insert(index, item); }

        // Remove
        public void Remove(Db2CustomerRecord item) { List.Remove(item); }

        //Contains
        public bool Contains(Db2CustomerRecord item) { return List.Contains(item); }

        // IndexOf
        public int IndexOf(Db2CustomerRecord item) { return List.IndexOf(item); }

        //CopyTo
        public void CopyTo(Db2CustomerRecord[] array, int index) { List.CopyTo(array, index); }

        /// <summary>
        /// Typed indexer over CollectionBase's list. Db2CustomerRecord does not override Equals, so
        /// Contains, IndexOf and Remove compare references. A copy made with the copy constructor
        /// is not found even when every property matches, and Remove of such a record throws
        /// ArgumentException. Add returns the position it used: 0 for the first record. CopyTo
        /// needs room for Count items from the given array index.
        /// </summary>
        public Db2CustomerRecord this[int index]
        {
            // The cast back succeeds for items added through the typed methods, since each of them
            // takes only Db2CustomerRecord. An index outside 0 to Count-1 throws
            // ArgumentOutOfRangeException.
            get { return (Db2CustomerRecord)List[index]; }
            // Replaces the reference at index without copying it, so the record that was there is
            // simply dropped from the list.
            set { List[index] = value; }
        }

    }
}
