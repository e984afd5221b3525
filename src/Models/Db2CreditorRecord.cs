/*
 * Holds one creditor record as private fields behind public get/set properties, and a typed list
 * of such records. A record is built in one of three ways: empty with field defaults, from a full
 * positional argument list, or as a copy of another record made by walking every public property
 * through reflection. The copy works because each property has a public setter of the same name
 * and type on the target, which every property below keeps. Db2CreditorCollection stores records
 * by reference in CollectionBase's inner list and casts them back on read.
 */
using System;
using System.Collections;

namespace EvviLin.Models
{
    /// <summary>
    /// Structure/Class to hold AS400 Creditor Records [CREDITOR_MASTER]
    /// </summary>
    [Serializable]
    public class Db2CreditorRecord
    {
        #region I. Data Member Declarations
        //1. Creditor Information
        private int _CreditorNumber = 0;
        /// <summary>
        /// Integer fields start at 0 and string fields at "", so a record made with the
        /// parameterless constructor reads as empty rather than null. The copy constructor leaves
        /// these defaults in place wherever the source property is null.
        /// </summary>
        private int _CreditorContactNumber = 0;
        /// <summary>
        /// With no initializer this holds DateTime.MinValue until set. The copy constructor always
        /// copies it, because a boxed DateTime is never null.
        /// </summary>
        private DateTime _CreditorDOB;
        private int _CreditorPermanentBidNumber = 0;
        private bool _CreditorMakeRecordChangePermanent = false;
        /// <summary>
        /// The created and updated dates are set only by the full constructor or their setters.
        /// Nothing in this class stamps them with the current time.
        /// </summary>
        private DateTime _CreditorDateCreated;
        private DateTime _CreditorDateUpdated;

        //2. Strings
        private string _CreditorRecordStatus = "";
        private string _CreditorCompany = "";
        private string _CreditorSort = "";
        private string _CreditorFirstName = "";
        private string _CreditorLastName = "";
        private string _CreditorMailingAddress1 = "";
        private string _CreditorMailingAddress2 = "";
        private string _CreditorMailingCity = "";
        private string _CreditorMailingState = "";
        private string _CreditorMailingZipCode = "";
        private string _CreditorMailingCountry = "";
        private string _CreditorPhone1 = "";
        private string _CreditorPhone2 = "";
        private string _CreditorPhone3 = "";
        private string _CreditorExpressRegistrationCardNumber = "";
        private string _CreditorEmailAddress = "";
        private string _CreditorStatus = "";
        private string _CreditorLicenseIDNbr = "";
        /// <summary>
        /// Later string fields use string.Empty, which is the same value as "". Mixing the two
        /// makes no difference to reads or comparisons.
        /// </summary>
        private string _CreditorDealerFlag = string.Empty;
        private string _CreditorMailFlag = string.Empty;
        private string _CreditorEmailFlag = string.Empty;
        /// <summary>
        /// Starts true, so a record from the parameterless constructor reports NewCreditor and
        /// NewCreditorContact as true until a caller sets them. The full constructor overwrites
        /// both from bNewCreditor and bNewContact.
        /// </summary>
        private bool _NewCreditor = true;
        private bool _NewCreditorContact = true;
        private string _CreditorDealerNumber = string.Empty;
        private string _CreditorTaxIDNumber = string.Empty;
        private string _CreditorPromoSource = string.Empty;
        private string _CreditorRecordChangeReason = string.Empty;
        private string _CreditorUser = string.Empty;

        #endregion
        #region II. Properties

        //Properties
        #region i. Copy Constructor
        public Db2CreditorRecord()
        {
        }
        /// <summary>
        /// Copies another record property by property through reflection rather than field by
        /// field. For each public property on the source's runtime type it reads the value and,
        /// when that value is not null, writes it through the same-named property on this instance.
        /// Strings are immutable and the other members are value types, so afterwards the copy and
        /// the source can be changed independently. Example: if the source's CreditorCompany was
        /// set to null, the copy's CreditorCompany stays at its "" default.
        /// </summary>
        public Db2CreditorRecord(Db2CreditorRecord inCust)// copy constructor
        {
            // Calling GetType on a null inCust throws NullReferenceException, so callers must pass
            // an existing record.
            Type Old = inCust.GetType();
            Type New = this.GetType();

            // GetProperties with no binding flags returns public properties only, so the private
            // fields are reached solely through their property setters.
            foreach (var OldProperty in Old.GetProperties())
            {
                var Value = OldProperty.GetValue(inCust, null);

                // Value-type properties (int, bool, DateTime) come back boxed and are never null,
                // so this test can only skip string properties that hold null.
                if (Value != null)
                {
                    // The lookup is by name on this instance's type. For a plain Db2CreditorRecord
                    // it finds the same property that was just read.
                    New.GetProperty(OldProperty.Name).SetValue(this, Value, null);
                }
            }
        }

