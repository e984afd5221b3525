namespace EvviLin.Models
{
    /// <summary>
    /// Request body of Equipment/Update: the equipment record with its customer and creditor
    /// records.
    /// </summary>
    public class ApiEquipment : Equipment
    {
        public Db2CustomerRecord Db2CustomerRecord { get; set; }
        public Db2CreditorRecord Db2CreditorRecord { get; set; }
    }

    /// <summary>
    /// An item page: its title, sub-title and HTML.
    /// </summary>
    public class ApiEquipmentItem
    {
        public ApiEquipmentItem(string title, string subTitle, string html)
        {
            Title = title;
            SubTitle = subTitle;
            Html = html;
        }

        public string Title { get; set; }
        public string SubTitle { get; set; }
        public string Html { get; set; }
    }

    /// <summary>
    /// One row of the OER0100 advanced search; it has the columns of EQUIPMENTVIEW.
    /// </summary>
    public class AdvancedSearchResult : EQUIPMENTVIEW
    {
    }
}
