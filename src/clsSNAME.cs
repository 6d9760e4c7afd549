/*
 * Looks up one name-master row by the company, main and sub keys the caller puts into
 * mudtSNAME[0], and writes the name and VALUE1 back into the same element.
 */
using System;
using Npgsql;

namespace H0710ASK
{
    // その他名称マスタ（SNAME）
    public class clsSNAME
    {
        public NpgsqlConnection mcnnMate;
        public clsCommDB mobjcommDB;

        public struct SNAME
        {
            public int mintKAISYA;
            public int mintMAIN;
            public long mlngSUB;
            public string mstrNM;
            public decimal mdecVALUE1;
        }
        /// <summary>
        /// This one-element array is an in/out record: the caller sets the keys, then calls
        /// fncその他名_get and reads the results from the same element.
        /// </summary>
        public SNAME[] mudtSNAME = new SNAME[1];

        public bool fncその他名_get()
        {
            using (var cmd = new NpgsqlCommand("SELECT NM, VALUE1 FROM SNAME WHERE KAISYA = @k AND MAIN = @m AND SUB = @s", mcnnMate))
            {
                cmd.Parameters.AddWithValue("k", mudtSNAME[0].mintKAISYA);
                cmd.Parameters.AddWithValue("m", mudtSNAME[0].mintMAIN);
                cmd.Parameters.AddWithValue("s", mudtSNAME[0].mlngSUB);
                using (var rdr = cmd.ExecuteReader())
                {
                    if (!rdr.Read())
                    {
                        // When no row matches, the name and value are cleared so a result from an
                        // earlier lookup cannot remain, and false is returned.
                        mudtSNAME[0].mstrNM = "";
                        mudtSNAME[0].mdecVALUE1 = 0m;
                        return false;
                    }
                    mudtSNAME[0].mstrNM = Convert.ToString(rdr["NM"]);
                    // A null VALUE1 reads as 0. A null NM becomes an empty string, because
                    // Convert.ToString turns DBNull into an empty string.
                    mudtSNAME[0].mdecVALUE1 = rdr["VALUE1"] is DBNull ? 0m : Convert.ToDecimal(rdr["VALUE1"]);
                    return true;
                }
            }
        }
    }
}
