/*
 * Reads the company's system row into mudtSYSTM[0]: HAJIME, SIME, name, two address lines and
 * phone. The key is the company code placed there beforehand.
 */
using System;
using Npgsql;

namespace H0710ASK
{
    // システムマスタ（SYSTM）
    public class clsSystm
    {
        public NpgsqlConnection mcnnMate;

        public struct SYSTM
        {
            public int mintKAISYA;
            public int mintHAJIME;
            public int mintSIME;
            public string mstrNM;
            public string mstrADDR1;
            public string mstrADDR2;
            public string mstrTEL;
        }
        public SYSTM[] mudtSYSTM = new SYSTM[1];

        public void subシステム_Clear_All()
        {
            // Strings are reset to empty and numbers to 0, mintKAISYA included, so set the company
            // again after clearing.
            mudtSYSTM[0] = new SYSTM { mstrNM = "", mstrADDR1 = "", mstrADDR2 = "", mstrTEL = "" };
        }

        public bool fncシステム_get()
        {
            using (var cmd = new NpgsqlCommand("SELECT HAJIME, SIME, NM, ADDR1, ADDR2, TEL FROM SYSTM WHERE KAISYA = @k", mcnnMate))
            {
                cmd.Parameters.AddWithValue("k", mudtSYSTM[0].mintKAISYA);
                // Only the first row read is used.
                using (var rdr = cmd.ExecuteReader())
                {
                    if (!rdr.Read())
                    {
                        // When no row is found, the element keeps its earlier contents. Clear it
                        // first so values from an earlier company do not mix in.
                        return false;
                    }
                    mudtSYSTM[0].mintHAJIME = Convert.ToInt32(rdr["HAJIME"]);
                    mudtSYSTM[0].mintSIME = Convert.ToInt32(rdr["SIME"]);
                    mudtSYSTM[0].mstrNM = Convert.ToString(rdr["NM"]);
                    mudtSYSTM[0].mstrADDR1 = Convert.ToString(rdr["ADDR1"]);
                    mudtSYSTM[0].mstrADDR2 = Convert.ToString(rdr["ADDR2"]);
                    mudtSYSTM[0].mstrTEL = Convert.ToString(rdr["TEL"]);
                    return true;
                }
            }
        }
    }
}
