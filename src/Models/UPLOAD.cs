/*
 * One stored upload: its id, its equipment id, its file path, and an optional ORDERBY that
 * UploadFile.UploadFiles sorts on.
 */
namespace EvviLin.Models
{
    using System;
    
    public partial class UPLOAD
    {
        public int UPLOADID { get; set; }
        public int EQUIPMENTID { get; set; }
        public string FILEPATH { get; set; }
        public Nullable<int> ORDERBY { get; set; }
    }
}