        /// <summary>
        /// Assigns every field from a positional argument, with no validation or trimming. Here
        /// bMakeRecordChangePermanent, szRecordChangeReason and szCreditorUser come before the two
        /// dates, which is not the order Db2CustomerRecord's constructor uses. A caller written
        /// against one class therefore cannot reuse its argument list for the other.
        /// </summary>
        public Db2CreditorRecord(string szCreditorRecordStatus, int iCreditorNumber, int iCreditorContactNumber, string szCreditorCompany,
                              string szCreditorSort, string szCreditorFirstName, string szCreditorLastName, string szCreditorMailingAddress1,
                              string szCreditorMailingAddress2, string szCreditorMailingCity, string szCreditorMailingState,
                              string szCreditorMailingZipCode, string szCreditorMailingCountry, string szCreditorPhone1, string szCreditorPhone2,
                              string szCreditorPhone3, string szCreditorExpressRegistrationCardNumber, string szCreditorEmailAddress,
                              string szCreditorStatus, DateTime dtCreditorDob, string szCreditorLicenseIDNbr,
                              string szCreditorDealerFlag, string szCreditorMailFlag, string szCreditorEmailFlag,
                              bool bNewCreditor, bool bNewContact, int iPermanentBidNbr, string szDealerNumber, string szTaxIDNumber,
                              string szPromoSource, bool bMakeRecordChangePermanent, string szRecordChangeReason, string szCreditorUser,
                              DateTime dtCreditorDateCreated, DateTime dtCreditorDateUpdated)
        {
            // Arguments are stored as given, so a null string replaces the "" default and the
            // matching property then returns null.
            _CreditorRecordStatus = szCreditorRecordStatus;
            _CreditorNumber = iCreditorNumber;
            _CreditorContactNumber = iCreditorContactNumber;
            _CreditorCompany = szCreditorCompany;
            _CreditorSort = szCreditorSort;
            _CreditorFirstName = szCreditorFirstName;
            _CreditorLastName = szCreditorLastName;
            _CreditorMailingAddress1 = szCreditorMailingAddress1;
            _CreditorMailingAddress2 = szCreditorMailingAddress2;
            _CreditorMailingCity = szCreditorMailingCity;
            _CreditorMailingState = szCreditorMailingState;
            _CreditorMailingZipCode = szCreditorMailingZipCode;
            _CreditorMailingCountry = szCreditorMailingCountry;
            _CreditorPhone1 = szCreditorPhone1;
            _CreditorPhone2 = szCreditorPhone2;
            _CreditorPhone3 = szCreditorPhone3;
            _CreditorExpressRegistrationCardNumber = szCreditorExpressRegistrationCardNumber;
            _CreditorEmailAddress = szCreditorEmailAddress;
            _CreditorStatus = szCreditorStatus;
            _CreditorDOB = dtCreditorDob;
            _CreditorLicenseIDNbr = szCreditorLicenseIDNbr;
            _CreditorDealerFlag = szCreditorDealerFlag;
            _CreditorMailFlag = szCreditorMailFlag;
            _CreditorEmailFlag = szCreditorEmailFlag;
            _NewCreditor = bNewCreditor;
            _NewCreditorContact = bNewContact;
            _CreditorPermanentBidNumber = iPermanentBidNbr;
            _CreditorDealerNumber = szDealerNumber;
            _CreditorTaxIDNumber = szTaxIDNumber;
            _CreditorPromoSource = szPromoSource;
            _CreditorMakeRecordChangePermanent = bMakeRecordChangePermanent;
            _CreditorRecordChangeReason = szRecordChangeReason;
            _CreditorUser = szCreditorUser;
            _CreditorDateCreated = dtCreditorDateCreated;
            _CreditorDateUpdated = dtCreditorDateUpdated;
        }
        #endregion

        #region ii. String Properties

