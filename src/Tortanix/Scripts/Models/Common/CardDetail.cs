/*
 * Plain data holder for one product item that carries a code and serial, along with its import and
 * export order IDs, product, value, status and partner code. Its dates are kept as already
 * formatted strings, so nothing here parses dates or does date arithmetic.
 */
namespace Tortanix.Scripts.Models.Common
{
    public class CardDetail
    {
        public long ProductItemID { get; set; }

        public int ImportOrderID { get; set; }

        public int ExportOrderID { get; set; }

        public int ProductID { get; set; }

        public string ProductName { get; set; }

        public decimal Value { get; set; }

        public string Logo { get; set; }

        public string Code { get; set; }

        public string Serial { get; set; }

        public string ExpriredDateFormat { get; set; }

        public int Status { get; set; }

        public string ImportDateFormat { get; set; }

        public string PartnerCode { get; set; }

        public string Description { get; set; }

        public string CategoryName { get; set; }

        public string ExportDateFormat { get; set; }

        public long Number { get; set; }
    }
}
