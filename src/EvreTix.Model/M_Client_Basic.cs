/*
 * Row model for Client_Basic that B_Table maps by name, so every property must match a column;
 * Flow is left out of inserts and of update SET lists.
 */
using System;

namespace EvreTix.Model
{
    /// <summary>
    /// 客户基本信息 (Client_Basic)
    /// </summary>
    public class M_Client_Basic
    {
        /// <summary>
        /// Zero on a new object; GetUpdate and GetDelete find their row by this value.
        /// </summary>
        public int Flow { get; set; }
        public string Code { get; set; }
        public string P_name { get; set; }
        public string P_alias { get; set; }
        public string Client_Type { get; set; }
        public string Client_Upper { get; set; }
        public string Client_Area { get; set; }
        public string Client_Calling { get; set; }
        public string Client_Value { get; set; }
        public string Client_Credit { get; set; }
        public string Client_Importance { get; set; }
        public string Client_Connection { get; set; }
        public string Client_Source { get; set; }
        public string Client_Phase { get; set; }
        public string Client_Group { get; set; }
        public string Title { get; set; }
        public string Unit_Name { get; set; }
        public string Unit_Class { get; set; }
        public string Unit_Post { get; set; }
        public string Unit_Operation { get; set; }
        public string Unit_Address { get; set; }
        public string Unit_Title { get; set; }
        public string Add_Name { get; set; }
        /// <summary>
        /// Non-nullable, so a NULL column leaves DateTime.MinValue, and an unset value is written
        /// as DateTime.MinValue.
        /// </summary>
        public DateTime Add_Date { get; set; }
    }
}