        /// <summary>
        /// From here down, each property is a plain get and set over one field with no checks or
        /// conversion. That is what lets the copy constructor read and write them all by name.
        /// </summary>
        public string CreditorRecordStatus
        {
            get
            {
                return _CreditorRecordStatus;
            }
            set
            {
                _CreditorRecordStatus = value;
            }
        }
        /// <summary>
        /// Stays 0 when the record was made with the parameterless constructor and not yet set.
        /// </summary>
        public int CreditorNumber
        {
            get
            {
                return _CreditorNumber;
            }
            set
            {
                _CreditorNumber = value;
            }
        }
        public int CreditorContactNumber
        {
            get
            {
                return _CreditorContactNumber;
            }
            set
            {
                _CreditorContactNumber = value;
            }
        }
        public string CreditorCompany
        {
            get
            {
                return _CreditorCompany;
            }
            set
            {
                _CreditorCompany = value;
            }
        }
        public string CreditorSort
        {
            get
            {
                return _CreditorSort;
            }
            set
            {
                _CreditorSort = value;
            }
        }
        public string CreditorFirstName
        {
            get
            {
                return _CreditorFirstName;
            }
            set
            {
                _CreditorFirstName = value;
            }
        }
        public string CreditorLastName
        {
            get
            {
                return _CreditorLastName;
            }
            set
            {
                _CreditorLastName = value;
            }
        }
        public string CreditorMailingAddress1
        {
            get
            {
                return _CreditorMailingAddress1;
            }
            set
            {
                _CreditorMailingAddress1 = value;
            }
        }
        public string CreditorMailingAddress2
        {
            get
            {
                return _CreditorMailingAddress2;
            }
            set
            {
                _CreditorMailingAddress2 = value;
            }
        }
        public string CreditorMailingCity
        {
            get
            {
                return _CreditorMailingCity;
            }
            set
            {
                _CreditorMailingCity = value;
            }
        }
        public string CreditorMailingState
        {
            get
            {
                return _CreditorMailingState;
            }
            set
            {
                _CreditorMailingState = value;
            }
        }
        public string CreditorMailingZipCode
        {
            get
            {
                return _CreditorMailingZipCode;
            }
            set
            {
                _CreditorMailingZipCode = value;
            }
        }
        public string CreditorMailingCountry
        {
            get
            {
                return _CreditorMailingCountry;
            }
            set
            {
                _CreditorMailingCountry = value;
            }
        }
        public string CreditorPhone1
        {
            get
            {
                return _CreditorPhone1;
            }
            set
            {
                _CreditorPhone1 = value;
            }
        }
        public string CreditorPhone2
        {
            get
            {
                return _CreditorPhone2;
            }
            set
            {
                _CreditorPhone2 = value;
            }
        }
        public string CreditorPhone3
        {
            get
            {
                return _CreditorPhone3;
            }
            set
            {
                _CreditorPhone3 = value;
            }
        }
        public string CreditorExpressRegistrationCardNumber
        {
            get
            {
                return _CreditorExpressRegistrationCardNumber;
            }
            set
            {
                _CreditorExpressRegistrationCardNumber = value;
            }
        }
        public string CreditorEmailAddress
        {
            get
            {
                return _CreditorEmailAddress;
            }
            set
            {
                _CreditorEmailAddress = value;
            }
        }
        public string CreditorStatus
        {
            get
            {
                return _CreditorStatus;
            }
            set
            {
                _CreditorStatus = value;
            }
        }
        /// <summary>
        /// Reads DateTime.MinValue until it is assigned, either here or through dtCreditorDob.
        /// </summary>
        public DateTime CreditorDOB
        {
            get
            {
                return _CreditorDOB;
            }
            set
            {
                _CreditorDOB = value;
            }
        }
        public string CreditorLicenseIDNbr
        {
            get
            {
                return _CreditorLicenseIDNbr;
            }
            set
            {
                _CreditorLicenseIDNbr = value;
            }
        }


        public string CreditorDealerFlag
        {
            get
            {
                return _CreditorDealerFlag;
            }
            set
            {
                _CreditorDealerFlag = value;
            }
        }
        public string CreditorMailFlag
        {
            get
            {
                return _CreditorMailFlag;
            }
            set
            {
                _CreditorMailFlag = value;
            }
        }
        /// <summary>
        /// Spelled CreditorEMailFlag, while it reads and writes _CreditorEmailFlag. Reflection
        /// copies the value under this property's spelling.
        /// </summary>
        public string CreditorEMailFlag
        {
            get
            {
                return _CreditorEmailFlag;
            }
            set
            {
                _CreditorEmailFlag = value;
            }
        }
        public bool NewCreditor
        {
            get
            {
                return _NewCreditor;
            }
            set
            {
                _NewCreditor = value;
            }
        }

