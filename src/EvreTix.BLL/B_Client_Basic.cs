/*
 * Client_Basic access on top of B_Table, adding an all-rows query and a delete by Flow.
 */
using System.Data;
using EvreTix.Model;

namespace EvreTix.BLL
{
    public class B_Client_Basic : B_Table<M_Client_Basic>
    {
        public B_Client_Basic() : base("Client_Basic")
        {
        }

        public DataTable Select_All()
        {
            return Select_Where("1=1", "*", "");
        }

        public bool GetDelete(int id)
        {
            // Only Flow is set on this model; every other property binds as DBNull, which this
            // statement does not use.
            return Execute("DELETE FROM Client_Basic WHERE Flow=@Flow", new M_Client_Basic { Flow = id });
        }
    }
}
