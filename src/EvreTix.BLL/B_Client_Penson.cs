/*
 * Client_Penson access on top of B_Table, exposing the protected lookup by Code publicly.
 */
using EvreTix.Model;

namespace EvreTix.BLL
{
    public class B_Client_Penson : B_Table<M_Client_Penson>
    {
        public B_Client_Penson() : base("Client_Penson")
        {
        }

        public M_Client_Penson GetPenSonByCode(string code)
        {
            return GetByCode(code);
        }
    }
}
