/*
 * Holds one equipment record in eight fields, each preset to 0 or an empty string and exposed
 * through a matching read-write property. A list type accepts and returns these records. The copy
 * constructor fills a new instance from another by reflection, so properties added later are
 * copied without changing it.
 */
using System;
using System.Collections;

namespace EvviLin.Models
{
    /// <summary>
    /// Structure/Class to hold AS400 Equipment Records [EQPTRAN]
    /// </summary>
    [Serializable]
    public class DB2Equipment
    {
        #region I. Data Member Declarations
        private int _EquipmentID = 0;
        private int _EquipSequence = 0;
        private decimal _EquipSale = 0;
        private string _EquipStatus = "";
        private string _EquipVin1 = "";
        private string _EquipUnit = "";
        private int _EquipMeter = 0;
        private string _EquipUser = "";
        #endregion

        #region II. Properties
        /// <summary>
        /// Leaves every field at its preset default: strings empty, numbers 0.
        /// </summary>
        public DB2Equipment()
        {
        }

        /// <summary>
        /// Copies every public property of inEquip onto this instance by name.
        /// </summary>
        public DB2Equipment(DB2Equipment inEquip)// copy constructor
        {
            foreach (var OldProperty in inEquip.GetType().GetProperties())
            {
                var Value = OldProperty.GetValue(inEquip, null);
                // Null values are skipped, so a source EquipVin1 of null leaves this copy's ""
                // default rather than null.
                if (Value != null)
                {
                    this.GetType().GetProperty(OldProperty.Name).SetValue(this, Value, null);
                }
            }
        }

        public int EquipmentID { get { return _EquipmentID; } set { _EquipmentID = value; } }
        public int EquipSequence { get { return _EquipSequence; } set { _EquipSequence = value; } }
        public decimal EquipSale { get { return _EquipSale; } set { _EquipSale = value; } }
        public string EquipStatus { get { return _EquipStatus; } set { _EquipStatus = value; } }
        public string EquipVin1 { get { return _EquipVin1; } set { _EquipVin1 = value; } }
        public string EquipUnit { get { return _EquipUnit; } set { _EquipUnit = value; } }
        public int EquipMeter { get { return _EquipMeter; } set { _EquipMeter = value; } }
        public string EquipUser { get { return _EquipUser; } set { _EquipUser = value; } }
        #endregion
    }

    /// <summary>
    /// DB2EquipmentCollection
    /// </summary>
    public class DB2EquipmentCollection : CollectionBase
    {
        /// <summary>
        /// Returns the index the item took in CollectionBase's inner list. The indexer casts on
        /// read, so it throws InvalidCastException if another type was stored through IList.
        /// </summary>
        public int Add(DB2Equipment item) { return List.Add(item); }

        public DB2Equipment this[int index]
        {
            get { return (DB2Equipment)List[index]; }
            set { List[index] = value; }
        }
    }
}
