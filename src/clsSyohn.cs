/*
 * Reads one product row and writes its fields into mudtSYOHN[0], using the company, store and code
 * the caller set there. mintSyohnTenpoLock decides whether the record's store or store 0 is
 * queried. sub商品_Clear_All resets the whole element, so the keys must be set again after clearing
 * and before fnc商品_get.
 */
using System;
using Npgsql;

namespace H0710ASK
{
    // 商品マスタ（SYOHN）
    public class clsSyohn
    {
        public NpgsqlConnection mcnnMate;
        public clsCommDB mobjcommDB;
        // 1: 店舗の商品行、それ以外: 会社の商品行（TENPO 0）
        public int mintSyohnTenpoLock;

        public struct SYOHN
        {
            public int mintKAISYA;
            public int mintTENPO;
            public long mlngCD;
            public string mstrNM;
            public decimal mdecUKIN;
            public decimal mdecDKIN;
            public int mintITAK;
            public int mintBUMON;
            public int mintMAKER;
            public int mintTANABAN;
            public int mintSSDATE;
            public int mintKISETU;
            public string mstrHINBAN;
            public int mintCOLONO;
            public int mintSIZENO;
            public string mstrCOLOR;
            public string mstrSSIZE;
        }
        /// <summary>
        /// This one-element array is an in/out record: keys go in, and product fields come out in
        /// the same element.
        /// </summary>
        public SYOHN[] mudtSYOHN = new SYOHN[1];

        public void sub商品_Clear_All()
        {
            // Numbers reset to 0 and strings to empty, the key fields included.
            mudtSYOHN[0] = new SYOHN { mstrNM = "", mstrHINBAN = "", mstrCOLOR = "", mstrSSIZE = "" };
        }

        public bool fnc商品_get()
        {
            const string strSQL = "SELECT NM, UKIN, DKIN, ITAK, BUMON, MAKER, TANABAN, SSDATE, KISETU, HINBAN, COLONO, SIZENO, COLOR, SSIZE " +
                                  "FROM SYOHN WHERE KAISYA = @k AND TENPO = @t AND CD = @c";
            using (var cmd = new NpgsqlCommand(strSQL, mcnnMate))
            {
                cmd.Parameters.AddWithValue("k", mudtSYOHN[0].mintKAISYA);
                cmd.Parameters.AddWithValue("t", mintSyohnTenpoLock == 1 ? mudtSYOHN[0].mintTENPO : 0);
                cmd.Parameters.AddWithValue("c", mudtSYOHN[0].mlngCD);
                using (var rdr = cmd.ExecuteReader())
                {
                    if (!rdr.Read())
                    {
                        // When no row is found, the element keeps whatever it held before. Call
                        // sub商品_Clear_All first if old values must not be shown.
                        return false;
                    }
                    mudtSYOHN[0].mstrNM = Convert.ToString(rdr["NM"]);
                    // Numeric columns are converted directly, so each must be non-null in the row;
                    // Convert raises an exception on DBNull for decimal and int.
                    mudtSYOHN[0].mdecUKIN = Convert.ToDecimal(rdr["UKIN"]);
                    mudtSYOHN[0].mdecDKIN = Convert.ToDecimal(rdr["DKIN"]);
                    mudtSYOHN[0].mintITAK = Convert.ToInt32(rdr["ITAK"]);
                    mudtSYOHN[0].mintBUMON = Convert.ToInt32(rdr["BUMON"]);
                    mudtSYOHN[0].mintMAKER = Convert.ToInt32(rdr["MAKER"]);
                    mudtSYOHN[0].mintTANABAN = Convert.ToInt32(rdr["TANABAN"]);
                    mudtSYOHN[0].mintSSDATE = Convert.ToInt32(rdr["SSDATE"]);
                    mudtSYOHN[0].mintKISETU = Convert.ToInt32(rdr["KISETU"]);
                    mudtSYOHN[0].mstrHINBAN = Convert.ToString(rdr["HINBAN"]);
                    mudtSYOHN[0].mintCOLONO = Convert.ToInt32(rdr["COLONO"]);
                    mudtSYOHN[0].mintSIZENO = Convert.ToInt32(rdr["SIZENO"]);
                    mudtSYOHN[0].mstrCOLOR = Convert.ToString(rdr["COLOR"]);
                    mudtSYOHN[0].mstrSSIZE = Convert.ToString(rdr["SSIZE"]);
                    return true;
                }
            }
        }
    }
}
