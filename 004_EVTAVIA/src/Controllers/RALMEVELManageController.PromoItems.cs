namespace EVTAVIA.Controllers
{
    public partial class RALMEVELManageController
    {
        // The items of a promotion rule as the promotion page posts them.

        /// <summary>A product of the rule: the product itself and how it counts.</summary>
        public class PromoPtypeItem
        {
            public PromoPtype ptype { get; set; }
            public string filtertype { get; set; }
            public string isreward { get; set; }
            public string multiple { get; set; }
        }

        public class PromoPtype
        {
            public string BrandCode { get; set; }
            public string ProductCode { get; set; }
            public string Plucode { get; set; }
        }

        /// <summary>A brand/series/item-number entry of the rule.</summary>
        public class PromoBrandItem
        {
            public string brandCode { get; set; }
            public string seriesCode { get; set; }
            public string pluno { get; set; }
            public string filtertype { get; set; }
            public string isreward { get; set; }
            public string multiple { get; set; }
        }

        /// <summary>A brand limit: how many of the brand a customer may take (0 = no limit).</summary>
        public class PromoBtypeItem
        {
            public string btype { get; set; }
            public string BrandCode { get; set; }
            public decimal Quantity { get; set; }
        }

        public class PromoStockItem
        {
            public string Stockcode { get; set; }
        }

        public class PromoEmployeeItem
        {
            public string EmployeeID { get; set; }
        }

        /// <summary>A selected customer, product or stock code.</summary>
        public class PromoValue
        {
            public string btype { get; set; }
            public string ptype { get; set; }
            public string stock { get; set; }
        }
    }
}
