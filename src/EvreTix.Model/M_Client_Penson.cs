/*
 * Row model for Client_Penson, read through B_Client_Penson's lookup by Code and written by
 * B_Table's insert and update, which take their column lists from these properties.
 */
using System;

namespace EvreTix.Model
{
    /// <summary>
    /// 个人客户信息 (Client_Penson)，与 Client_Basic 同 Code
    /// </summary>
    public class M_Client_Penson
    {
        /// <summary>
        /// Ignored on insert; GetUpdate uses it as the WHERE key.
        /// </summary>
        public int Flow { get; set; }
        public string Code { get; set; }
        /// <summary>
        /// Strings are stored as given, and a null property is written as NULL.
        /// </summary>
        public string Sex { get; set; }
        public string Marriage { get; set; }
        /// <summary>
        /// Non-nullable, so a NULL column leaves DateTime.MinValue, and a Birthday that was never
        /// set is written as DateTime.MinValue rather than NULL.
        /// </summary>
        public DateTime Birthday { get; set; }
        public string Id_Code { get; set; }
        public string Native { get; set; }
        public string Nation { get; set; }
        public string Education { get; set; }
        public string Finish_School { get; set; }
        public string Life_Love { get; set; }
        public string Cultrue_Love { get; set; }
        public string Other_Love { get; set; }
        public string Sport_Love { get; set; }
        public string FUN_Love { get; set; }
        public string Income { get; set; }
        public string Home_Circs { get; set; }
        public string Aim_Code { get; set; }
        public string Fax_phone { get; set; }
        public string Message_Address { get; set; }
        public string Work_Phone { get; set; }
        public string Home_Phone { get; set; }
        public string Telephone { get; set; }
        public string Little_Smart { get; set; }
        public string Homepage { get; set; }
        public string Email_Address { get; set; }
        public string QQ_Code { get; set; }
        public string MSN_Code { get; set; }
        public string UC_Code { get; set; }
        public string YaoHu_Code { get; set; }
        public string ICQ_Code { get; set; }
        /// <summary>
        /// ZipCodeW, country, province and city have the same names as properties of
        /// M_Client_Enterprise but map to this table's own columns.
        /// </summary>
        public string ZipCodeW { get; set; }
        public string country { get; set; }
        public string province { get; set; }
        public string city { get; set; }
    }
}