        public bool NewCreditorContact
        {
            get
            {
                return _NewCreditorContact;
            }
            set
            {
                _NewCreditorContact = value;
            }
        }

        /// <summary>
        /// Filled from iPermanentBidNbr in the full constructor, and 0 by default.
        /// </summary>
        public int CreditorPermanentBidNumber
        {
            get
            {
                return _CreditorPermanentBidNumber;
            }
            set
            {
                _CreditorPermanentBidNumber = value;
            }
        }
        public string CreditorDealerNumber
        {
            get
            {
                return _CreditorDealerNumber;
            }
            set
            {
                _CreditorDealerNumber = value;
            }
        }
        public string CreditorTaxIDNumber
        {
            get
            {
                return _CreditorTaxIDNumber;
            }
            set
            {
                _CreditorTaxIDNumber = value;
            }
        }
        public string CreditorPromoSource
        {
            get
            {
                return _CreditorPromoSource;
            }
            set
            {
                _CreditorPromoSource = value;
            }
        }

        /// <summary>
        /// Filled from bMakeRecordChangePermanent, and false by default.
        /// </summary>
        public bool CreditorMakeRecordChangePermanent
        {
            get
            {
                return _CreditorMakeRecordChangePermanent;
            }
            set
            {
                _CreditorMakeRecordChangePermanent = value;
            }
        }
        public string CreditorRecordChangeReason
        {
            get
            {
                return _CreditorRecordChangeReason;
            }
            set
            {
                _CreditorRecordChangeReason = value;
            }
        }
        public string CreditorUser
        {
            get
            {
                return _CreditorUser;
            }
            set
            {
                _CreditorUser = value;
            }
        }
        /// <summary>
        /// Set only by the caller or by the full constructor's dtCreditorDateCreated; otherwise
        /// DateTime.MinValue.
        /// </summary>
        public DateTime CreditorDateCreated
        {
            get
            {
                return _CreditorDateCreated;
            }
            set
            {
                _CreditorDateCreated = value;
            }
        }
        /// <summary>
        /// No other setter in this class changes this value, so callers must update it themselves
        /// when they edit the record.
        /// </summary>
        public DateTime CreditorDateUpdated
        {
            get
            {
                return _CreditorDateUpdated;
            }
            set
            {
                _CreditorDateUpdated = value;
            }
        }

        #endregion
        #endregion
    }

    /// <summary>
    /// Db2CreditorCollection
    /// </summary>
    public class Db2CreditorCollection : CollectionBase
    {
        /// <summary>
        /// A typed wrapper over CollectionBase. Add, Insert and the indexer setter store the
        /// caller's own instance, so Remove, Contains and IndexOf find it, and later edits to that
        /// instance show up in the list.
        /// </summary>
        public Db2CreditorCollection()
        {
        }


        // Add
        public int Add(Db2CreditorRecord item) { return List.Add(item); }

        //Insert
        public void Insert(int index, Db2CreditorRecord item) { List.Insert(index, item); }

        // Remove
        public void Remove(Db2CreditorRecord item) { List.Remove(item); }

        //Contains
        public bool Contains(Db2CreditorRecord item) { return List.Contains(item); }

        // IndexOf
        public int IndexOf(Db2CreditorRecord item) { return List.IndexOf(item); }

        //CopyTo
        public void CopyTo(Db2CreditorRecord[] array, int index) { List.CopyTo(array, index); }

        /// <summary>
        /// Db2CreditorRecord does not override Equals, so Contains, IndexOf and Remove match by
        /// reference. A record made with the copy constructor from an item in the list is therefore
        /// not found, and CollectionBase's Remove throws ArgumentException for a record that is not
        /// present. Add returns the new item's position: 2 when two items are already present.
        /// CopyTo needs room in the array for Count items starting at index.
        /// </summary>
        public Db2CreditorRecord this[int index]
        {
            // An index below 0, or at or past Count, throws ArgumentOutOfRangeException before the
            // cast runs.
            get { return (Db2CreditorRecord)List[index]; }
            // Stores the given reference without copying, as Add does. A null is accepted here, and
            // the getter then returns null.
            set { List[index] = value; }
        }

    }
}
