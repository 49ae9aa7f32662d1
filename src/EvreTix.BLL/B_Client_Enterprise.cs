/*
 * Client_Enterprise access on top of B_Table; the lookup by Code returns null when no row matches.
 */
using EvreTix.Model;

namespace EvreTix.BLL
{
    public class B_Client_Enterprise : B_Table<M_Client_Enterprise>
    {
        public B_Client_Enterprise() : base("Client_Enterprise")
        {
        }

        public M_Client_Enterprise GetEnterpriseByCode(string code)
        {
            return GetByCode(code);
        }
    }
}
