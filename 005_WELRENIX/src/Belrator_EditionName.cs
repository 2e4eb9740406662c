/*
 * Decides whether a bill screen is shown for a given server edition by looking up the screen name
 * in one of three fixed lists. GetEditionnamebool maps each Enviornment server-name constant to
 * its own list.
 */
using System;
using System.Linq;
using DBAccess;
using System.Data.SQLite;
using ClassLibrary;

namespace WELRENIX
{
    class Belrator_EditionName
    {
        /// <summary>
        /// Names for Enviornment.SerVerName2, each ending in "2". There are 15 entries, including
        /// WHTransfers2 and OtherOut2.
        /// </summary>
        static string[] HH = { "PurchaseRequisition2"
                            , "Purchase2"
                            , "OtherIn2"
                            , "SalesOut2"
                            , "SalesOrder2"
                            , "SalesQuotation2"
                            , "WHTransfers2"
                            , "OtherOut2"

                            , "WorkProcedure2"
                            , "ProductionProcedure2"
                            , "BOM2"
                            , "ProductionOrder2"
                            , "PartsToll2"
                            , "FleetDispatch2"
                                , "VehicleOut2"
                        };

        /// <summary>
        /// Names for SerVerName3, each ending in "3". There are 15 entries, with no WHTransfers or
        /// OtherOut screen, so those return false for this edition.
        /// </summary>
        static string[] CGM = { "PurchaseRequisition3"
                            , "Purchase3"
                            , "OtherIn3"
                            , "SalesOut3"
                            , "SalesOrder3"
                            , "SalesQuotation3"
                            , "WorkProcedure3"
                            , "ProductionProcedure3"
                            , "BOM3"
                            , "ProductionOrder3"
                            , "PartsToll3"
                            , "ProductionRecord3"
                            , "QualityAcceptanceRecord3"
                                , "VehicleIn3"
                                , "FleetDispatch3"

        };
        /// <summary>
        /// Names for SerVerName, with no suffix. There are 19 entries, the only list with
        /// LoadingImport.
        /// </summary>
        static string[] ERP = { "PurchaseRequisition"                              
                            ,"Purchase"   
                            ,"OtherIn"
                            ,"SalesOut"
                            ,"SalesOrder"
                            ,"SalesQuotation"
                            ,"WHTransfers"
                            ,"OtherOut"

                            ,"WorkProcedure"
                            ,"ProductionProcedure"
                            ,"BOM"
                            ,"ProductionOrder"
                            ,"PartsToll"
                            ,"ProductionRecord"
                            ,"QualityAcceptanceRecord"
                            ,"VehicleIn"
                            ,"VehicleOut"
                            , "FleetDispatch"
                            , "LoadingImport"

                        };

        /// <summary>
        /// 获取指定版本是否显示指定的单据界面
        /// </summary>
        /// <param name="Ser">指定版本</param>
        /// <param name="Editionname">指定单据界面</param>
        /// <returns>true是显示,false是不显示</returns>
        public static bool GetEditionnamebool(string Ser, string Editionname)
        {
            // Starts as false, so a Ser that matches no case, including null, returns false.
            bool Boolpaixu = false;
            // Enumerable.Contains compares exact, case-sensitive strings. With SerVerName2,
            // "Purchase2" returns true, but "Purchase" returns false, since that list holds only
            // suffixed names.
            switch (Ser)
            {
                case Enviornment.SerVerName2:
                    if (HH.Contains(Editionname))
                    {
                        Boolpaixu = true;
                    }
                    break;
                case Enviornment.SerVerName3:
                    if (CGM.Contains(Editionname))
                    {
                        Boolpaixu = true;
                    }
                    break;
                case Enviornment.SerVerName:
                    if (ERP.Contains(Editionname))
                    {
                        Boolpaixu = true;
                    }
                    break;
            }
            return Boolpaixu;
        }
    }
}
