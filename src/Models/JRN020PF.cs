/*
 * Holds one entry row: a timestamp, code and type, job name, user and number, file, library and
 * member, program name, the entry data and a decimal sequence number.
 */
using System;

namespace EvviLin.Models
{
    public class JRN020PF
    {
        public System.DateTime JRNENTSTP { get; set; }
        public string JRNCODE { get; set; }
        public string JRNTYPE { get; set; }
        public string JRNJOBNAME { get; set; }
        public string JRNJOBUSER { get; set; }
        public string JRNJOBNBR { get; set; }
        public string JRNFILE { get; set; }
        public string JRNFILELIB { get; set; }
        public string JRNFILEMBR { get; set; }
        public string JRNPGNM { get; set; }
        /// <summary>
        /// JRNDATA keeps the entry data as one string, and this class does not parse it.
        /// </summary>
        public string JRNDATA { get; set; }
        public decimal JRNSEQN { get; set; }
    }
}
