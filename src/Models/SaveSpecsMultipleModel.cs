/*
 * Bundles a customer record, a creditor record, a list of equipment ids and a map of changed
 * values keyed by name. Each is a plain get/set property over a private field.
 */
using System.Collections.Generic;
using System.Web;

namespace EvviLin.Models
{
    public class SaveSpecsMultipleModel
    {
        private Db2CustomerRecord _Db2CustomerRecord;

        public Db2CustomerRecord Db2CustomerRecord
        {
            get { return _Db2CustomerRecord; }
            set { _Db2CustomerRecord = value; }
        }

        private Db2CreditorRecord _Db2CreditorRecord;

        public Db2CreditorRecord Db2CreditorRecord
        {
            get { return _Db2CreditorRecord; }
            set { _Db2CreditorRecord = value; }
        }

        /// <summary>
        /// Every backing field starts null, so EquipmentIds and ChangedValues must be assigned
        /// before they are enumerated.
        /// </summary>
        private List<int> _EquipmentIds;

        /// <summary>
        /// Values are typed object, so each entry can hold any kind of value under its string key.
        /// </summary>
        private Dictionary<string, object> _ChangedValues;

        public Dictionary<string, object> ChangedValues
        {
            get { return _ChangedValues; }
            set { _ChangedValues = value; }
        }

        public List<int> EquipmentIds
        {
            get { return _EquipmentIds; }
            set { _EquipmentIds = value; }
        }
    }
}
