/*
 * Row model for Client_Enterprise, filled by B_Table from the row found by Code; the property
 * names must match the table's column names.
 */
using System;

namespace EvreTix.Model
{
    /// <summary>
    /// 企业客户信息 (Client_Enterprise)，与 Client_Basic 同 Code
    /// </summary>
    public class M_Client_Enterprise
    {
        /// <summary>
        /// Assigned by the database and not set on the object by GetInsert.
        /// </summary>
        public int Flow { get; set; }
        public string Code { get; set; }
        public string Bank_Code { get; set; }
        public string Bank_Open { get; set; }
        public string Co_Management { get; set; }
        public string Co_Size { get; set; }
        public string Co_Status { get; set; }
        public string Tax_Code { get; set; }
        /// <summary>
        /// Sales and Reg_Capital are doubles, so a NULL column leaves 0, which cannot be told apart
        /// from a stored zero.
        /// </summary>
        public double Sales { get; set; }
        public double Reg_Capital { get; set; }
        public string Operation_Bound { get; set; }
        public string Homepage { get; set; }
        public string Fax_phone { get; set; }
        public string Phone { get; set; }
        public string Message_Address { get; set; }
        public string ZipCodeW { get; set; }
        public string country { get; set; }
        public string province { get; set; }
        public string city { get; set; }
    }
}
