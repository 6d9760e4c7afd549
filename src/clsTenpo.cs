/*
 * Looks up a store's name by the company and store codes in mudtTENPO[0], stores the name there
 * and returns whether a row was found.
 */
using System;
using Npgsql;

namespace H0710ASK
{
    // 店舗マスタ（TENPO）
    public class clsTenpo
    {
        public NpgsqlConnection mcnnMate;
        public clsCommDB mobjcommDB;

        public struct TENPO
        {
            public int mintKAISYA;
            public int mintTENPO;
            public string mstrNM;
        }
        public TENPO[] mudtTENPO = new TENPO[1];

        public bool fnc店舗_get()
        {
            using (var cmd = new NpgsqlCommand("SELECT NM FROM TENPO WHERE KAISYA = @k AND TENPO = @t", mcnnMate))
            {
                cmd.Parameters.AddWithValue("k", mudtTENPO[0].mintKAISYA);
                cmd.Parameters.AddWithValue("t", mudtTENPO[0].mintTENPO);
                object obj = cmd.ExecuteScalar();
                // No row gives null, which sets an empty name and returns false. A row whose NM is
                // null still counts as found, with an empty name.
                mudtTENPO[0].mstrNM = obj == null ? "" : Convert.ToString(obj);
                return obj != null;
            }
        }
    }
}
