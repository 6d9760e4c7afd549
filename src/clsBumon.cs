/*
 * Appends one row per department of company mintKaisya to a table the caller supplies, in code
 * order, holding the department code and its stock flag.
 */
using System;
using System.Data;
using Npgsql;

namespace H0710ASK
{
    // 部門マスタ（BUMON）
    public class clsBumon
    {
        public NpgsqlConnection mcnnMate;
        public clsCommDB mobjcommDB;
        public int mintKaisya;

        // 部門コードと在庫区分（2: 在庫管理対象外）
        public void FncBUMON_DT_Get_ZKUBN(ref DataTable dtb)
        {
            using (var cmd = new NpgsqlCommand("SELECT BUMON, ZKUBN FROM BUMON WHERE KAISYA = @k ORDER BY BUMON", mcnnMate))
            {
                cmd.Parameters.AddWithValue("k", mintKaisya);
                using (var rdr = cmd.ExecuteReader())
                {
                    while (rdr.Read())
                    {
                        // The table must already have two columns that accept these two ints in
                        // this order. Rows are added, not replaced, so rows already in the table
                        // remain.
                        dtb.Rows.Add(Convert.ToInt32(rdr["BUMON"]), Convert.ToInt32(rdr["ZKUBN"]));
                    }
                }
            }
        }
    }
}
