/*
 * Holds one row of comparison figures as plain settable properties, with no methods, validation or
 * computation. Most measures come as a group of three: the current value, a PY_-prefixed twin, and
 * a PERCENT or CHANGE member, so a row carries the raw figures and their comparison side by side.
 * Nothing here derives the comparison member from the other two, so whoever fills the object must
 * set all three. A fresh instance reports zero for every number and null for both strings.
 */
namespace EvviLin.Models
{
    public class EQP3002
    {
        public string REP_INITIALS { get; set; }
        public string REP_NAME { get; set; }
        /// <summary>
        /// Counts are int while the SOLD, COMMISSION and comparison members are decimal, so a
        /// change computed from two counts must be converted, e.g. (decimal)(40 - 50) / 50 * 100
        /// gives -20 for CONSIGNOR_COUNT 40 against PY_CONSIGNOR_COUNT 50.
        /// </summary>
        public int CONSIGNOR_COUNT { get; set; }
        public int PY_CONSIGNOR_COUNT { get; set; }
        public decimal CONSIGNOR_CHANGE_PERCENT { get; set; }
        public int TOTAL_UNITS_COUNT { get; set; }
        public int PY_TOTAL_UNITS_COUNT { get; set; }
        public decimal TOTAL_UNIT_COUNT_CHANGE { get; set; }
        public decimal TOTAL_SOLD { get; set; }
        public decimal PY_TOTAL_SOLD { get; set; }
        public decimal TOTAL_SALES_CHANGE_PERCENT { get; set; }
        public decimal AVERAGE_COMMISSION { get; set; }
        public decimal PY_AVERAGE_COMMISSION { get; set; }
        /// <summary>
        /// The TRACTOR, TRAILER, PNUMBER and OTHER blocks repeat the same six-member shape of
        /// count, PY_ count, count percent, sold, PY_ sold and sold percent; no member is computed,
        /// so no block is kept in step with TOTAL_UNITS_COUNT or TOTAL_SOLD.
        /// </summary>
        public int TRACTOR_COUNT { get; set; }
        public int PY_TRACTOR_COUNT { get; set; }
        public decimal TRACTOR_COUNT_PERCENT { get; set; }
        public decimal TRACTOR_SOLD { get; set; }
        public decimal PY_TRACTOR_SOLD { get; set; }
        public decimal TRACTOR_SOLD_PERCENT { get; set; }
        public int TRAILER_COUNT { get; set; }
        public int PY_TRAILER_COUNT { get; set; }
        public decimal TRAILER_COUNT_PERCENT { get; set; }
        public decimal TRAILER_SOLD { get; set; }
        public decimal PY_TRAILER_SOLD { get; set; }
        public decimal TRAILER_SOLD_PERCENT { get; set; }
        public int PNUMBER_COUNT { get; set; }
        public int PY_PNUMBER_COUNT { get; set; }
        public decimal PNUMBER_COUNT_PERCENT { get; set; }
        public decimal PNUMBER_SOLD { get; set; }
        public decimal PY_PNUMBER_SOLD { get; set; }
        public decimal PNUMBER_SOLD_PERCENT { get; set; }
        public int OTHER_COUNT { get; set; }
        public int PY_OTHER_COUNT { get; set; }
        public decimal OTHER_COUNT_PERCENT { get; set; }
        public decimal OTHER_SOLD { get; set; }
        public decimal PY_OTHER_SOLD { get; set; }
        public decimal OTHER_SOLD_PERCENT { get; set; }
        /// <summary>
        /// SALE_NUMBER and PY_SALE_NUMBER are int, unlike the decimal commission members after
        /// them.
        /// </summary>
        public int SALE_NUMBER { get; set; }
        public int PY_SALE_NUMBER { get; set; }
        public decimal TOTAL_COMMISSION { get; set; }
        public decimal PY_TOTAL_COMMISSION { get; set; }
        public decimal TOTAL_COMMISSIN_CHANGE_PERCENT { get; set; }
    }
}
